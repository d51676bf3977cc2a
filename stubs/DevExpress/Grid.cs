// Stand-in for the DevExpress WPF control suite (commercial, not served by any registry): the grid the
// client uses. GridControl is a WPF DataGrid showing its Columns; its TableView holds the view settings,
// and the view's FocusedRowHandle is the grid's selected row. A change of that row raises
// CurrentItemChanged.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Xpf.Grid
{
    public class CurrentItemChangedEventArgs : EventArgs
    {
    }

    public enum GridViewNavigationStyle
    {
        Row
    }

    public static class GridCommands
    {
        public static readonly RoutedCommand ShowFilterEditor = new RoutedCommand();
    }

    public class GridColumn : DataGridTextColumn
    {
        private string fieldName;

        public string FieldName
        {
            get { return fieldName; }
            set
            {
                fieldName = value;
                Binding = new Binding(value);
            }
        }
    }

    /// <summary>
    /// ShowGroupPanel and NavigationStyle are kept only: the grid has no group panel and always moves
    /// by row.
    /// </summary>
    public class TableView : FrameworkElement
    {
        internal GridControl Grid;

        public TableView()
        {
            AllowEditing = true;
        }

        public bool AllowEditing { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool AutoWidth { get; set; }
        public GridViewNavigationStyle NavigationStyle { get; set; }

        public int FocusedRowHandle
        {
            get { return Grid == null ? -1 : Grid.SelectedIndex; }
            set { Grid.SelectedIndex = value; }
        }
    }

    public class GridControl : DataGrid
    {
        private TableView view;

        public event EventHandler<CurrentItemChangedEventArgs> CurrentItemChanged;

        public GridControl()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
        }

        public TableView View
        {
            get { return view; }
            set
            {
                view = value;
                view.Grid = this;
                IsReadOnly = !view.AllowEditing;
                if (view.AutoWidth)
                    ColumnWidth = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
        }

        public void RefreshData()
        {
            Items.Refresh();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (CurrentItemChanged != null)
                CurrentItemChanged(this, new CurrentItemChangedEventArgs());
        }
    }
}
