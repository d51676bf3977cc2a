/*
 * Builds a sign-in screen from the stored project settings, takes one guest's entry at a time and
 * posts it to the sign-in service. Window_Loaded reads AppSettings, then each field's FieldLayout
 * and each button's ButtonRecord, and places the video, webcam, clock, ink canvas, fields and
 * buttons on the canvas. The button handlers change shared state: the photo, the ink strokes and
 * the guest data that DoSetData loads (guestID, barcode, seat, photo). The save handler checks
 * required input, sends a ClientPresenceData, then resets that state. Owner must be a MainWindow,
 * and Window_Loaded must run before the colour picker, since it fills writeColors.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using ButtonStorage;
using Client.SigninService;
using DevExpress.Xpf.Editors;
using ScreenCapture;

namespace Client
{
    /// <summary>
    /// The sign-in session window. It shows the design stored in the project as MainWindow
    /// previews it, takes the guest's data (typed, or handed over by frmQuery), photo and ink, and
    /// sends them to the service.
    /// </summary>
    public partial class frmSignin : Window
    {
        /// <summary>
        /// Zero after DoDeleteGuestData and stays zero for typed entries; only DoSetData gives it
        /// another value.
        /// </summary>
        int guestID;
        /// <summary>
        /// Only DoSetData fills these, so a typed entry sends both empty.
        /// </summary>
        string barcode = "", seat = "";
        /// <summary>
        /// Null means no photo: set by capture or DoSetData, cleared by recapture; save checks it
        /// against PhotoFileRequired.
        /// </summary>
        BitmapSource photo;
        /// <summary>
        /// Read once in Window_Loaded and disposed there, yet its properties are still read later
        /// by the clock tick and the save handler.
        /// </summary>
        AppSettings config = new AppSettings();
        /// <summary>
        /// One flag per field at index id - App.FieldID1; a hidden field keeps false, so save never
        /// asks for it.
        /// </summary>
        bool[] fieldNotNull = new bool[10];
        /// <summary>
        /// The eight ink colours in stored order, so index 0 is WriteColor1 and fills rcColor1 in
        /// the picker.
        /// </summary>
        Color[] writeColors;
        /// <summary>
        /// Started only when the time is enabled; Window_Closed stops it.
        /// </summary>
        DispatcherTimer clock = new DispatcherTimer();

        public frmSignin()
        {
            InitializeComponent();
            webcam.LicenseCode = "YOUR-WEBCAM-LICENSE-CODE";
        }

        /// <summary>
        /// Any text ColorConverter parses works, e.g. "#FF0000" or "Red"; text it cannot parse
        /// makes this throw.
        /// </summary>
        static Color ToColor(string value)
        {
            return (Color)ColorConverter.ConvertFromString(value);
        }

        /// <summary>
        /// The id is the number in the XAML names, e.g. 3 finds txtField3; a name that doesn't
        /// exist gives null.
        /// </summary>
        TextEdit Field(int id)
        {
            return (TextEdit)FindName("txtField" + id);
        }

        /// <summary>
        /// Runs once MainWindow has sized the window and canvas. Opacities are stored as the
        /// designer's transparency percentages, so each becomes 1 - v/100.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Both reads come before Dispose; the values they load are used for the rest of the
            // window's life.
            config.GetConfig();
            config.GetConfigDimension();
            config.Dispose();

            cvBack.Background = new SolidColorBrush(ToColor(config.BackColor));
            imgBack.Source = config.BackPicture;
            if (config.VideoEnabled && File.Exists(config.VideoFile))
            {
                Canvas.SetLeft(videoPlayer, config.VideoLeft);
                Canvas.SetTop(videoPlayer, config.VideoTop);
                videoPlayer.Width = config.VideoWidth;
                videoPlayer.Height = config.VideoHeight;
                videoPlayer.Opacity = 1 - config.VideoOpacity / 100;
                // Without a centre, the rotation turns about the player's top-left corner, so that
                // corner keeps its canvas position.
                videoPlayer.RenderTransform = new RotateTransform(config.VideoAngle);
                if (config.VideoMaskEnabled && config.VideoMaskPicture != null)
                    videoPlayer.OpacityMask = new ImageBrush(config.VideoMaskPicture);
                videoPlayer.Source = new Uri(config.VideoFile);
                videoPlayer.Visibility = Visibility.Visible;
                // Playback loops, because videoPlayer_MediaEnded puts the position back to zero.
                videoPlayer.Play();
            }

            if (config.WebcamEnabled)
            {
                Canvas.SetLeft(webcam, config.PhotoLeft);
                Canvas.SetTop(webcam, config.PhotoTop);
                webcam.Width = config.PhotoWidth;
                webcam.Height = config.PhotoHeight;
                webcam.Opacity = 1 - config.PhotoOpacity / 100;
                // As MainWindow.UpdateWebcamTransform: flipped, moved back into place, then turned.
                // The photo mask is flipped in advance; the frame's mask is not.
                TransformGroup tg = new TransformGroup();
                // Children apply in order, so Height must already be set. With height 240, a point
                // at y 10 flips to -10, then moves to 230.
                tg.Children.Add(new ScaleTransform(1, -1));
                tg.Children.Add(new TranslateTransform(0, webcam.Height));
                tg.Children.Add(new RotateTransform(config.PhotoAngle));
                webcam.RenderTransform = tg;
                if (config.PhotoMaskEnabled && config.PhotoMaskPicture != null)
                {
                    // The webcam's own flip also flips its mask, so a pre-flipped mask ends up
                    // upright and matches the frame's mask.
                    webcam.OpacityMask = new ImageBrush(new TransformedBitmap(config.PhotoMaskPicture, new ScaleTransform(1, -1)));
                    imgPhotoFrame.OpacityMask = new ImageBrush(config.PhotoMaskPicture);
                }
                webcam.Visibility = imgPhoto.Visibility = Visibility.Visible;
                imgPhotoFrame.Source = config.FramePicture;
                imgPhotoFrame.Opacity = 1 - config.FrameOpacity / 100;
                // The frame turns by the same angle about its corner but is not flipped.
                imgPhotoFrame.RenderTransform = new RotateTransform(config.PhotoAngle);
                imgPhotoFrame.Visibility = config.FrameEnabled ? Visibility.Visible : Visibility.Hidden;
                // -1 is no camera chosen: the session then opens without a device.
                if (config.WebcamIndex >= 0 && config.WebcamIndex < WebcamCap.CapDevice.DeviceMonikers.Length)
                {
                    webcam.Device = new WebcamCap.CapDevice("");
                    webcam.Device.SetResolution(config.ResolutionWidth, config.ResolutionHeight);
                    webcam.Device.MonikerString = WebcamCap.CapDevice.DeviceMonikers[config.WebcamIndex];
                }
            }

            if (config.TimeEnabled)
            {
                Canvas.SetLeft(lblTime, config.TimeLeft);
                Canvas.SetTop(lblTime, config.TimeTop);
                lblTime.RenderTransform = new RotateTransform(config.TimeAngle);
                lblTime.Foreground = new SolidColorBrush(ToColor(config.TimeColor));
                lblTime.FontFamily = new FontFamily(config.TimeFontName);
                lblTime.FontSize = config.TimeFontSize;
                lblTime.FontWeight = config.TimeFontBold ? FontWeights.Bold : FontWeights.Normal;
                lblTime.FontStyle = config.TimeFontItalic ? FontStyles.Italic : FontStyles.Normal;
                lblTime.Visibility = Visibility.Visible;
                clock.Interval = new TimeSpan(0, 0, 0, 0, 300);
                // TimeFormat is a DateTime format string, e.g. "HH:mm:ss" shows 14:05:09; the
                // label changes only when the text changes, at most 300 ms late.
                clock.Tick += delegate { lblTime.Text = DateTime.Now.ToString(config.TimeFormat); };
                clock.Start();
            }

            writeColors = new[] { config.WriteColor1, config.WriteColor2, config.WriteColor3, config.WriteColor4, config.WriteColor5, config.WriteColor6, config.WriteColor7, config.WriteColor8 }.Select(ToColor).ToArray();
            cvInk.IsEnabled = config.WriteEnabled;
            cvInk.DefaultDrawingAttributes.Width = config.WriteWidth;
            cvInk.DefaultDrawingAttributes.Height = config.WriteHeight;
            // The stored number maps onto the WPF enum: 0 is Rectangle, 1 is Ellipse.
            cvInk.DefaultDrawingAttributes.StylusTip = (StylusTip)config.StylusTip;
            // DefaultWriteColorIndex must be 0 to 7, or the lookup throws.
            cvInk.DefaultDrawingAttributes.Color = writeColors[config.DefaultWriteColorIndex];

            // Each field border gets its own copy of the keys MainWindow's preview shares.
            for (int id = App.FieldID1; id <= App.FieldID10; id++)
            {
                TextEdit txt = Field(id);
                TextBlock tb = (TextBlock)FindName("tbHeader" + id);
                FieldLayout layout = new FieldLayout();
                layout.Select(id);
                // Read tells whether a record exists for this id. The reader is closed right
                // after, because only the loaded properties are used.
                bool found = layout.Read();
                layout.Close();
                // A missing record and a disabled field both hide header and box, and leave the
                // field's flag false.
                if (!found || !layout.FieldEnabled)
                {
                    txt.Visibility = tb.Visibility = Visibility.Collapsed;
                    continue;
                }
                fieldNotNull[id - App.FieldID1] = layout.FieldNotNull;
                txt.Width = layout.FieldWidth;
                txt.Height = layout.FieldHeight;
                Canvas.SetLeft(txt, layout.FieldLeft);
                Canvas.SetTop(txt, layout.FieldTop);
                txt.Resources["FieldBackground"] = ToColor(layout.BorderColor);
                txt.Resources["FieldBorder"] = new Thickness(layout.BorderThickness);
                txt.Resources["FieldRadius"] = new CornerRadius(layout.CornerRadius);
                txt.Opacity = 1 - layout.FieldOpacity / 100;
                txt.Foreground = new SolidColorBrush(ToColor(layout.FieldForeColor));
                txt.FontFamily = new FontFamily(layout.FieldFontName);
                txt.FontSize = layout.FieldFontSize;
                txt.FontWeight = layout.FieldFontBold ? FontWeights.Bold : FontWeights.Normal;
                txt.FontStyle = layout.FieldFontItalic ? FontStyles.Italic : FontStyles.Normal;
                Canvas.SetLeft(tb, layout.HeaderLeft);
                Canvas.SetTop(tb, layout.HeaderTop);
                tb.Foreground = new SolidColorBrush(ToColor(layout.HeaderColor));
                tb.FontFamily = new FontFamily(layout.HeaderFontName);
                tb.FontSize = layout.HeaderFontSize;
                tb.FontWeight = layout.HeaderFontBold ? FontWeights.Bold : FontWeights.Normal;
                tb.FontStyle = layout.HeaderFontItalic ? FontStyles.Italic : FontStyles.Normal;
                tb.Text = layout.HeaderText;
                // The header can hide while its field stays visible; the save message still uses
                // its text.
                tb.Visibility = layout.HeaderVisible ? Visibility.Visible : Visibility.Collapsed;
            }

            // As MainWindow.LoadButtonSettings: the first stored record of each button. The
            // animation style comes from the designer; the query button serves query input only.
            Image[] buttons = { imgCaptureButton, imgRecaptureButton, imgWriteColorButton, imgRewriteButton, imgSaveButton, imgQueryButton };
            // Array and id range must list the buttons in the same order, as the index is id -
            // App.CaptureButtonID.
            for (int id = App.CaptureButtonID; id <= App.QueryButtonID; id++)
            {
                Image img = buttons[id - App.CaptureButtonID];
                ButtonRecord button = new ButtonRecord();
                button.LoadRecord(id);
                // A button without a record or picture keeps its XAML state.
                if (button.ReadNextRecord() && button.Picture != null)
                {
                    img.Source = button.Picture;
                    // Size is taken in pixels, e.g. a 120×40 bitmap gives a 120×40 button whatever
                    // its DPI.
                    img.Width = button.Picture.PixelWidth;
                    img.Height = button.Picture.PixelHeight;
                    Canvas.SetLeft(img, button.Left);
                    Canvas.SetTop(img, button.Top);
                    img.Opacity = 1 - button.Opacity / 100;
                    // The cast throws if Owner is not a MainWindow.
                    img.Style = ((MainWindow)Owner).DoParseButtonStyle(button.GetLayer());
                    img.Visibility = button.Visible && (id != App.QueryButtonID || config.InputMode == App.INPUTMODE_QUERY) ? Visibility.Visible : Visibility.Hidden;
                }
                // Closed on every pass, found or not.
                button.CloseReader();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            clock.Stop();
            videoPlayer.Close();
            // Device stays null when no camera was chosen, so only an opened device is stopped and
            // disposed.
            if (webcam.Device != null)
            {
                webcam.Device.Stop();
                webcam.Device.Dispose();
            }
        }

        private void videoPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            videoPlayer.Position = TimeSpan.Zero;
        }

        /// <summary>
        /// The webcam is rendered as it shows on the canvas (flip, angle, mask), then cut to its box.
        /// </summary>
        private void imgCaptureButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (webcam.Device == null) return;
            // At 96 dpi, one bitmap pixel is one canvas unit, so canvas coordinates can crop it
            // directly.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)cvBack.Width, (int)cvBack.Height, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(webcam);
            // Clipping to the bitmap keeps the crop inside it, e.g. webcam at left 700, width 200,
            // canvas 800 gives width 100. Rotated parts outside the unrotated box are cut off.
            Rect box = Rect.Intersect(new Rect(Canvas.GetLeft(webcam), Canvas.GetTop(webcam), webcam.Width, webcam.Height), new Rect(0, 0, rtb.Width, rtb.Height));
            // Casting truncates, e.g. 10.7 becomes 10.
            photo = new CroppedBitmap(rtb, new Int32Rect((int)box.X, (int)box.Y, (int)box.Width, (int)box.Height));
            imgPhoto.Source = photo;
        }

        private void imgRecaptureButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Without a photo, save sends an empty PhotoFile, or stops if a photo is required.
            photo = null;
            imgPhoto.Source = null;
        }

        /// <summary>
        /// The picker shows the eight stored colours; it sets the ink colour as it closes.
        /// </summary>
        private void imgWriteColorButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmWriteColor frm = new frmWriteColor();
            frm.Owner = this;
            // The picker opens on the current ink colour.
            frm.WriteColor = cvInk.DefaultDrawingAttributes.Color;
            for (int i = 0; i < writeColors.Length; i++)
                ((Rectangle)frm.FindName("rcColor" + (i + 1))).Fill = new SolidColorBrush(writeColors[i]);
            frm.ShowDialog();
        }

        private void imgRewriteButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            cvInk.Strokes.Clear();
        }

        private void imgQueryButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Modal, with this window as owner.
            new frmQuery { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Photo and window go as JPEG at the stored qualities, the ink as ISF; a file not taken
        /// goes as an empty array. The window is captured only where the project requires it.
        /// </summary>
        private void imgSaveButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            for (int id = App.FieldID1; id <= App.FieldID10; id++)
            {
                // Text of spaces only counts as empty. The first missing field in id order stops
                // the save and gets focus.
                if (fieldNotNull[id - App.FieldID1] && Field(id).Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please fill in " + ((TextBlock)FindName("tbHeader" + id)).Text + "!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    Field(id).Focus();
                    return;
                }
            }
            if (config.PhotoFileRequired && photo == null)
            {
                MessageBox.Show("Please take a photo!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (config.InkFileRequired && cvInk.Strokes.Count == 0)
            {
                MessageBox.Show("Please sign!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            MemoryStream ink = new MemoryStream();
            // With no strokes the stream stays empty, so InkFile is zero bytes.
            if (cvInk.Strokes.Count > 0) cvInk.Strokes.Save(ink);
            // IP is the host's first IPv4 address, or "" when there is none, since "" + null gives
            // "". The window capture is taken at this moment, so it shows the entry as typed.
            ClientPresenceData data = new ClientPresenceData
            {
                GuestID = guestID,
                Detail1 = Field(1).Text, Detail2 = Field(2).Text, Detail3 = Field(3).Text, Detail4 = Field(4).Text, Detail5 = Field(5).Text,
                Detail6 = Field(6).Text, Detail7 = Field(7).Text, Detail8 = Field(8).Text, Detail9 = Field(9).Text, Detail10 = Field(10).Text,
                Barcode = barcode,
                Seat = seat,
                ClientTime = DateTime.Now,
                UserName = App.UserName,
                IP = "" + Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork),
                PhotoFile = photo == null ? new byte[0] : Jpeg(photo, config.PhotoJpegQuality),
                InkFile = ink.ToArray(),
                WindowFile = config.WindowFileRequired ? Jpeg(ScreenCapture2.CaptureWindow(new WindowInteropHelper(this).Handle, false, Colors.Black, false), config.WindowJpegQuality) : new byte[0]
            };
            // Answers 1 and 2 return before the reset, so the guest's entry stays on screen for
            // another try; any other answer goes on.
            int answer = App.ClientProxy.AddPresence(data);
            switch (answer)
            {
                case 1:
                    MessageBox.Show("This guest has already signed in!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                case 2:
                    MessageBox.Show("The trial version's limit of sign-ins has been reached!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
            }
            // Shown for every answer except 1 and 2, including codes other than 0.
            if (config.SaveSuccessfullMessage)
                MessageBox.Show("Saved successfully.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            // Passport > Print in the designer that started the session prints each saved guest.
            if (answer == 0 && ((MainWindow)Owner).bPassportPrint.IsChecked == true)
                App.DoPrintPassport(PassportDataAccess.GuidePassportID(), data.Detail1, data.Detail2, data.Detail3, data.Detail4, data.Detail5,
                    data.Detail6, data.Detail7, data.Detail8, data.Detail9, data.Detail10, data.Seat, photo == null ? null : data.PhotoFile);
            // DoSetData does not touch the strokes, so the ink is cleared separately.
            DoDeleteGuestData();
            cvInk.Strokes.Clear();
        }

        static byte[] Jpeg(BitmapSource image, int quality)
        {
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            // JpegBitmapEncoder accepts 1 to 100 and throws outside that range.
            encoder.QualityLevel = quality;
            encoder.Frames.Add(BitmapFrame.Create(image));
            MemoryStream stream = new MemoryStream();
            encoder.Save(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// The texts go to App.FieldID1 + i in order, hidden fields included. The photo is both
        /// shown and kept for save.
        /// </summary>
        public void DoSetData(int guestId, string field1, string field2, string field3, string field4, string field5, string field6, string field7, string field8, string field9, string field10, string barcode, string seat, BitmapImage photo)
        {
            guestID = guestId;
            string[] fields = { field1, field2, field3, field4, field5, field6, field7, field8, field9, field10 };
            for (int i = 0; i < fields.Length; i++)
                Field(App.FieldID1 + i).Text = fields[i];
            this.barcode = barcode;
            this.seat = seat;
            this.photo = photo;
            imgPhoto.Source = photo;
        }

        public void DoDeleteGuestData()
        {
            // Guest id 0, empty texts and a null photo clear everything but the ink.
            DoSetData(0, "", "", "", "", "", "", "", "", "", "", "", "", null);
        }
    }

    /// <summary>
    /// The service's calls back to this client; App.ClientContext is built over it before sign-in.
    /// </summary>
    public class SigninCallback : ISigninServiceCallback
    {
        public void OnServiceStop()
        {
            // Set first, so App.ClientProxy is null while the message box is open and afterwards.
            App.ClientProxy = null;
            MessageBox.Show("The server has stopped. The sign-in session ends.", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            // ToList copies the window list first, because closing a window changes
            // Application.Current.Windows during the loop.
            foreach (frmSignin frm in Application.Current.Windows.OfType<frmSignin>().ToList())
                frm.Close();
        }
    }
}
