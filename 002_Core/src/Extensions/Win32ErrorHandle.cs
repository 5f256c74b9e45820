namespace Core.Extensions
{
    /// <summary>
    /// Win32 error codes that commands run through cmd.exe return as their exit code.
    /// </summary>
    public enum Win32ErrorHandle
    {
        ERROR_SUCCESS = 0,
        ERROR_ACCESS_DENIED = 5
    }
}
