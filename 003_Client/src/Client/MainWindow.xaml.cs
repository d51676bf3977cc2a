/*
 * Runs the main editing window for a photo-capture project stored as a SQLite file. It covers
 * creating, opening and saving projects and loading their stored settings into the editor
 * controls, and it switches into a capture mode that runs modally in frmSignin after the user
 * signs in to the service. App.ProjectFile and App.ConnectionProject are shared across these
 * paths: an empty ProjectFile marks a project that has never been saved, and every load or save
 * goes through the current connection. The isCapturing, isInitialized, webcam, videoPlayer and
 * timer fields carry state between the handlers, so each handler stops or restores these layers
 * around the work it does.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Sets the culture and the DevExpress localizers before InitializeComponent, so they are
        /// already active when the XAML controls are built, then applies the theme and the stored
        /// settings.
        /// </summary>
        public MainWindow()
        {
            lastSaveTime = DateTime.Now;
            videoFile = "";
            // Fixes both thread cultures to en-US, so number, date and colour text in this window
            // is formatted and parsed the same way whatever the user's regional settings are.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            DevExpress.Xpf.Editors.EditorLocalizer.Active = new CustomDXEditorLocalizer();
            DevExpress.Utils.Localization.XtraLocalizer<DevExpress.Xpf.Core.DXMessageBoxStringId>.Active = new CustomDXMessageBoxLocalizer();
            InitializeComponent();
            ConnectComponents();
            DevExpress.Xpf.Core.ApplicationThemeHelper.ApplicationThemeName = DevExpress.Xpf.Core.Theme.MetropolisLight.Name;
            webcam.LicenseCode = "YOUR-WEBCAM-LICENSE-CODE";
            LoadSettings();
        }

        /// <summary>
        /// The create-project command is enabled only while isCapturing is true, and a successful
        /// save in OnSaveProjectClick sets it back to false.
        /// </summary>
        private void CanExecuteCreateProject(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = isCapturing;
        }

        /// <summary>
        /// Save As is offered only once the project has a file path, because an empty
        /// App.ProjectFile means the project has never been saved.
        /// </summary>
        private void CommandBinding_CanExecute_SaveAs(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ProjectFile.Length > 0;
        }

        /// <summary>
        /// When CheckChanges returns Cancel, the current project stays untouched. Otherwise the
        /// editor is reset to a new-project layout: full screen at the primary monitor's size,
        /// webcam on, then the default settings and the button images.
        /// </summary>
        private void OnNewProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if (CheckChanges() == MessageBoxResult.Cancel) return;

            groupProperity.Visibility = Visibility.Visible;
            bScaleSlider.IsEnabled = true;
            sptWindowWidth.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
            sptWindowHeight.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
            chkFullScreen.IsChecked = true;
            // Passing null sender and args applies the window size just written to the spin
            // editors, so OnWindowSizeChanged must accept nulls.
            OnWindowSizeChanged(null, null);
            chkWebcamEnabled.IsChecked = true;
            ApplyDefaultSettings();

            // Each button image is loaded from a pack resource in the Client assembly, and its
            // Image element is sized to the bitmap's PixelWidth and PixelHeight in
            // device-independent units.
            saveIcon = new BitmapImage(new Uri("pack://application:,,,/Client;component/Images/imgCaptureButton.png"));
            imgCaptureButton.Source = saveIcon;
            imgCaptureButton.Width = saveIcon.PixelWidth;
            imgCaptureButton.Height = saveIcon.PixelHeight;
            queryIcon = new BitmapImage(new Uri("pack://application:,,,/Client;component/Images/imgRecaptureButton.png"));
            imgRecaptureButton.Source = queryIcon;
            imgRecaptureButton.Width = queryIcon.PixelWidth;
            imgRecaptureButton.Height = queryIcon.PixelHeight;
            backIcon = new BitmapImage(new Uri("pack://application:,,,/Client;component/Images/imgWriteColorButton.png"));
            imgWriteColorButton.Source = backIcon;
            imgWriteColorButton.Width = backIcon.PixelWidth;
            imgWriteColorButton.Height = backIcon.PixelHeight;
            frameIcon = new BitmapImage(new Uri("pack://application:,,,/Client;component/Images/imgRewriteButton.png"));
            imgRewriteButton.Source = frameIcon;
            imgRewriteButton.Width = frameIcon.PixelWidth;
            imgRewriteButton.Height = frameIcon.PixelHeight;
            maskIcon = new BitmapImage(new Uri("pack://application:,,,/Client;component/Images/imgSaveButton.png"));
            imgSaveButton.Source = maskIcon;
            imgSaveButton.Width = maskIcon.PixelWidth;
            imgSaveButton.Height = maskIcon.PixelHeight;
            queryButtonPicture = new BitmapImage(new Uri("pack://application:,,,/Client;component/Images/imgQueryButton.png"));
            imgQueryButton.Source = queryButtonPicture;
            imgQueryButton.Width = queryButtonPicture.PixelWidth;
            imgQueryButton.Height = queryButtonPicture.PixelHeight;
        }

        private void OnOpenProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if (CheckChanges() == MessageBoxResult.Cancel) return;

            string strFile = "";

            //Set the file types that appear in the dialog box
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Title = "Select a Project File";
            // The filter is built from AD.AC.strProjectExt, so the dialog shows only project files
            // with that extension.
            openFileDialog.DefaultExt = AD.AC.strProjectExt;
            openFileDialog.Filter = "Project file: " + "(*" + AD.AC.strProjectExt + ")" + "|*" + AD.AC.strProjectExt;

            //Show the dialog box
            bool? result = openFileDialog.ShowDialog();

            //Process dialog box results
            if (result == false) return;

            //Store the file and display it
            strFile = openFileDialog.FileName;
            DoOpenProject(strFile);
        }

        /// <summary>
        /// Handles two cases. For a never-saved project it asks for a path, deletes any file
        /// already there and creates a new database with its schema. For a project that already has
        /// a path it writes into the connection that is already open.
        /// </summary>
        private void OnSaveProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            string strFile = "";
            if (App.ProjectFile.Length == 0)
            {
                //Set the file types that appear in the dialog box
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.DefaultExt = AD.AC.strProjectExt;
                saveFileDialog.Filter = "Project file: " + "(*" + AD.AC.strProjectExt + ")" + "|*" + AD.AC.strProjectExt;
                saveFileDialog.AddExtension = true;
                saveFileDialog.ValidateNames = true;
                saveFileDialog.FileName = App.DefaultProjectFile;
                // OverwritePrompt makes the user confirm before the existing file is deleted
                // below.
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.Title = "Save " + App.Title + " Project File";

                //Show the dialog box
                bool? result = saveFileDialog.ShowDialog();

                //Process dialog box results
                if (result == false) return;

                //Store the file and display it
                strFile = saveFileDialog.FileName;
                try
                {
                    // Any error from closing is ignored. Closing first releases the file in case
                    // the chosen path is the project currently open, so the delete below can
                    // succeed.
                    if (App.ConnectionProject.State == ConnectionState.Open) App.ConnectionProject.Close();
                }
                catch
                {
                }
                FileInfo file = new FileInfo(strFile);
                if (file.Exists)
                {
                    try
                    {
                        // Deleting the file makes the connection below start with an empty
                        // database rather than the old tables. If the delete fails, the save stops
                        // before App.ConnectionProject is replaced.
                        file.Delete();
                    }
                    catch (Exception iex)
                    {
                        MessageBox.Show("Error overwiting project file " + strFile + ": " + iex.Message, App.Title, MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);
                        return;
                    }
                }
            }

            try
            {
                if (App.ProjectFile.Length == 0)
                {
                    // Opening a SQLite connection to a path that does not exist creates the file.
                    // The schema, the passport tables and the templates are created only on this
                    // first save.
                    App.ConnectionProject = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = strFile }.ToString());
                    App.ConnectionProject.Open();
                    CreateDatabaseSchema();
                    App.DoCreatePassportTables();
                    App.DoCreate2PassportTempaltes();
                }
                // The wait cursor is cleared both after a successful save and in the catch, so a
                // failure does not leave it stuck.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // If any of these steps throws, the steps after it are skipped. App.ProjectFile is
                // assigned only after all of them succeed, so a failed first save leaves the
                // project unsaved and the next save asks for a path again.
                CreateVersionRecord();
                SaveAppSettings();
                SaveButtonSettings();
                FieldSave();
                DoSaveUserPhotoDimension();
                if (App.ProjectFile.Length == 0) App.ProjectFile = strFile;
                Mouse.OverrideCursor = null;
            }
            catch (Exception iex)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show("Error: " + iex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The title shows the saved path, and clearing isCapturing disables the create
            // command.
            Title = App.Title + " - [" + App.ProjectFile + "]";
            isCapturing = false;
        }

        private void OnHeartbeatTick(object sender, EventArgs e)
        {
            // Sends the user name on whichever proxy is current. While no one is signed in the
            // proxy is null and the tick does nothing.
            if (App.ClientProxy != null) App.ClientProxy.Heartbeat(App.UserName);
        }

        private void OnVisitWebsiteClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Opens the forum page through the shell, which uses the default browser.
            System.Diagnostics.Process.Start("https://www.photo-vendor.example/phpbb");
        }

        private void OnAboutClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            new AboutWindow() { Owner = this }.ShowDialog();
        }

        private void OnExitClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Signs in to the service once per session, stops the webcam, video and clock layers,
        /// shows frmSignin modally, and then resumes the layers that the project settings enable.
        /// </summary>
        private void OnStartCaptureClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if (CheckChanges() == MessageBoxResult.Cancel) return;

            // Without a connection the user signs in first; frmLogin answers true on success. The
            // service's stop notice reaches App.ClientContext once subscribed.
            if (App.ClientProxy == null)
            {
                App.ClientContext = new System.ServiceModel.InstanceContext(new SigninCallback());
                if (new frmLogin { Owner = this }.ShowDialog() != true)
                {
                    // Clearing the proxy after a cancelled or failed login makes the next click
                    // show the login dialog again.
                    App.ClientProxy = null;
                    return;
                }
                // This call uses App.ClientProxy, so a login that returns true must leave the
                // proxy assigned.
                App.ClientProxy.SubscribeToServiceStopEvent();
                // The service frees a seat not heard from for 180 s. One timer, started at the first
                // sign-in, keeps the seat of whichever proxy is signed in.
                if (heartbeatTimer == null)
                    heartbeatTimer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromSeconds(60), System.Windows.Threading.DispatcherPriority.Normal, OnHeartbeatTick, this.Dispatcher);
            }

            // The camera device is stopped, disposed and released before the sign-in window opens.
            // Nothing later in this method assigns webcam.Device again; only clockTimer is
            // restarted.
            if (webcam.Device != null) 
            {
                webcam.Device.Stop();
                webcam.Device.Dispose();
                webcam.Device = null;
            }
            if (videoPlayer.Source != null)
            {
                videoPlayer.Stop();
                videoPlayer.Close();
            }
            // timer may still be null at this point, so it is stopped only if it exists.
            if (timer != null) timer.Stop();
            imgBack.Source = null;
            lblTime.Visibility = Visibility.Hidden;

            // Window settings are read fresh from the project database, not from the editor
            // controls, so any unsaved edits do not affect the capture window.
            AppSettings config = new AppSettings();
            config.GetConfig();
            config.GetConfigDimension();

            frmSignin frmSignin = new frmSignin();
            frmSignin.Owner = this;
            // In full screen the window and its canvas cover the primary monitor from 0,0.
            // Otherwise they use the stored left, top, width and height.
            if (config.FullScreen)
            {
                frmSignin.Left = 0;
                frmSignin.Top = 0;
                frmSignin.Width = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                frmSignin.Height = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
                frmSignin.cvBack.Width = frmSignin.Width;
                frmSignin.cvBack.Height = frmSignin.Height;
            }
            else 
            {
                frmSignin.Left = config.WindowLeft;
                frmSignin.Top = config.WindowTop;
                frmSignin.Width = config.WindowWidth;
                frmSignin.Height = config.WindowHeight;
                frmSignin.cvBack.Width = config.WindowWidth;
                frmSignin.cvBack.Height = config.WindowHeight;
            }
            // Topmost keeps the capture window above this one, and ShowDialog blocks until it
            // closes.
            frmSignin.Topmost = true;
            config.Dispose();
            config = null;
            frmSignin.ShowDialog();
            frmSignin = null;
            RenderBackground();

            //resume thing that has disposed before going to run time mode
            if (chkVideoEnabled.IsChecked.Value && videoPlayer.Source != null && File.Exists(videoFile))
            {
                videoPlayer.Play();
            }
            if (chkTimeEnabled.IsChecked.Value)
            {
                // There is no null check on timer here, so turning the time option on requires
                // timer to exist by this point.
                timer.Start();
                lblTime.Visibility = Visibility.Visible;
            }
            if (chkWebcamEnabled.IsChecked.Value)
            {
                clockTimer.Start();
            }
        }

        private void OnOpenFolderClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Builds the path of OnlineUpdate.exe in the executable's folder and starts it. A
            // failure, such as a missing file, is shown as a message.
            string strAppPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            strAppPath += "\\OnlineUpdate.exe";
            try
            {
                System.Diagnostics.Process.Start(strAppPath);
            }
            catch (Exception iex)
            {
                MessageBox.Show("Error: " + iex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void OnSupportClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.photo-vendor.example/phpbb/viewforum.php?f=16");
        }

        /// <summary>
        /// Loads a project file into the editor. The steps run in this order: check the file, reset
        /// the editor, open a new connection, update the tables, fill the controls, then apply each
        /// layer.
        /// </summary>
        public void DoOpenProject(string strFile)
        {
            //Check for file read-only
            if ((File.GetAttributes(strFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("Selected " + strFile + " file is read-only mode. Please remove read-only before opening.", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            //Check for saving changes
            if (CheckChanges() == MessageBoxResult.Cancel) return;

            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // ResetProject runs before the old connection is closed and the new one is opened.
            ResetProject();

            //Close connection before opening a new one
            try
            {
                if (App.ConnectionProject.State == ConnectionState.Open) App.ConnectionProject.Close();
            }
            catch
            {
            }

            // isInitialized stays true for the whole load. It is cleared after the try block,
            // whether the load succeeded or failed.
            isInitialized = true;
            try
            {
                App.ConnectionProject = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = strFile }.ToString());
                App.ConnectionProject.Open();

                bScaleSlider.EditValue = "50%";

                App.DoAlterTables();
                // LoadSettingsToUi has to run first because it sets the checkboxes, recaptureIcon,
                // writeColorIcon and videoFile that the layer code below reads.
                LoadSettingsToUi();
                LoadButtonSettings();
                LoadFieldSettings();
                RenderBackground();
                if (chkWebcamEnabled.IsChecked.Value)
                {
                    ApplyWebcamLayout(null, null);
                    if (chkFrameEnabled.IsChecked.Value)
                    {
                        // The frame image comes from the FramePicture setting that
                        // LoadSettingsToUi stored in recaptureIcon.
                        imgPhotoFrame.Source = recaptureIcon;
                        imgPhotoFrame.Visibility = Visibility.Visible;

                        OnFrameOpacityChanged(null, null);

                        // A mask is applied only when it is enabled and a mask picture exists.
                        // Otherwise the OpacityMask is set to null explicitly.
                        if (chkPhotoMaskEnabled.IsChecked.Value && writeColorIcon != null)
                            ApplyPhotoFrame();
                        else
                            imgPhotoFrame.OpacityMask = null;
                    }
                    else
                       imgPhotoFrame.Visibility = Visibility.Hidden;

                    if (chkPhotoMaskEnabled.IsChecked.Value && writeColorIcon != null)
                        ApplyPhotoMask();
                    else
                        webcam.OpacityMask = null;
                }
                // The passport photo is shown only when both the passport and webcam options are
                // on. Otherwise it is hidden and its source is cleared.
                if (!chkPassportPhotoEnabled.IsChecked.Value || !chkWebcamEnabled.IsChecked.Value)
                {
                    imgPassportPhoto.Visibility = Visibility.Hidden;
                    imgPassportPhoto.Source = null;
                }
                if (chkVideoEnabled.IsChecked.Value)
                {
                    videoPlayer.Visibility = Visibility.Visible;
                    // An empty or relative videoFile makes new Uri throw. The catch below then
                    // handles it, and the remaining steps are skipped, including setting
                    // App.ProjectFile.
                    videoPlayer.Source = new Uri(videoFile);
                    videoPlayer.Play();

                    ApplyVideoTransform(null, null);

                    if (chkVideoMaskEnabled.IsChecked.Value)
                        ApplyVideoMask();
                }
                if (chkTimeEnabled.IsChecked.Value)
                {
                    if (cmbTimeFontName.EditValue != null)
                        lblTime.FontFamily = new FontFamily(cmbTimeFontName.EditValue.ToString());
                    OnTimeLayoutChanged(null, null);
                }

                groupProperity.Visibility = Visibility.Visible;
                bScaleSlider.IsEnabled = true;

                // App.ProjectFile and the title change only after every layer has been applied. If
                // the load fails, they keep their previous values.
                App.ProjectFile = strFile;
                Title = App.Title + " - [" + App.ProjectFile + "]";

                // When the webcam is off, the camera is hidden and its device is stopped and
                // released instead of starting the clock timer.
                if (chkWebcamEnabled.IsChecked.Value) clockTimer.Start();
                else
                {
                    webcam.Visibility = Visibility.Hidden;
                    if (webcam.Device != null)
                    {
                        webcam.Device.Stop();
                        webcam.Device.Dispose();
                        webcam.Device = null;
                    }
                }
            }
            catch (Exception sqlex)
            {
                MessageBox.Show("Error opening file: " + sqlex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            Mouse.OverrideCursor = null;
            isInitialized = false;
        }

        /// <summary>
        /// Reads the project's settings, first GetConfig and then GetConfigDimension, and copies
        /// them into the editor controls and the picture fields that DoOpenProject uses afterwards.
        /// </summary>
        private void LoadSettingsToUi()
        {
            AppSettings configs = new AppSettings();
            configs.GetConfig();
            configs.GetConfigDimension();           

            cvBack.Width = configs.WindowWidth;
            cvBack.Height = configs.WindowHeight;
            chkWebcamEnabled.IsChecked = configs.WebcamEnabled;
            if (configs.WebcamEnabled)
            {
                // A stored camera index is used only if that device still exists. For example,
                // with two cameras attached, index 2 is skipped and the current selection stays.
                // When the webcam is disabled, the selection is cleared to -1.
                if (configs.WebcamIndex < WebcamCap.CapDevice.DeviceMonikers.Length)
                    cmbCamera.SelectedIndex = configs.WebcamIndex;
            }
            else
                cmbCamera.SelectedIndex = -1;

            sptWebcamLeft.EditValue = configs.PhotoLeft;
            sptWebcamTop.EditValue = configs.PhotoTop;
            sptWebcamWidth.EditValue = configs.PhotoWidth;
            sptWebcamHeight.EditValue = configs.PhotoHeight;
            sptWebcamAngle.EditValue = configs.PhotoAngle;
            sptWebcamOpacity.EditValue = configs.PhotoOpacity;
            // As with the camera, a stored resolution index past the end of the list leaves the
            // current selection unchanged.
            if (configs.ResolutionIndex < cmbResolution.Items.Count)
                cmbResolution.SelectedIndex = configs.ResolutionIndex;

            chkFrameEnabled.IsChecked = configs.FrameEnabled;
            recaptureIcon = configs.FramePicture;
            sptFrameOpacity.EditValue = configs.FrameOpacity;

            chkPhotoMaskEnabled.IsChecked = configs.PhotoMaskEnabled;
            writeColorIcon = configs.PhotoMaskPicture;

            sptWindowLeft.EditValue = configs.WindowLeft;
            sptWindowTop.EditValue = configs.WindowTop;
            sptWindowWidth.EditValue = configs.WindowWidth;
            sptWindowHeight.EditValue = configs.WindowHeight;

            chkFullScreen.IsChecked = configs.FullScreen;
            // OnFullScreenChanged runs only when full screen is on. OnWindowSizeChanged always
            // runs, so the window values set above are applied.
            if (chkFullScreen.IsChecked.Value) 
                OnFullScreenChanged(null, null);
            OnWindowSizeChanged(null, null);

            // Colours are stored as text and parsed by ColorConverter; for example, "#FF0000FF"
            // gives opaque blue. Text that cannot be parsed throws, which ends up in
            // DoOpenProject's catch.
            BackColor.Color = (Color)ColorConverter.ConvertFromString(configs.BackColor);
            captureIcon = configs.BackPicture;

            chkVideoEnabled.IsChecked = configs.VideoEnabled;

            sptVideoLeft.EditValue = configs.VideoLeft;
            sptVideoTop.EditValue = configs.VideoTop;
            sptVideoWidth.EditValue = configs.VideoWidth;
            sptVideoHeight.EditValue = configs.VideoHeight;
            sptVideoAngle.EditValue = configs.VideoAngle;
            sptVideoOpacity.EditValue = configs.VideoOpacity;
            // The video path comes from GetVideoFile, and DoOpenProject later turns it into the
            // player's Uri.
            videoFile = configs.GetVideoFile();

            chkVideoMaskEnabled.IsChecked = configs.VideoMaskEnabled;
            rewriteIcon = configs.VideoMaskPicture;

            chkTimeEnabled.IsChecked = configs.TimeEnabled;

            cmbTimeFormat.EditValue = configs.TimeFormat;
            sptTimeLeft.EditValue = configs.TimeLeft;
            sptTimeTop.EditValue = configs.TimeTop;
            sptTimeAngle.EditValue = configs.TimeAngle;
            cmbTimeFontName.EditValue = configs.TimeFontName;
            cmbTimeFontSize.EditValue = configs.TimeFontSize;
            chkTimeFontBold.IsChecked = configs.TimeFontBold;
            chkTimeFontItalic.IsChecked = configs.TimeFontItalic;
            TimeColor.Color = (Color)ColorConverter.ConvertFromString(configs.TimeColor);

            chkWriteEnabled.IsChecked = configs.WriteEnabled;
            // The stylus tip and the default write colour are restored as list indexes, so they
            // depend on the order of items in those combo boxes.
            cmbStylusTip.SelectedIndex = configs.StylusTip;

            sptWriteWidth.EditValue = configs.WriteWidth;
            sptWriteHeight.EditValue = configs.WriteHeight;
            WriteColor1.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor1);
            WriteColor2.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor2);
            WriteColor3.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor3);
            WriteColor4.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor4);
            WriteColor5.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor5);
            WriteColor6.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor6);
            WriteColor7.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor7);
            WriteColor8.Color = (Color)ColorConverter.ConvertFromString(configs.WriteColor8);
            cmbDefaultWriteColorIndex.SelectedIndex = configs.DefaultWriteColorIndex;

            sptJpegQualityPhoto.EditValue = configs.PhotoJpegQuality;
            sptJpegQualityWindow.EditValue = configs.WindowJpegQuality;
            chkPhotoFileRequired.IsChecked = configs.PhotoFileRequired;
            chkWindowFileRequired.IsChecked = configs.WindowFileRequired;
            chkInkFileRequired.IsChecked = configs.InkFileRequired;
            // An input mode of 0 checks optQueryInput, and any other stored value leaves it
            // unchecked.
            optQueryInput.IsChecked = configs.InputMode == 0;
            chkSaveSuccessfullMessage.IsChecked = configs.SaveSuccessfullMessage;
            chkPassportPhotoEnabled.IsChecked = configs.PassportPhotoEnabled;

            // configs is disposed only after every value has been copied into the controls and
            // fields.
            configs.Dispose();
        }
    }
}
