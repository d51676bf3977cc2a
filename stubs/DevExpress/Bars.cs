// Stand-in for the DevExpress WPF control suite (commercial, not served by any registry): the bars the
// client uses. A bar item is a WPF MenuItem (Content is its caption, a click raises ItemClick, a
// BarSubItem holds items of its own) and a bar is a WPF Menu that lays its items out in a row.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
    }

    public class BarItem : MenuItem
    {
        public event ItemClickEventHandler ItemClick;

        public object Content
        {
            get { return Header; }
            set { Header = value; }
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        public BarCheckItem()
        {
            IsCheckable = true;
        }
    }

    public class BarStaticItem : BarItem
    {
    }

    public class BarSubItem : BarItem
    {
    }

    public class BarEditItem : BarItem
    {
        public object EditValue { get; set; }
    }

    public class Bar : Menu
    {
    }

    /// <summary>
    /// Hosts its content and keeps the bar items declared in Items. The DXContextMenu set on an
    /// element is kept only: the TextBox inside each editor shows WPF's own Cut/Copy/Paste menu.
    /// </summary>
    public class BarManager : ContentControl
    {
        public static readonly DependencyProperty DXContextMenuProperty = DependencyProperty.RegisterAttached("DXContextMenu", typeof(PopupMenu), typeof(BarManager));

        private readonly List<BarItem> items = new List<BarItem>();

        public List<BarItem> Items
        {
            get { return items; }
        }

        public static PopupMenu GetDXContextMenu(DependencyObject element)
        {
            return (PopupMenu)element.GetValue(DXContextMenuProperty);
        }

        public static void SetDXContextMenu(DependencyObject element, PopupMenu value)
        {
            element.SetValue(DXContextMenuProperty, value);
        }
    }

    public class PopupMenu
    {
        private readonly List<BarButtonItemLink> itemLinks = new List<BarButtonItemLink>();

        public List<BarButtonItemLink> ItemLinks
        {
            get { return itemLinks; }
        }
    }

    public class BarButtonItemLink
    {
        public string BarItemName { get; set; }
    }
}
