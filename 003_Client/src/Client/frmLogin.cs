/*
 * Runs the sign-in dialog: it collects a user name, password and server, builds a sign-in service
 * proxy for that server, and calls Login and then CheckClientVersion on it. The fields start from
 * saved settings, and values on App from the command line can replace them, in which case the
 * Loaded handler signs in at once. Only when both calls return the expected success string does
 * the dialog close with DialogResult true. The proxy is left in App.ClientProxy for the rest of
 * the client. The user name and server are saved between the two calls.
 */
namespace Client
{
    public partial class frmLogin : System.Windows.Window
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmLogin()
        {
            InitializeComponent();
            // ApplicationThemeHelper is static, so this sets the theme for the whole application,
            // not only this window.
            DevExpress.Xpf.Core.ApplicationThemeHelper.ApplicationThemeName = ResourceLocator.StringTable.GWICHCfgOF(24262);
            ((DevExpress.Xpf.Editors.TextEditBase)txtUserName).Text = Client.Properties.Settings.Default.UserName;
            ((DevExpress.Xpf.Editors.TextEditBase)txtServerURL).Text = Client.Properties.Settings.Default.ServerURL;
            // A server given on the command line signs in with the user name and password given with it.
            if (App.ServerIP.Length > 0)
            {
                ((DevExpress.Xpf.Editors.TextEditBase)txtServerURL).Text = App.ServerIP;
                ((DevExpress.Xpf.Editors.TextEditBase)txtUserName).Text = App.UserName;
                ((DevExpress.Xpf.Editors.TextEditBase)txtPassword).Text = App.Password;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmdExit_Click(object sender, System.Windows.RoutedEventArgs args)
        {
            // DialogResult can only be set on a window shown with ShowDialog, and setting it
            // already ends the dialog, so the caller sees false.
            DialogResult = new System.Nullable<bool>(false);
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmdLogin_Click(object sender, System.Windows.RoutedEventArgs args)
        {
            string address = "";
            string result = "";
            // The text is not trimmed, so a user name of spaces passes this check; the same holds
            // for the password below.
            if (((DevExpress.Xpf.Editors.TextEditBase)txtUserName).Text.Length == 0)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show(ResourceLocator.StringTable.GWICHCfgOF(24296), App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                ((System.Windows.UIElement)txtUserName).Focus();
                return;
            }
            if (((DevExpress.Xpf.Editors.TextEditBase)txtPassword).Text.Length == 0)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show(ResourceLocator.StringTable.GWICHCfgOF(24314), App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                ((System.Windows.UIElement)txtPassword).Focus();
                return;
            }
            // A new proxy is built on every attempt and stored in App.ClientProxy, so later
            // windows use the endpoint chosen here. The proxy of an earlier attempt is aborted.
            if (App.ClientProxy != null) App.ClientProxy.Abort();
            // The endpoint address from construction is replaced a few lines below, before the
            // channel is opened.
            App.ClientProxy = new Client.SigninService.SigninServiceClient(App.ClientContext, ResourceLocator.StringTable.GWICHCfgOF(24330));
            string server = ((DevExpress.Xpf.Editors.TextEditBase)txtServerURL).Text.Trim();
            // This is a plain substring test anywhere in the trimmed text; when the substring is
            // absent, the string table's suffix is appended.
            if (!server.Contains(ResourceLocator.StringTable.GWICHCfgOF(24366)))
            {
                server += ResourceLocator.StringTable.GWICHCfgOF(24372);
            }

            // The service address is a fixed prefix, the adjusted server and a fixed suffix. The
            // raw field text is what gets saved to settings, not this address.
            address = ResourceLocator.StringTable.GWICHCfgOF(24386) + server + ResourceLocator.StringTable.GWICHCfgOF(24410);
            App.ClientProxy.Endpoint.Address = new System.ServiceModel.EndpointAddress(address);
            // A failure to open the channel, or inside Login or CheckClientVersion, is shown and
            // leaves the dialog open.
            try
            {
                // Opening the channel explicitly makes connection errors surface here, inside the
                // try, before Login runs.
                App.ClientProxy.Open();
                result = App.ClientProxy.Login(((DevExpress.Xpf.Editors.TextEditBase)txtUserName).Text, ((DevExpress.Xpf.Editors.TextEditBase)txtPassword).Text);
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            // Login reports through its return value. Any string other than the success entry is
            // shown as the message, and the dialog stays open for another try.
            if (result != ResourceLocator.StringTable.GWICHCfgOF(24442))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show(result, App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return;
            }
            // The settings are saved after a successful login but before the version check, so a
            // client whose version is rejected still keeps the user name and server.
            App.UserName = ((DevExpress.Xpf.Editors.TextEditBase)txtUserName).Text;
            Client.Properties.Settings.Default.UserName = App.UserName;
            Client.Properties.Settings.Default.ServerURL = ((DevExpress.Xpf.Editors.TextEditBase)txtServerURL).Text;
            Client.Properties.Settings.Default.Save();

            string clientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            clientVersion = clientVersion.Substring(0, clientVersion.Length - 2);

            try
            {
                result = App.ClientProxy.CheckClientVersion(clientVersion);
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            // A rejected version closes the dialog without setting DialogResult to true, unlike a
            // failed login, which leaves it open.
            if (result != ResourceLocator.StringTable.GWICHCfgOF(24442))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show(result, App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                Close();
                return;
            }

            // Reached only after both the login and the version check returned the success string.
            DialogResult = new System.Nullable<bool>(true);
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmLogin_Loaded(object sender, System.Windows.RoutedEventArgs args)
        {
            // With the command line's server the login runs at once; a failure leaves the dialog open.
            if (App.ServerIP.Length > 0)
            {
                // The handler is called directly with the button as sender, so a failed automatic
                // sign-in behaves as if the user had clicked Login.
                cmdLogin_Click(cmdLogin, args);
                return;
            }
            // A prefilled user name, from settings or the command line, moves focus straight to
            // the password.
            if (((DevExpress.Xpf.Editors.TextEditBase)txtUserName).Text.Length > 0)
            {
                ((System.Windows.UIElement)txtPassword).Focus();
                return;
            }
            ((System.Windows.UIElement)txtUserName).Focus();
        }
    }
}
