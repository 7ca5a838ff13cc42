/*
 * Declares the user32 and gdi32 entry points used to enumerate top-level windows, read their title
 * and class name, and copy their pixels. A capture takes its size from GetWindowRect and gets a
 * source device context from GetWindowDC. BitBlt copies from that context, and ReleaseDC must then
 * give it back.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32Wrapper
{
    /// <summary>
    /// The Windows calls that find, read and capture top-level windows.
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// EnumWindows calls this once per top-level window, passing on lParam; returning false
        /// stops the enumeration.
        /// </summary>
        public delegate bool EnumWindowEventHandler(IntPtr hwnd, int lParam);

        /// <summary>
        /// Sequential layout matches the four ints of the Win32 RECT, so GetWindowRect can fill it
        /// through ref.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            /// <summary>
            /// Right and Bottom lie just outside the window, so Left 10 and Right 90 give a width
            /// of 80.
            /// </summary>
            public int Width => Right - Left;
            public int Height => Bottom - Top;
        }

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(EnumWindowEventHandler callback, int lParam);

        /// <summary>
        /// maxCount includes room for the terminating null; the return value is the number of
        /// characters copied.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll")]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Rect rect);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, uint rop);
    }
}
