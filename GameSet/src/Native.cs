using System;
using System.Runtime.InteropServices;

namespace GameSet
{
    /// <summary>
    /// user32 window lookups. Both return IntPtr.Zero when no window matches.
    /// </summary>
    public static class Native
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// hwndChildAfter is an int because the callers pass the literal 0 (search from the first
        /// child); the program is 32-bit, so it has the size of a window handle.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, int hwndChildAfter, string lpszClass, string lpszWindow);
    }
}
