/*
 * Reports the bitness of the running process from its pointer size: 8 bytes means x64, and 4 means
 * x86.
 */
using System;

namespace Core;

public static class ArchitectureUtils
{
    public static bool Is64Architecture()
    {
        return IntPtr.Size == 8;
    }

    public static bool Is86Architecture()
    {
        return IntPtr.Size == 4;
    }

    public static string GetArchitecture()
    {
        string architecture = null;
        if (Is86Architecture())
        {
            architecture = "x86";
        }
        else if (Is64Architecture())
        {
            architecture = "x64";
        }
        // Any other pointer size leaves the result null.
        return architecture;
    }
}
