// Stand-in for the DevExpress WPF control suite (commercial, not served by any registry): the XAML
// namespaces it maps, the core members the client uses, and the namespaces that exist here only
// because the client's code names them in using lines. There are no themes: the theme name and the
// localizers set are kept only, and DXMessageBox shows a WPF MessageBox.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol", "DevExpress.Xpf.LayoutControl")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/docking", "DevExpress.Xpf.Docking")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/navbar", "DevExpress.Xpf.NavBar")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]

namespace DevExpress.Xpf.Core
{
    public static class ApplicationThemeHelper
    {
        public static string ApplicationThemeName { get; set; }
    }

    public class Theme
    {
        public static readonly Theme MetropolisLight = new Theme { Name = "MetropolisLight" };

        public string Name { get; private set; }
    }

    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }
    }

    public enum DXMessageBoxStringId
    {
    }
}

namespace DevExpress.Utils.Localization
{
    public class XtraLocalizer<T>
    {
        public static XtraLocalizer<T> Active { get; set; }
    }
}

namespace DevExpress.Data.Filtering
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Data.Browsing
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Xpf.Utils
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Xpf.Editors.Helpers
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Xpf.Editors.Settings
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Xpf.Editors.Validation
{
    internal class Placeholder
    {
    }
}
