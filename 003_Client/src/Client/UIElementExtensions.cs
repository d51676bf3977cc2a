using System.Windows;
using System.Windows.Controls;

namespace Client
{
    /// <summary>
    /// Places an element on its parent canvas (MainWindow: webcam, lblTime).
    /// </summary>
    internal static class UIElementExtensions
    {
        public static void SetLeft(this UIElement element, double length)
        {
            Canvas.SetLeft(element, length);
        }

        public static void SetTop(this UIElement element, double length)
        {
            Canvas.SetTop(element, length);
        }
    }
}
