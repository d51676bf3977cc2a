/*
 * Drives a live preview of a capture layout from its settings editors: a webcam feed with
 * position, rotation, opacity, mask and frame overlay, plus a background picture and colour, a
 * clock label and a video player. On load it builds two dispatcher timers and either opens the
 * project in App.ProjectFile, starting capture when App.ServerIP is set, or shows the samples
 * form. A camera switch goes through OnCameraSelectionChanged, a 100 ms readiness poll in
 * OnCameraReadyCheck, and then OnResolutionChanged. Most handlers end by setting isCapturing to
 * true unless isInitialized is set. CreateDatabaseSchema creates the project's SQLite tables and
 * fills default image properties.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

namespace Client
{
    public partial class MainWindow
    {
        /// <summary>
        /// Shows the docking layout and builds both timers without starting them: timer, which
        /// refreshes the clock label every 300 ms, is started only by OnTimeEnabledChanged, and
        /// clockTimer, a 2000 ms one-shot that reapplies the resolution, is not started in this
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            dockLayoutManager.Visibility = Visibility.Visible;
            timer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, this.Dispatcher);
            timer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            timer.Tick += OnClockTick;
            clockTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, this.Dispatcher);
            clockTimer.Interval = new TimeSpan(0, 0, 0, 0, 2000);
            clockTimer.Tick += timer2_Tick;

            // A path must be longer than four characters, so a four-character name such as "x.db"
            // falls through to the samples branch.
            if (App.ProjectFile.Length > 4)
            {
                DoOpenProject(App.ProjectFile);
                if (App.ServerIP.Length > 0)
                {
                    // The capture handler is called with nulls, after the project has opened, and
                    // only when a server address was supplied.
                    OnStartCaptureClick(null, null);
                }
            }
            else
            {
                // The setting is compared as an exact, case-sensitive string, so "True" does not
                // count as on.
                if (Client.Properties.Settings.Default.ShowSamples == "true")
                {
                    frmSamples frm = new frmSamples();
                    // Giving the samples form this window as owner keeps it above the main window,
                    // and Show returns at once so loading is not blocked.
                    frm.Owner = this;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Only an existing connection in the Open state is closed; a null or already closed
        /// connection is left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindowClosed(object sender, RoutedEventArgs e)
        {
            if (App.ConnectionProject != null && App.ConnectionProject.State == ConnectionState.Open)
            {
                App.ConnectionProject.Close();
            }
        }

        /// <summary>
        /// Needs App.ConnectionProject to be open. Every statement either skips existing tables or
        /// rows, or fills only NULL or empty values, so running it again on an existing project
        /// leaves stored values in place. Existing tables are not altered, so a table missing a
        /// column listed here does not gain it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDatabaseSchema()
        {
            // The tables the project's records write to, each created where it is missing.
            SQLiteCommand create = new SQLiteCommand(App.ConnectionProject);
            // All the CREATE statements share one command text separated by semicolons and run in
            // one ExecuteNonQuery. Most columns have no declared type, so SQLite keeps whatever
            // type each value is written with.
            create.CommandText = "CREATE TABLE IF NOT EXISTS proj_image_properties (id INTEGER PRIMARY KEY, transparent, visible, border, border_width, border_color, " +
                "shadow, shadow_blur, shadow_direction, shadow_depth, shadow_color, angle, negativity);" +
                "CREATE TABLE IF NOT EXISTS tbl_picture (ptkyname, ptVisible, ptLeft, ptTop, ptOpacity, ptTabClientID, ptPicture);" +
                "CREATE TABLE IF NOT EXISTS Picture (PictureID, PassportID, PictureName, Width, Height, Left, Top, Picture);" +
                "CREATE TABLE IF NOT EXISTS T_PASSPORT_FIELD (PASSPORT_ID, FIELD1_CONTENT, FIELD2_CONTENT, FIELD3_CONTENT, FIELD4_CONTENT, FIELD5_CONTENT, " +
                "FIELD6_CONTENT, FIELD7_CONTENT, FIELD8_CONTENT, FIELD9_CONTENT, FIELD10_CONTENT);" +
                "CREATE TABLE IF NOT EXISTS AppSettings (Password, SaveFolder, BackColor, BackPicture, FullScreen, WindowLeft, WindowTop, WindowWidth, WindowHeight, " +
                "WebcamEnabled, WebcamIndex, ResolutionWidth, ResolutionHeight, ResolutionIndex, PhotoLeft, PhotoTop, PhotoWidth, PhotoHeight, PhotoAngle, " +
                "PhotoOpacity, PhotoRotationEnabled, PhotoRotationMaxAngle, PhotoMaskEnabled, PhotoMaskPicture, FrameEnabled, FramePicture, FrameOpacity, " +
                "TimeEnabled, TimeFormat, TimeColor, TimeFontName, TimeFontSize, TimeFontBold, TimeFontItalic, TimeLeft, TimeTop, TimeAngle, SelectThemeEnabled, " +
                "ThemeFile, VideoEnabled, VideoFile, VideoLeft, VideoTop, VideoWidth, VideoHeight, VideoAngle, VideoOpacity, VideoMaskEnabled, VideoMaskPicture, " +
                "WriteEnabled, WriteWidth, WriteHeight, StylusTip, WriteColor1, WriteColor2, WriteColor3, WriteColor4, WriteColor5, WriteColor6, WriteColor7, " +
                "WriteColor8, DefaultWriteColorIndex, SeatGuideEnabled, PhotoJpegQuality, WindowJpegQuality, PhotoFileRequired, WindowFileRequired, " +
                "InkFileRequired, InputMode, SaveSuccessfullMessage, PassportPhotoEnabled);" +
                "CREATE TABLE IF NOT EXISTS FieldLayout (FieldID, FieldEnabled, FieldNotNull, FieldLeft, FieldTop, FieldWidth, FieldHeight, BorderColor, " +
                "BorderThickness, CornerRadius, FieldOpacity, FieldBackColor, FieldForeColor, FieldFontName, FieldFontSize, FieldFontBold, FieldFontItalic, " +
                "HeaderVisible, HeaderText, HeaderLeft, HeaderTop, HeaderColor, HeaderFontName, HeaderFontSize, HeaderFontBold, HeaderFontItalic)";
            create.ExecuteNonQuery();

            // Seeds row id 0 with defaults, for example transparent 100, shadow direction 315 and
            // colours 'Black'; because id is the primary key, OR IGNORE leaves an existing row 0
            // unchanged.
            string sql = @"INSERT OR IGNORE INTO [proj_image_properties] 
                 (
                 id,transparent,
                 visible,border,border_width,border_color,
                 shadow,shadow_blur,shadow_direction,shadow_depth,shadow_color,
                 angle
                 ) 
            VALUES
                (
                 0,100,
                 'True','False',0,'Black',
                 'False',0,315,0,'Black',
                 0
                )";
            SQLiteCommand cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            // The seed insert leaves negativity out, so this update also fills the new row, not
            // only rows from older projects.
            sql = @"UPDATE [proj_image_properties] 
                SET negativity = 'False'
                WHERE negativity IS NULL";
            cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            // Both NULL and the empty string count as missing, because the untyped columns can
            // hold either.
            sql = @"UPDATE [proj_image_properties] 
                SET shadow_depth = 0
                WHERE shadow_depth IS NULL
                OR shadow_depth =''";
            cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sql = @"UPDATE [proj_image_properties] 
                SET shadow_direction = 315
                WHERE shadow_direction IS NULL
                OR shadow_direction =''";
            cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sql = @"UPDATE [proj_image_properties] 
                SET shadow_blur = 0
                WHERE shadow_blur IS NULL
                OR shadow_blur =''";
            // Reuses the command built for the previous update; only the text changes.
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sql = @"UPDATE [proj_image_properties] 
                SET angle = 0
                WHERE angle IS NULL
                OR angle = ''";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sql = "";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A null selection returns before any device work, so clearing the camera editor leaves
        /// the running device untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCameraSelectionChanged(object sender, EditValueChangedEventArgs e)
        {
            if (cmbCamera.EditValue == null)
            {
                return;
            }
            // The first selection creates a device object with an empty moniker; later selections
            // stop the current device and reuse the same object.
            if (webcam.Device == null)
            {
                webcam.Device = new WebcamCap.CapDevice("");
            }
            else
            {
                webcam.Device.Stop();
            }
            // Resetting Framerate to 0 makes OnCameraReadyCheck wait until the newly chosen device
            // reports frames.
            webcam.Framerate = 0;
            webcam.Device.MonikerString = cmbCamera.EditValue.ToString();
            // lastSaveTime marks the switch; OnResolutionChanged drops editor-driven changes for
            // one second after it.
            lastSaveTime = DateTime.Now;
            // The resolution list is rebuilt from the device's own modes, and 640x480 is
            // preselected when offered, else the first entry. For [320x240, 640x480, 1280x720], n
            // becomes 1; if 640x480 appears twice the later index wins.
            cmbResolution.Items.Clear();
            System.Windows.Point[] p = webcam.Device.DeviceResolutions();
            int n = 0;
            for (int i = 0; i < p.Length; i++)
            {
                cmbResolution.Items.Add(p[i].X.ToString()+"x"+p[i].Y.ToString());
                if (p[i].X == 640 && p[i].Y == 480)
                {
                    n = i;
                }
            }
            // Any edit-value change this raises comes from the editor within a second of
            // lastSaveTime and is therefore dropped by OnResolutionChanged.
            cmbResolution.SelectedIndex = n;
            
            // Polls every 100 ms until the device reports a frame rate, then runs the post-start
            // layout in OnCameraReadyCheck. A poll left from an earlier switch is stopped first.
            if (dtWebcam != null) dtWebcam.Stop();
            dtWebcam = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, this.Dispatcher);
            dtWebcam.Interval = new TimeSpan(0, 0, 0, 0, 100);
            dtWebcam.Tick += OnCameraReadyCheck;
            dtWebcam.Start();

            UpdatePassportPhoto();
            
            // While isInitialized is set, the change does not set isCapturing.
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }


        /// <summary>
        /// Runs once per start, since it stops clockTimer on its first tick. With a resolution
        /// chosen it parses "WxH" text, for example "1280x720" gives w 1280 and h 720, then
        /// disposes the old device and builds a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (clockTimer == null)
            {
                return;
            }
            clockTimer.Stop();
            int w = 0;
            int h = 0;

            if (cmbResolution.EditValue != null)
            {
                string[] s = cmbResolution.EditValue.ToString().Split('x');
                // int.Parse throws if either part of the text is not a whole number.
                w = int.Parse(s[0]);
                h = int.Parse(s[1]);
                if (webcam.Device != null)
                {
                    webcam.Device.Stop();
                    webcam.Device.Dispose();
                }
                webcam.Device = new WebcamCap.CapDevice("");
                // The resolution is set before MonikerString is assigned, the same order
                // OnResolutionChanged uses.
                webcam.Device.SetResolution(w, h);
                webcam.Device.MonikerString = cmbCamera.EditValue.ToString();
            }
        }

        /// <summary>
        /// Fires every 100 ms after a camera switch; each tick does nothing until the device
        /// reports a frame rate above zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCameraReadyCheck(object sender, EventArgs e)
        {
            if (dtWebcam == null)
            {
                return;
            }
            if (webcam.Framerate > 0)
            {
                dtWebcam.Stop();
                UpdateWebcamTransform();
                // isInitialized is raised around the call so OnResolutionChanged returns before
                // setting isCapturing; it is left false afterwards, whatever its earlier value.
                isInitialized = true;
                OnResolutionChanged(null, null);
                isInitialized = false;
                // The webcam view is shown only after frames arrive and the layout and resolution
                // have been applied.
                webcam.Visibility = Visibility.Visible;
                // Nulling dtWebcam makes any tick still queued return at the null check above.
                dtWebcam = null;
                UpdatePassportPhoto();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnResolutionChanged(object sender, EditValueChangedEventArgs e)
        {
            // OnCameraReadyCheck calls this with no sender to apply the chosen resolution to the
            // new device; only editor changes are skipped while isInitialized is set or just
            // after a camera switch.
            if (isInitialized == true && sender != null) return;
            // A null selection ends the handler without touching the device.
            if (cmbResolution.EditValue == null)
            {
                return;
            }
            if (cmbResolution.EditValue.ToString().Length < 0)
            {
                return;
            }
            // Debounce: an editor change within 1 s of a camera switch is dropped. For example,
            // a change 400 ms after the switch returns here.
            TimeSpan ts = DateTime.Now - lastSaveTime;
            if (sender != null && ts.TotalMilliseconds < 1000)
            {
                return;
            }
            int w = 0;
            int h = 0;
            // Expects "WxH" text as built in OnCameraSelectionChanged; other text makes int.Parse
            // throw.
            string[] s = cmbResolution.EditValue.ToString().Split('x');
            w = int.Parse(s[0]);
            h = int.Parse(s[1]);
            // The device is rebuilt only if one exists; with no device only the passport photo is
            // refreshed.
            if (webcam.Device != null)
            {
                webcam.Device.Stop();
                webcam.Device.Dispose();
                webcam.Device = new WebcamCap.CapDevice("");
                webcam.Device.SetResolution(w, h);
                // Assumes a camera is selected, since cmbCamera.EditValue is read without a null
                // check.
                webcam.Device.MonikerString = cmbCamera.EditValue.ToString();
            }
            UpdatePassportPhoto();
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Reads IsChecked.Value, so the checkbox must hold true or false; a null state throws
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWebcamEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkWebcamEnabled.IsChecked.Value == true)
            {
                webcam.Visibility = Visibility.Visible;
                // Picks the first camera only when the list has an entry and nothing is selected
                // yet, which then goes through the camera selection handler.
                if (cmbCamera.GetDisplayValue(0) != null)
                {
                    if (cmbCamera.SelectedIndex < 0)
                    {
                        cmbCamera.SelectedIndex = 0;
                    }
                }
                if (chkFrameEnabled.IsChecked.Value == true)
                {
                    // The frame image gets recaptureIcon as its source and its opacity is
                    // reapplied from the spinner.
                    imgPhotoFrame.Source = recaptureIcon;
                    imgPhotoFrame.Visibility = Visibility.Visible;
                    OnFrameOpacityChanged(null, null);
                }
                // Reapplies position, size, opacity and transform from the spin editors so a
                // re-enabled webcam matches the current settings.
                ApplyWebcamLayout(null, null);
            }
            else
            {
                // Disabling hides both the feed and its frame; the device itself keeps running.
                webcam.Visibility = Visibility.Hidden;
                imgPhotoFrame.Visibility = Visibility.Hidden;
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Copies the spin-editor values onto the webcam element, then rebuilds its transform and
        /// refreshes the passport photo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyWebcamLayout(object sender, RoutedEventArgs e)
        {
            webcam.SetLeft((double)sptWebcamLeft.Value);
            webcam.SetTop((double)sptWebcamTop.Value);
            webcam.Width = (double)sptWebcamWidth.Value;
            webcam.Height = (double)sptWebcamHeight.Value;
            // The spinner holds transparency in percent, so 25 gives opacity 0.75, 0 is fully
            // opaque and 100 invisible.
            webcam.Opacity = 1-((double)sptWebcamOpacity.Value / 100);
            UpdateWebcamTransform();
            UpdatePassportPhoto();
        }

        /// <summary>
        /// Height must already be set, since the translation uses it; ApplyWebcamLayout sets Height
        /// before calling here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateWebcamTransform()
        {
            webcam.RenderTransform = null;
            TransformGroup tg = new TransformGroup();
            // Transforms apply in the order added: flip vertically, shift down by the height, then
            // rotate. With Height 480, y 0 maps to 0 then 480, and y 480 to -480 then 0, so the
            // image is upside down in place before it is rotated.
            ScaleTransform st = new ScaleTransform(1, -1);
            TranslateTransform tt = new TranslateTransform(0, webcam.Height);
            RotateTransform rt = new RotateTransform((double)sptWebcamAngle.Value);

            tg.Children.Add(st);
            tg.Children.Add(tt);
            tg.Children.Add(rt);

            webcam.RenderTransform = tg;
            tg = null;
            // The frame image gets the same rotation but no flip.
            imgPhotoFrame.RenderTransform = new RotateTransform((double)sptWebcamAngle.Value);
            // The webcam mask is reapplied only while the passport photo option is off.
            if (chkPassportPhotoEnabled.IsChecked.Value == false)
            {
                ApplyPhotoMask();
            }
        }

        /// <summary>
        /// The mask needs both the checkbox and a loaded picture in writeColorIcon; otherwise the
        /// masks on both the feed and the frame are removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPhotoMaskEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkPhotoMaskEnabled.IsChecked.Value == true && writeColorIcon != null)
            {
                ApplyPhotoMask();
                // The frame receives the same picture as its mask only while the frame is enabled.
                if (chkFrameEnabled.IsChecked.Value == true)
                {
                    ApplyPhotoFrame();
                }
            }
            else
            {
                webcam.OpacityMask = null;
                imgPhotoFrame.OpacityMask = null;
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowsePhotoMask(object sender, RoutedEventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Select a picture";
            op.DefaultExt = ".png";
            op.Filter = "Trasparent Images (.png)|*.png";
            // Cancelling the dialog keeps the current mask picture.
            if (op.ShowDialog() == false)
            {
                return;
            }
            writeColorIcon = new BitmapImage(new Uri(op.FileName));
            
            // ApplyPhotoMask still honours the mask checkbox, while ApplyPhotoFrame checks only
            // that a picture is loaded.
            ApplyPhotoMask();
            ApplyPhotoFrame();
            isCapturing = true;
        }

        /// <summary>
        /// Returns without change when masking is off or no picture is loaded, leaving any earlier
        /// mask in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPhotoMask()
        {
            if (chkPhotoMaskEnabled.IsChecked.Value == false || writeColorIcon == null)
            {
                return;
            }
          
            // An opacity mask is drawn in the element's own coordinates and then flipped along
            // with it by UpdateWebcamTransform, so flipping the picture here first makes the mask
            // appear upright.
            ScaleTransform flipTransform = new ScaleTransform(1, -1);

            TransformedBitmap tb = new TransformedBitmap();
            tb.BeginInit();
            tb.Source = writeColorIcon;
            tb.Transform = flipTransform;
            tb.EndInit();

            ImageBrush imageBrush = new ImageBrush(tb);
            // Fill stretches the mask to the element's size without keeping its aspect ratio.
            imageBrush.Stretch = Stretch.Fill;
            webcam.OpacityMask = imageBrush;
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseBackgroundImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Select a picture";
            op.DefaultExt = ".jpg";
            op.Filter = "Jpeg Images (.jpg)|*.jpg";
            if (op.ShowDialog() == false)
            {
                return;
            }
            BitmapImage bm = new BitmapImage(new Uri(op.FileName));
            // Pictures above 3840 by 2160 in either dimension are refused; 4000x2000 fails on
            // width, while exactly 3840x2160 is accepted.
            if (bm.PixelWidth > 3840 || bm.PixelHeight > 2160)
            {
                System.Windows.MessageBox.Show("Image " + bm.PixelWidth.ToString() + "x" + bm.PixelHeight.ToString() + " is too big!", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // captureIcon gets a new BitmapImage from the same file, and RenderBackground then
            // draws it.
            captureIcon = new BitmapImage(new Uri(op.FileName));
            RenderBackground();
            isCapturing = true;
        }

        /// <summary>
        /// Clearing always sets isCapturing, without the isInitialized check the toggle handlers
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClearBackgroundImage(object sender, RoutedEventArgs e)
        {
            captureIcon = null;
            imgBack.Source = null;
            isCapturing = true;
        }

        /// <summary>
        /// Sizes the background canvas from the spinners and redraws the picture for the new size;
        /// isCapturing is not set here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindowSizeChanged(object sender, RoutedEventArgs e)
        {
            cvBack.Width = (double)sptWindowWidth.Value;
            cvBack.Height = (double)sptWindowHeight.Value;
            RenderBackground();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFullScreenChanged(object sender, EditValueChangedEventArgs e)
        {
            // Full screen locks the position and size editors and fills them with 0, 0 and the
            // primary monitor size from Windows Forms.
            if (chkFullScreen.IsChecked.Value == true)
            {
                sptWindowLeft.IsEnabled = false;
                sptWindowTop.IsEnabled = false;
                sptWindowWidth.IsEnabled = false;
                sptWindowHeight.IsEnabled = false;
                sptWindowLeft.EditValue = 0;
                sptWindowTop.EditValue = 0;
                sptWindowWidth.EditValue = SystemInformation.PrimaryMonitorSize.Width;
                sptWindowHeight.EditValue = SystemInformation.PrimaryMonitorSize.Height;
            }
            else
            {
                // Turning full screen off only unlocks the editors; they keep the full-screen
                // values.
                sptWindowLeft.IsEnabled = true;
                sptWindowTop.IsEnabled = true;
                sptWindowWidth.IsEnabled = true;
                sptWindowHeight.IsEnabled = true;
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackColorChanged(object sender, RoutedEventArgs e)
        {
            cvBack.Background = new SolidColorBrush(BackColor.Color);
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            // The 300 ms timer runs only while the clock is shown, so a hidden label is not
            // updated.
            if (chkTimeEnabled.IsChecked.Value == true)
            {
                timer.Start();
                lblTime.Visibility = Visibility.Visible;
            }
            else
            {
                lblTime.Visibility = Visibility.Hidden;
                timer.Stop();
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeColorChanged(object sender, RoutedEventArgs e)
        {
            lblTime.Foreground = new SolidColorBrush(TimeColor.Color);
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeFontNameChanged(object sender, EditValueChangedEventArgs e)
        {
            // With no font selected the handler returns before changing the font or setting
            // isCapturing.
            if (cmbTimeFontName.SelectedIndex < 0)
            {
                return;
            }
            lblTime.FontFamily = new FontFamily(cmbTimeFontName.SelectedItem.ToString());
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeFontSizeChanged(object sender, EditValueChangedEventArgs e)
        {
            // The size text is parsed with the current culture, and text that is not a number
            // makes double.Parse throw.
            lblTime.FontSize = double.Parse(cmbTimeFontSize.Text);
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeFontBoldChanged(object sender, EditValueChangedEventArgs e)
        {
            // Only bold or normal weight is set, so any other weight is replaced.
            if (chkTimeFontBold.IsChecked.Value == true)
            {
                lblTime.FontWeight = FontWeights.Bold;
            }
            else
            {
                lblTime.FontWeight = FontWeights.Normal;
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeFontItalicChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkTimeFontItalic.IsChecked.Value == true)
            {
                lblTime.FontStyle = FontStyles.Italic;
            }
            else
            {
                lblTime.FontStyle = FontStyles.Normal;
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }


        /// <summary>
        /// Accepts only numbers of at least 1, for example "1" passes while "0.5" fails. Text that
        /// does not parse, including a null value, which Convert.ToString turns into an empty
        /// string, is caught and marked invalid with the same message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateNumber(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            string val = Convert.ToString(e.Value);
            Double num;
            try
            {
                num = double.Parse(val);
                if (num < 1)
                {
                    e.IsValid = false;
                    e.ErrorContent = "Invalid setting";
                }
            }
            catch
            {
                e.IsValid = false;
                e.ErrorContent = "Invalid setting";
            }
            
        }

        /// <summary>
        /// Positions and rotates the clock label from the spinners; unlike most handlers here, it
        /// does not set isCapturing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeLayoutChanged(object sender, RoutedEventArgs e)
        {
            lblTime.SetLeft((double)sptTimeLeft.Value);
            lblTime.SetTop((double)sptTimeTop.Value);
            lblTime.RenderTransform = new RotateTransform((double)sptTimeAngle.Value);
        }

        /// <summary>
        /// The timer null check lets a tick that was already queued return harmlessly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClockTick(object sender, EventArgs e)
        {
            if (timer == null)
            {
                return;
            }
            // cmbTimeFormat holds a .NET date format string, so "HH:mm:ss" shows for example
            // 14:05:09; an invalid format makes ToString throw.
            lblTime.Text = DateTime.Now.ToString(cmbTimeFormat.Text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseFrameImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Select a picture";
            op.DefaultExt = ".png";
            op.Filter = "Trasparent Images (.png)|*.png";
            if (op.ShowDialog() == false)
            {
                return;
            }
            // The frame picture becomes the overlay source at once; its mask still comes from the
            // photo mask picture.
            recaptureIcon = new BitmapImage(new Uri(op.FileName));
            imgPhotoFrame.Source = recaptureIcon;    
           
                        
            ApplyPhotoFrame();
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClearFrameImage(object sender, RoutedEventArgs e)
        {
            // Only the frame picture is dropped; the frame's opacity mask and visibility stay as
            // they were.
            recaptureIcon = null;
            imgPhotoFrame.Source = null;
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFrameEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkFrameEnabled.IsChecked.Value == true)
            {
                imgPhotoFrame.Visibility = Visibility.Visible;
                // The frame gets the mask again only when photo masking is on and a mask picture
                // is loaded.
                if (chkPhotoMaskEnabled.IsChecked.Value == true && writeColorIcon != null)
                {
                    ApplyPhotoFrame();
                }
                
            }
            else
            {
                imgPhotoFrame.Visibility = Visibility.Hidden;
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Same transparency percent as the webcam opacity: 40 gives opacity 0.6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFrameOpacityChanged(object sender, RoutedEventArgs e)
        {
            imgPhotoFrame.Opacity = 1-((double)sptFrameOpacity.Value / 100);
        }

        /// <summary>
        /// Masks the frame with the same picture as the webcam but without the vertical flip,
        /// because the frame image is only rotated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPhotoFrame()
        {
            if (writeColorIcon == null)
            {
                return;
            }
            ImageBrush imageBrush = new ImageBrush(writeColorIcon);
            imageBrush.Stretch = Stretch.Fill;
            imgPhotoFrame.OpacityMask = imageBrush;
        }

        /// <summary>
        /// Drops the mask picture and removes it from both the feed and the frame, so re-enabling
        /// masking needs a new picture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClearPhotoMask(object sender, RoutedEventArgs e)
        {
            writeColorIcon = null;
            webcam.OpacityMask = null;
            imgPhotoFrame.OpacityMask = null;
            isCapturing = true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnVideoEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            // Playback resumes only when a source has been chosen; otherwise the player is just
            // made visible.
            if (chkVideoEnabled.IsChecked.Value == true)
            {
                videoPlayer.Visibility = Visibility.Visible;
                if (videoPlayer.Source != null)
                {
                    videoPlayer.Play();
                }
            }
            else
            {
                if (videoPlayer != null)
                {
                    // Stop and Close release the media, so re-enabling plays again from the start
                    // of the source.
                    videoPlayer.Stop();
                    videoPlayer.Close();
                }
                videoPlayer.Visibility = Visibility.Hidden;
            }
            if (isInitialized == true)
            {
                return;
            }
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseVideo(object sender, RoutedEventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Select a video file";
            op.DefaultExt = ".mp4";
            op.Filter = "MP4 (.mp4)|*.mp4";
            if (op.ShowDialog() == false)
            {
                return;
            }
            // videoFile keeps the chosen path alongside the player's source.
            videoFile = op.FileName;
            videoPlayer.Source = new Uri(videoFile);
            videoPlayer.Play();
            videoPlayer.Visibility = Visibility.Visible;
            // Called with nulls to apply the current video mask setting to the new clip.
            OnVideoMaskToggled(null, null);
            isCapturing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClearVideo(object sender, RoutedEventArgs e)
        {
            // Clears the stored path and the player's source, so re-enabling video after this does
            // not start playback.
            videoFile = "";
            if (videoPlayer != null)
            {
                videoPlayer.Stop();
                videoPlayer.Close();
                videoPlayer.Source = null;
            }
            videoPlayer.Visibility = Visibility.Hidden;
            isCapturing = true;
        }
    }
}
