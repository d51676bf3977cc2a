/*
 * Declares the Win32 entry points for copying window pixels: window handles, rectangles and device
 * contexts from user32, memory DCs, bitmaps and BitBlt from gdi32. Two structs give the RECT and
 * POINT layouts.
 */
namespace ScreenCapture
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The user32 calls ScreenCapture2 makes.
    /// </summary>
    internal static class WindowNative
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Screen coordinates including the frame; GetClientRect gives the client area with Left
        /// and Top at 0.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out Win32Rect rect);

        [DllImport("user32.dll")]
        public static extern bool GetClientRect(IntPtr hWnd, out Win32Rect rect);
    }

    /// <summary>
    /// The gdi32 calls ScreenCapture2 makes.
    /// </summary>
    internal static class GdiNative
    {
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int width, int height);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        /// <summary>
        /// rop is the raster operation; SRCCOPY, 0x00CC0020, copies the source unchanged.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hDestDC, int x, int y, int width, int height, IntPtr hSrcDC, int xSrc, int ySrc, int rop);

        /// <summary>
        /// Bitmaps from CreateCompatibleBitmap are freed here; DCs from CreateCompatibleDC go to
        /// DeleteDC, not ReleaseDC.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hDC);
    }

    /// <summary>
    /// A Win32 RECT: the edges, in screen pixels.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Win32Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        /// <summary>
        /// Right and Bottom are exclusive, e.g. Left 100 and Right 740 give width 640.
        /// </summary>
        public int Width { get { return Right - Left; } }
        public int Height { get { return Bottom - Top; } }
    }

    /// <summary>
    /// C# structs are sequential by default, so X then Y matches POINT without an attribute.
    /// </summary>
    internal struct Win32Point
    {
        public int X;
        public int Y;

        public Win32Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
