using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Client
{
    /// <summary>
    /// Lists the sample projects (*.ppf in the Samples folder beside the program); a double click
    /// opens the chosen one in the owner window.
    /// </summary>
    public partial class frmSamples : Window
    {
        public frmSamples()
        {
            InitializeComponent();
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples"));
            if (folder.Exists)
                lstSamples.ItemsSource = folder.GetFiles("*.ppf");
        }

        private void lstSamples_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FileInfo file = lstSamples.SelectedItem as FileInfo;
            if (file == null) return;
            ((MainWindow)Owner).DoOpenProject(file.FullName);
            Close();
        }
    }
}
