/*
 * String extension that writes a message to the console in a colour chosen by message type.
 */
using System;

namespace Core;

public static class ConsoleManagerExtensions
{
    public static void WriteMessageInConsole(this string message, ConsoleMessageType consoleMessageType = ConsoleMessageType.Normal)
    {
        switch (consoleMessageType)
        {
        // Normal uses the current colour without changing it.
        case ConsoleMessageType.Normal:
            Console.WriteLine(message);
            break;
        case ConsoleMessageType.Info:
            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.WriteLine(message);
            break;
        case ConsoleMessageType.Success:
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine(message);
            break;
        case ConsoleMessageType.Warning:
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine(message);
            break;
        case ConsoleMessageType.Error:
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(message);
            break;
        }
        // The colour is reset after every call. An unrecognised type writes nothing but still
        // resets the colour.
        Console.ResetColor();
    }
}
