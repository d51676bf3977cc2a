/*
 * Captures screen pixels into a WPF BitmapSource, optionally also placing the image on the
 * clipboard. The virtual-screen, region and window entry points all end in CaptureBitmap, which
 * copies a rectangle of screen coordinates from the desktop device context into a GDI bitmap and
 * converts it. Before capturing a window, CaptureWindow widens its bounds, can show a borderless
 * frame window of a given color around it, and brings the target to the foreground. Any failure
 * during the copy surfaces as a CaptureException with a localized message.
 */
namespace ScreenCapture
{
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using CaptureErrors;
    using Client;

    internal class ScreenCapture2
    {
        public static BitmapSource CaptureVirtualScreen(bool writeClipBoard)
        {
            // Spans all monitors; the virtual screen's left and top can be negative when a monitor
            // lies left of or above the primary one.
            return ScreenCapture2.CaptureBitmap(WindowNative.GetDesktopWindow(), (int)SystemParameters.VirtualScreenLeft, (int)SystemParameters.VirtualScreenTop, (int)SystemParameters.VirtualScreenWidth, (int)SystemParameters.VirtualScreenHeight, writeClipBoard);
        }

        public static BitmapSource CaptureWindow(IntPtr windowHandle, bool topMost, System.Windows.Media.Color borderColor, bool writeClipBoard)
        {
            Int32Rect windowPosition = ScreenCapture2.GetWindowBounds(windowHandle);
            System.Windows.Window window = null;
            if (topMost)
            {
                window = new System.Windows.Window();
                window.WindowStyle = WindowStyle.None;
                window.Title = string.Empty;
                window.ShowInTaskbar = false;
                window.AllowsTransparency = true;
                window.Background = new SolidColorBrush(borderColor);
                window.Show();
                // The frame is 20 pixels larger than the bounds and centred on them: with bounds
                // at x = 100 and width 500 it spans from 90 to 610.
                int num = 20;
                window.Left = (double)(windowPosition.X - num / 2);
                window.Top = (double)(windowPosition.Y - num / 2);
                window.Width = (double)(windowPosition.Width + num);
                window.Height = (double)(windowPosition.Height + num);
            }
            // The target is brought forward after the frame is shown, so that it sits above the
            // frame when the pixels are copied.
            WindowNative.SetForegroundWindow(windowHandle);
            BitmapSource result;
            try
            {
                result = ScreenCapture2.CaptureBitmap(windowHandle, windowPosition.X, windowPosition.Y, windowPosition.Width, windowPosition.Height, writeClipBoard);
            }
            finally
            {
                // The frame is closed in finally, so it disappears even when CaptureBitmap throws.
                if (window != null)
                {
                    window.Close();
                }
            }
            return result;
        }

        public static BitmapSource CaptureRegion(int x, int y, int width, int height, bool writeClipBoard)
        {
            return ScreenCapture2.CaptureBitmap(WindowNative.GetDesktopWindow(), x, y, width, height, writeClipBoard);
        }

        /// <summary>
        /// Reads from the desktop window's device context, so x and y are screen coordinates
        /// whatever hwnd is passed.
        /// </summary>
        public static BitmapSource CaptureBitmap(IntPtr hwnd, int x, int y, int w, int h, bool writeClipBoard)
        {
            IntPtr intPtr = IntPtr.Zero;
            IntPtr intPtr2 = IntPtr.Zero;
            IntPtr zero = IntPtr.Zero;
            BitmapSource result = null;
            try
            {
                intPtr = WindowNative.GetWindowDC(WindowNative.GetDesktopWindow());
                intPtr2 = GdiNative.CreateCompatibleDC(intPtr);
                zero = GdiNative.CreateCompatibleBitmap(intPtr, w, h);
                GdiNative.SelectObject(intPtr2, zero);
                // Copies the w by h block starting at screen point (x, y) to the origin of the
                // memory bitmap selected just above; without that SelectObject call the copy would
                // have no target bitmap.
                GdiNative.BitBlt(intPtr2, 0, 0, w, h, intPtr, x, y, 13369376);
                // Int32Rect.Empty converts the whole bitmap, and no palette is passed.
                result = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(zero, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                if (writeClipBoard)
                {
                    DataObject dataObject = new System.Windows.DataObject();
                    // With copy set to false on SetDataObject, the clipboard data is not kept
                    // after the application exits.
                    dataObject.SetData(System.Windows.DataFormats.Dib, result, false);
                    Clipboard.SetDataObject(dataObject, false);
                }
            }
            catch (Exception innerException)
            {
                // The localized format string receives x, y, w and h as arguments 0 to 3, and the
                // original exception is kept as the inner exception.
                throw new CaptureException(string.Format(App.reader.GetString("err_captureFailure"), new object[]
				{
					x,
					y,
					w,
					h
				}), innerException);
            }
            finally
            {
                // Cleanup runs even when capture fails; the bitmap source has already copied the
                // pixels, so deleting the GDI bitmap here does not affect the result. The memory DC
                // is deleted first, because a bitmap still selected into a DC cannot be deleted.
                WindowNative.ReleaseDC(WindowNative.GetDesktopWindow(), intPtr);
                GdiNative.DeleteDC(intPtr2);
                GdiNative.DeleteObject(zero);
            }
            return result;
        }

        /// <summary>
        /// Enlarges the window rectangle by a margin derived from the frame width: num is half the
        /// difference between window and client width plus one, applied on every side, and 4 more
        /// pixels are added to width and height. For example, window width 800 and client width 784
        /// give num 9, a left edge moved 9 pixels left and a width of 822. The same width-based
        /// margin is used for the height.
        /// </summary>
        private static Int32Rect GetWindowBounds(IntPtr intPtr)
        {
            Win32Rect win32Rect;
            Win32Rect win32Rect2;
            WindowNative.GetWindowRect(intPtr, out win32Rect);
            WindowNative.GetClientRect(intPtr, out win32Rect2);
            int num = (win32Rect.Width - win32Rect2.Width) / 2 + 1;
            Win32Point topLeft = new Win32Point(win32Rect.Left - num, win32Rect.Top - num);
            return new Int32Rect(topLeft.X, topLeft.Y, win32Rect.Width + num * 2 + 4, win32Rect.Height + num * 2 + 4);
        }
    }
}
