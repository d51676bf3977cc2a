/*
 * Shows an options dialog for three App values: whether the right-button context menu is on, and
 * the X and Y passport offsets. The editors are filled from App when the window loads. OK writes
 * the edited values into the persisted user settings and saves them, while Cancel closes without
 * writing. The values on App itself are not changed in this window.
 */
namespace Client
{
    public partial class frmOptions : System.Windows.Window
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmOptions()
        {
            InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmOptions_Loaded(object sender, System.Windows.RoutedEventArgs args)
        {
            // Filling the editors in Loaded rather than in the constructor shows App's values as
            // they are each time the window opens.
            chkRightButtonMenu.IsChecked = new System.Nullable<bool>(App.EnableContextMenu);
            ((DevExpress.Xpf.Editors.BaseEdit)sptPassportOffsetX).EditValue = (object)App.PassportOffsetX;
            ((DevExpress.Xpf.Editors.BaseEdit)sptPassportOffsetY).EditValue = (object)App.PassportOffsetY;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmdOK_Click(object sender, System.Windows.RoutedEventArgs args)
        {
            // The checkbox state is stored as one of two string-table strings rather than as a
            // bool.
            if (chkRightButtonMenu.IsChecked.Value)
            {
                Client.Properties.Settings.Default.EnableContextMenu = ResourceLocator.StringTable.GWICHCfgOF(24516);
            }
            else
            {
                Client.Properties.Settings.Default.EnableContextMenu = ResourceLocator.StringTable.GWICHCfgOF(24526);
            }
            // The spin editors' values are converted to double for the settings.
            Client.Properties.Settings.Default.PassportOffsetX = (double)sptPassportOffsetX.Value;
            Client.Properties.Settings.Default.PassportOffsetY = (double)sptPassportOffsetY.Value;
            // Save persists all changed user settings at once, not only the three written here.
            Client.Properties.Settings.Default.Save();
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmdCancel_Click(object sender, System.Windows.RoutedEventArgs args)
        {
            Close();
        }
    }
}
