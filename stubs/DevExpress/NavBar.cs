// Stand-in for the DevExpress WPF control suite (commercial, not served by any registry): the navigation
// bar the client uses. A NavBarControl holds its groups as a WPF ItemsControl; each NavBarGroup lists its
// items in a WPF ListBox, and a change of its selection raises the control's SelectedItemChanging and
// then SelectedItemChanged.
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.NavBar
{
    public class NavBarItemSelectingEventArgs : EventArgs
    {
    }

    public class NavBarItemSelectedEventArgs : EventArgs
    {
    }

    public class NavBarControl : ItemsControl
    {
        public event EventHandler<NavBarItemSelectingEventArgs> SelectedItemChanging;
        public event EventHandler<NavBarItemSelectedEventArgs> SelectedItemChanged;

        internal void OnSelectedItemChanged()
        {
            if (SelectedItemChanging != null)
                SelectedItemChanging(this, new NavBarItemSelectingEventArgs());
            if (SelectedItemChanged != null)
                SelectedItemChanged(this, new NavBarItemSelectedEventArgs());
        }
    }

    [ContentProperty("Items")]
    public class NavBarGroup : ContentControl
    {
        private readonly ListBox list = new ListBox();

        public NavBarGroup()
        {
            list.SelectionChanged += delegate
            {
                NavBarControl navBar = ItemsControl.ItemsControlFromItemContainer(this) as NavBarControl;
                if (navBar != null)
                    navBar.OnSelectedItemChanged();
            };
            Content = list;
        }

        public ItemCollection Items
        {
            get { return list.Items; }
        }

        public NavBarItem SelectedItem
        {
            get { return list.SelectedItem as NavBarItem; }
        }

        public int SelectedItemIndex
        {
            get { return list.SelectedIndex; }
            set { list.SelectedIndex = value; }
        }
    }

    /// <summary>
    /// ImageSource is kept only.
    /// </summary>
    public class NavBarItem : ListBoxItem
    {
        public ImageSource ImageSource { get; set; }
    }
}
