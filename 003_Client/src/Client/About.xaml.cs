using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Reflection;

namespace Client
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        /// <summary>
        /// Shows the build version and licence kind, and closes when the image or either label is
        /// clicked.
        /// </summary>
        public AboutWindow()
        {
            string strVer = string.Empty;

            this.InitializeComponent();

            // Get the assembly version.
            strVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Remove last digit of version.
            strVer = strVer.Substring(0, strVer.Length - 2);

            // About Window.
            lblVersion.Content = String.Format("Version: {0}", strVer);  // Update about version.

            // Check license status.
            if (App.License() == LicenseType.Demo) lblLicense.Content = String.Format("Demo License");
            // If the licence is neither Demo nor Licensed, the licence label is left empty.
            if (App.License() == LicenseType.Licensed) lblLicense.Content = String.Format("Licensed");
        }

        void About_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
