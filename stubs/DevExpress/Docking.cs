// Stand-in for the DevExpress WPF control suite (commercial, not served by any registry): the docking
// layout the client uses. Nothing floats, moves or closes: a LayoutGroup lays its items out as a WPF
// DockPanel does (DockPanel.Dock on each item, the last one fills), and a TabbedGroup or DocumentGroup
// shows its panels as the tabs of a WPF TabControl headed by their Caption.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Docking
{
    public class DockLayoutManager : ContentControl
    {
    }

    public class LayoutGroup : DockPanel
    {
    }

    public class LayoutPanel : ContentControl
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(object), typeof(LayoutPanel));

        public object Caption
        {
            get { return GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
    }

    /// <summary>
    /// The Allow* flags, ShowCloseButton and CaptionImage are kept only.
    /// </summary>
    public class DocumentPanel : LayoutPanel
    {
        public bool ShowCloseButton { get; set; }
        public bool AllowFloat { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowDrag { get; set; }
        public bool AllowHide { get; set; }
        public bool AllowContextMenu { get; set; }
        public bool AllowClose { get; set; }
        public ImageSource CaptionImage { get; set; }

        public UIElement Control
        {
            get { return Content as UIElement; }
        }
    }

    [ContentProperty("Items")]
    public class TabbedGroup : ContentControl
    {
        private readonly ObservableCollection<LayoutPanel> items = new ObservableCollection<LayoutPanel>();

        public TabbedGroup()
        {
            Style tab = new Style(typeof(TabItem));
            tab.Setters.Add(new Setter(HeaderedContentControl.HeaderProperty, new Binding("Content.Caption") { RelativeSource = RelativeSource.Self }));
            Content = new TabControl { ItemsSource = items, ItemContainerStyle = tab };
        }

        public ObservableCollection<LayoutPanel> Items
        {
            get { return items; }
        }
    }

    public class DocumentGroup : TabbedGroup
    {
    }
}
