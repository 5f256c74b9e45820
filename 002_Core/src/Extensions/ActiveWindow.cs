/*
 * Wraps user32 GetForegroundWindow, returning the handle of the current foreground window.
 */
using System;
using System.Runtime.InteropServices;

namespace Core.Extensions
{
	public sealed class ActiveWindow
	{
		[DllImport("user32.dll", EntryPoint = "GetForegroundWindow", SetLastError = false)]
		public static extern IntPtr GetActiveWindowIntPtr();
	}
}
