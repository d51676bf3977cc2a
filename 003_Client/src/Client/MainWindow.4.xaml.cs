/*
 * Saves the window's editor state and checks for pending work before it is dropped. CheckChanges
 * prompts the user only while the isCapturing flag is set. If a save it starts leaves that flag
 * set, it returns Cancel so the caller can stop. The save routines read the current values of the
 * window's check boxes, spin editors, combo boxes and color properties. They convert those values
 * to integers, doubles or color strings and hand them to VersionRecord, AppSettings, ButtonRecord
 * and FieldLayout objects, whose own save calls store them. Buttons and fields are stored by first
 * clearing the existing records and then saving one new record per button or field, in a fixed
 * order.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ServiceModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Docking;
using VersionStore;
using ButtonStorage;

namespace Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns No at once when isCapturing is clear, so a caller can treat No as "nothing to
        /// keep" and go on. While the flag is set, the user's choice decides: Yes runs the project
        /// save, No clears the flag, and Cancel leaves everything unchanged. A caller should go on
        /// only for Yes or No and stop for Cancel.
        /// </summary>
        MessageBoxResult CheckChanges()
        {
            // Default result for the case where nothing is pending; it is returned unchanged when
            // isCapturing is false.
            MessageBoxResult ret = MessageBoxResult.No;
            if (isCapturing)
            {
                // The dialog's answer becomes the return value unless the save step below turns a
                // Yes into Cancel.
                ret = MessageBox.Show(Properties.Resources.SaveProjectQuestion, App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (ret == MessageBoxResult.Yes)
                {
                    // Runs the same handler as the save command. Its outcome is judged only by
                    // reading isCapturing afterwards, not by any value it returns.
                    OnSaveProjectClick(null, null);
                    if (isCapturing)
                    {
                        // A save that leaves isCapturing set is treated as not completed. Cancel
                        // is returned so the caller does not go on as if the work were stored.
                        ret = MessageBoxResult.Cancel;
                    }
                }
                if (ret == MessageBoxResult.No)
                {
                    // Choosing No drops the pending state, so a second call right after this one
                    // returns No without showing the dialog again.
                    isCapturing = false;
                }
            }
            // Possible results: No (nothing pending, or the user declined), Yes (the save ran and
            // the flag ended up clear), or Cancel (the user cancelled, or the save left the flag
            // set).
            return ret;
        }

        #region Setting

        /// <summary>
        /// Creates one version record whose Version holds the localized "undefined" resource text.
        /// OpenRecordReader is called before any property is set, NewRecord is set to true, and
        /// Save is called only after Version has been assigned.
        /// </summary>
        void CreateVersionRecord()
        {
            VersionRecord e = new VersionRecord();

            e.OpenRecordReader();
            e.NewRecord = true;
            e.Version = Properties.Resources.VersionUndefined;

            e.Save();
        }

        /// <summary>
        /// Copies every setting control into one AppSettings object and saves it with a single Save
        /// call at the end. Any read, cast or parse that throws above that call stops the method
        /// before Save runs. Every check box read here must hold true or false, and every font-size
        /// text must parse as a number.
        /// </summary>
        void SaveAppSettings()
        {
            AppSettings settingData = new AppSettings();

            // NewRecord follows App.ProjectFile: a path of length 0 gives true and any other path
            // gives false. App.ProjectFile must not be null, because reading Length on null throws
            // NullReferenceException.
            if (App.ProjectFile.Length == 0)
            {
                settingData.NewRecord = true;
            }
            else
            {
                settingData.NewRecord = false;
            }
            // Password and SaveFolder, like the rotation, theme and seat-guide settings further
            // down, are written as fixed values rather than read from controls, so each save
            // overwrites whatever they held before.
            settingData.Password = "";
            settingData.SaveFolder = "";
            settingData.BackPicture = captureIcon;
            // For an ordinary sRGB color, Color.ToString() yields a "#AARRGGBB" hex string; for
            // example, opaque white becomes "#FFFFFFFF". The same conversion is used for every
            // color stored in this method.
            settingData.BackColor = BackColor.Color.ToString();
            // IsChecked is a nullable bool, and .Value throws InvalidOperationException when a
            // check box is in its indeterminate (null) state. This applies to every
            // IsChecked.Value read below.
            settingData.FullScreen = chkFullScreen.IsChecked.Value;
            // The explicit casts to Int32 drop any fractional part of a spin editor value (12.7
            // becomes 12, -3.5 becomes -3). The Double casts used for angles and opacities keep
            // the fraction.
            settingData.WindowLeft = (Int32)sptWindowLeft.Value;
            settingData.WindowTop = (Int32)sptWindowTop.Value;
            settingData.WindowWidth = (Int32)sptWindowWidth.Value;
            settingData.WindowHeight = (Int32)sptWindowHeight.Value;
            settingData.WebcamEnabled = chkWebcamEnabled.IsChecked.Value;
            // SelectedIndex is stored as it is, so a negative index is saved when no camera entry
            // is selected.
            settingData.WebcamIndex = cmbCamera.SelectedIndex;
            // Width and height stay 0 when no resolution is selected, so the record then carries 0
            // by 0 together with a negative ResolutionIndex.
            Int32 resolutionWidth = 0;
            Int32 resolutionHeight = 0;
            if (cmbResolution.SelectedIndex >= 0)
            {
                // The edit value text must have the form width x height. For example, "1280x720"
                // splits on 'x' into "1280" and "720". Text without an 'x' yields a one-element
                // array, so reading items[1] throws IndexOutOfRangeException, and a non-numeric
                // part makes Int32.Parse throw FormatException.
                String[] items = cmbResolution.EditValue.ToString().Split('x');
                resolutionWidth = Int32.Parse(items[0]);
                resolutionHeight = Int32.Parse(items[1]);
            }
            settingData.ResolutionWidth = resolutionWidth;
            settingData.ResolutionHeight = resolutionHeight;
            settingData.ResolutionIndex = cmbResolution.SelectedIndex;
            settingData.PhotoLeft = (Int32)sptWebcamLeft.Value;
            settingData.PhotoTop = (Int32)sptWebcamTop.Value;
            settingData.PhotoWidth = (Int32)sptWebcamWidth.Value;
            settingData.PhotoHeight = (Int32)sptWebcamHeight.Value;
            settingData.PhotoAngle = (Double)sptWebcamAngle.Value;
            settingData.PhotoOpacity = (Double)sptWebcamOpacity.Value;
            settingData.PhotoRotationEnabled = false;
            settingData.PhotoRotationMaxAngle = 0;
            settingData.PhotoMaskEnabled = chkPhotoMaskEnabled.IsChecked.Value;
            settingData.PhotoMaskPicture = writeColorIcon;
            settingData.FrameEnabled = chkFrameEnabled.IsChecked.Value;
            settingData.FramePicture = recaptureIcon;
            settingData.FrameOpacity = (Double)sptFrameOpacity.Value;
            settingData.TimeEnabled = chkTimeEnabled.IsChecked.Value;
            // Time format and font name are taken from the boxes' displayed Text rather than their
            // selected index, so whatever each box currently shows is stored.
            settingData.TimeFormat = cmbTimeFormat.Text;
            settingData.TimeColor = TimeColor.Color.ToString();
            settingData.TimeFontName = cmbTimeFontName.Text;
            // Double.Parse uses the current culture. Under a culture whose decimal separator is a
            // comma, "10.5" reads the dot as a group separator and gives 105. Empty text throws
            // FormatException.
            settingData.TimeFontSize = Double.Parse(cmbTimeFontSize.Text);
            settingData.TimeFontBold = chkTimeFontBold.IsChecked.Value;
            settingData.TimeFontItalic = chkTimeFontItalic.IsChecked.Value;
            settingData.TimeLeft = (Int32)sptTimeLeft.Value;
            settingData.TimeTop = (Int32)sptTimeTop.Value;
            settingData.TimeAngle = (Double)sptTimeAngle.Value;
            settingData.SelectThemeEnabled = false;
            settingData.ThemeFile = "";
            settingData.VideoEnabled = chkVideoEnabled.IsChecked.Value;
            // videoFile is taken from the window's field as it is, whether or not VideoEnabled is
            // checked.
            settingData.VideoFile = videoFile;
            settingData.VideoLeft = (Int32)sptVideoLeft.Value;
            settingData.VideoTop = (Int32)sptVideoTop.Value;
            settingData.VideoWidth = (Int32)sptVideoWidth.Value;
            settingData.VideoHeight = (Int32)sptVideoHeight.Value;
            settingData.VideoAngle = (Double)sptVideoAngle.Value;
            settingData.VideoOpacity = (Double)sptVideoOpacity.Value;
            settingData.VideoMaskEnabled = chkVideoMaskEnabled.IsChecked.Value;
            settingData.VideoMaskPicture = rewriteIcon;
            settingData.WriteEnabled = chkWriteEnabled.IsChecked.Value;
            settingData.WriteWidth = (Int32)sptWriteWidth.Value;
            settingData.WriteHeight = (Int32)sptWriteHeight.Value;
            // The stylus tip is stored as the combo's index, not as a tip value, so the order of
            // the items in that list sets the meaning of the stored number.
            settingData.StylusTip = cmbStylusTip.SelectedIndex;
            settingData.WriteColor1 = WriteColor1.Color.ToString();
            settingData.WriteColor2 = WriteColor2.Color.ToString();
            settingData.WriteColor3 = WriteColor3.Color.ToString();
            settingData.WriteColor4 = WriteColor4.Color.ToString();
            settingData.WriteColor5 = WriteColor5.Color.ToString();
            settingData.WriteColor6 = WriteColor6.Color.ToString();
            settingData.WriteColor7 = WriteColor7.Color.ToString();
            settingData.WriteColor8 = WriteColor8.Color.ToString();
            // The default write color is stored as an index into the eight colors above. A
            // negative index is saved when nothing is selected.
            settingData.DefaultWriteColorIndex = cmbDefaultWriteColorIndex.SelectedIndex;
            settingData.SeatGuideEnabled = false;
            // JPEG qualities pass through the same Int32 truncation as the positions.
            settingData.PhotoJpegQuality = (Int32)sptJpegQualityPhoto.Value;
            settingData.WindowJpegQuality = (Int32)sptJpegQualityWindow.Value;
            settingData.PhotoFileRequired = chkPhotoFileRequired.IsChecked.Value;
            settingData.WindowFileRequired = chkWindowFileRequired.IsChecked.Value;
            settingData.InkFileRequired = chkInkFileRequired.IsChecked.Value;
            // InputMode is 0 when optQueryInput is checked and 1 in every other case, including
            // when another option is chosen.
            settingData.InputMode = optQueryInput.IsChecked.Value ? 0 : 1;
            settingData.SaveSuccessfullMessage = chkSaveSuccessfullMessage.IsChecked.Value;
            settingData.PassportPhotoEnabled = chkPassportPhotoEnabled.IsChecked.Value;
            settingData.Save();

            settingData = null;
        }

        /// <summary>
        /// The photo and window dimensions are columns of the settings record, so SaveAppSettings
        /// has stored them already.
        /// </summary>
        void DoSaveUserPhotoDimension()
        {
        }

        /// <summary>
        /// Stores the user settings when the window closes.
        /// </summary>
        void saveMRUConfig()
        {
            // Writes the current Properties.Settings values to the user's settings store. The
            // records saved by the other methods in this class are not written by this call.
            Properties.Settings.Default.Save();
        }

        #endregion

        #region Button

        /// <summary>
        /// Replaces the stored button layout: all button records are deleted, then six new records
        /// are built and saved one at a time. Each record takes its ButtonID from an App constant,
        /// and its visibility, position, opacity and animation layer from the matching controls.
        /// The saves run in the order capture, recapture, write color, rewrite, save, query.
        /// </summary>
        void SaveButtonSettings()
        {
            // This instance is used only to run the delete; each button below gets its own
            // ButtonRecord.
            ButtonRecord e = new ButtonRecord();
            // The existing button records are cleared before the new ones are written.
            e.DeleteAllRecords();

            // Every button record follows the same steps: NewRecord set to true, ButtonID
            // assigned, then the control values, the layer, and finally SaveToDatabase.
            ButtonRecord captureButtonData = new ButtonRecord();
            captureButtonData.NewRecord = true;
            captureButtonData.ButtonID = App.CaptureButtonID;
            captureButtonData.Picture = saveIcon;
            captureButtonData.Visible = chkCaptureButton.IsChecked.Value;
            // Left and Top are truncated to whole numbers by the Int32 cast, while Opacity keeps
            // its fraction.
            captureButtonData.Left = (Int32)sptCaptureButtonLeft.Value;
            captureButtonData.Top = (Int32)sptCaptureButtonTop.Value;
            captureButtonData.Opacity = (Double)sptCaptureButtonOpacity.Value;
            // SetLayer receives the animation combo's SelectedIndex without conversion, so a
            // negative index reaches it when no animation entry is selected.
            captureButtonData.SetLayer(cmbAnimationCaptureButton.SelectedIndex);
            // Each record is saved before the next one is built. If an exception is thrown while
            // building a later button, the method stops with only the earlier buttons passed to
            // SaveToDatabase.
            captureButtonData.SaveToDatabase();

            // Recapture button: same steps as the capture button, reading the controls whose names
            // contain Recapture.
            ButtonRecord recaptureButtonData = new ButtonRecord();
            recaptureButtonData.NewRecord = true;
            recaptureButtonData.ButtonID = App.RecaptureButtonID;
            recaptureButtonData.Picture = queryIcon;
            recaptureButtonData.Visible = chkRecaptureButton.IsChecked.Value;
            recaptureButtonData.Left = (Int32)sptRecaptureButtonLeft.Value;
            recaptureButtonData.Top = (Int32)sptRecaptureButtonTop.Value;
            recaptureButtonData.Opacity = (Double)sptRecaptureButtonOpacity.Value;
            recaptureButtonData.SetLayer(cmbAnimationRecaptureButton.SelectedIndex);
            recaptureButtonData.SaveToDatabase();

            // Write color button: same steps, with ButtonID from App.WriteColorButtonID and the
            // WriteColor controls.
            ButtonRecord writeColorButtonData = new ButtonRecord();
            writeColorButtonData.NewRecord = true;
            writeColorButtonData.ButtonID = App.WriteColorButtonID;
            writeColorButtonData.Picture = backIcon;
            writeColorButtonData.Visible = chkWriteColorButton.IsChecked.Value;
            writeColorButtonData.Left = (Int32)sptWriteColorButtonLeft.Value;
            writeColorButtonData.Top = (Int32)sptWriteColorButtonTop.Value;
            writeColorButtonData.Opacity = (Double)sptWriteColorButtonOpacity.Value;
            writeColorButtonData.SetLayer(cmbAnimationWriteColorButton.SelectedIndex);
            writeColorButtonData.SaveToDatabase();

            // Rewrite button: same steps, with ButtonID from App.RewriteButtonID and the Rewrite
            // controls.
            ButtonRecord rewriteButtonData = new ButtonRecord();
            rewriteButtonData.NewRecord = true;
            rewriteButtonData.ButtonID = App.RewriteButtonID;
            rewriteButtonData.Picture = frameIcon;
            rewriteButtonData.Visible = chkRewriteButton.IsChecked.Value;
            rewriteButtonData.Left = (Int32)sptRewriteButtonLeft.Value;
            rewriteButtonData.Top = (Int32)sptRewriteButtonTop.Value;
            rewriteButtonData.Opacity = (Double)sptRewriteButtonOpacity.Value;
            rewriteButtonData.SetLayer(cmbAnimationRewriteButton.SelectedIndex);
            rewriteButtonData.SaveToDatabase();

            // Save button: same steps, with ButtonID from App.SaveButtonID and the Save controls.
            ButtonRecord saveButtonData = new ButtonRecord();
            saveButtonData.NewRecord = true;
            saveButtonData.ButtonID = App.SaveButtonID;
            saveButtonData.Picture = maskIcon;
            saveButtonData.Visible = chkSaveButton.IsChecked.Value;
            saveButtonData.Left = (Int32)sptSaveButtonLeft.Value;
            saveButtonData.Top = (Int32)sptSaveButtonTop.Value;
            saveButtonData.Opacity = (Double)sptSaveButtonOpacity.Value;
            saveButtonData.SetLayer(cmbAnimationSaveButton.SelectedIndex);
            saveButtonData.SaveToDatabase();

            // Query button, the sixth and last: its SaveToDatabase call ends the method, so a
            // complete run saves exactly six button records.
            ButtonRecord queryButtonData = new ButtonRecord();
            queryButtonData.NewRecord = true;
            queryButtonData.ButtonID = App.QueryButtonID;
            queryButtonData.Picture = queryButtonPicture;
            queryButtonData.Visible = chkQueryButton.IsChecked.Value;
            queryButtonData.Left = (Int32)sptQueryButtonLeft.Value;
            queryButtonData.Top = (Int32)sptQueryButtonTop.Value;
            queryButtonData.Opacity = (Double)sptQueryButtonOpacity.Value;
            queryButtonData.SetLayer(cmbAnimationQueryButton.SelectedIndex);
            queryButtonData.SaveToDatabase();
        }

        #endregion

        #region Field

        /// <summary>
        /// Replaces the stored field layout in the same way as the buttons. ClearRecords runs
        /// first, then ten FieldLayout records are built and saved in order from 1 to 10. Field N
        /// reads the controls whose names end in N and takes its FieldID from App.FieldIDN. Each
        /// record holds placement, size, border, opacity, font and header settings. Four
        /// Double.Parse calls per field mean any empty or non-numeric font-size text ends the
        /// method at that field.
        /// </summary>
        void FieldSave()
        {
            // This instance is used only for ClearRecords; each field below gets its own
            // FieldLayout.
            FieldLayout e = new FieldLayout();
            e.ClearRecords();

            FieldLayout fieldData1 = new FieldLayout();
            fieldData1.NewRecord = true;
            fieldData1.FieldID = App.FieldID1;
            // FieldEnabled and FieldNotNull come from two separate check boxes and are not checked
            // against each other, so a field can be stored as required while it is disabled.
            fieldData1.FieldEnabled = chkField1.IsChecked.Value;
            fieldData1.FieldNotNull = chkFieldNotNull1.IsChecked.Value;
            // Position and size are truncated to whole numbers by the Int32 casts; for example, a
            // width of 150.9 is stored as 150.
            fieldData1.FieldLeft = (Int32)sptFieldLeft1.Value;
            fieldData1.FieldTop = (Int32)sptFieldTop1.Value;
            fieldData1.FieldWidth = (Int32)sptFieldWidth1.Value;
            fieldData1.FieldHeight = (Int32)sptFieldHeight1.Value;
            // Border and foreground colors are stored as "#AARRGGBB" strings, the same format the
            // settings and header colors use.
            fieldData1.BorderColor = FieldBorderColor1.Color.ToString();
            // Border thickness and corner radius are also truncated to integers, while opacity
            // keeps its fraction.
            fieldData1.BorderThickness = (Int32)sptFieldBorderThickness1.Value;
            fieldData1.CornerRadius = (Int32)sptFieldCornerRadius1.Value;
            fieldData1.FieldOpacity = (Double)sptFieldOpacity1.Value;
            // FieldBackColor is written as an empty string for each of the ten fields and is never
            // read from a control.
            fieldData1.FieldBackColor = "";
            fieldData1.FieldForeColor = FieldForeColor1.Color.ToString();
            fieldData1.FieldFontName = cmbFieldFontName1.Text;
            // Font sizes parse with the current culture, as in SaveAppSettings, so the same text
            // can give different numbers under different cultures.
            fieldData1.FieldFontSize = Double.Parse(cmbFieldFontSize1.Text);
            fieldData1.FieldFontBold = chkFieldFontBold1.IsChecked.Value;
            fieldData1.FieldFontItalic = chkFieldFontItalic1.IsChecked.Value;
            fieldData1.HeaderVisible = chkHeader1.IsChecked.Value;
            // HeaderText is stored as typed, including empty text, whatever the state of
            // HeaderVisible.
            fieldData1.HeaderText = txtHeader1.Text;
            fieldData1.HeaderLeft = (Int32)sptHeaderLeft1.Value;
            fieldData1.HeaderTop = (Int32)sptHeaderTop1.Value;
            fieldData1.HeaderColor = HeaderColor1.Color.ToString();
            fieldData1.HeaderFontName = cmbHeaderFontName1.Text;
            fieldData1.HeaderFontSize = Double.Parse(cmbHeaderFontSize1.Text);
            fieldData1.HeaderFontBold = chkHeaderFontBold1.IsChecked.Value;
            fieldData1.HeaderFontItalic = chkHeaderFontItalic1.IsChecked.Value;
            // Field 1 is saved before field 2 is built. A parse failure in a later field leaves
            // the method after the earlier fields have already been passed to SaveToDatabase.
            fieldData1.SaveToDatabase();

            // Field 2: same mapping as field 1, with controls ending in 2 and App.FieldID2.
            FieldLayout fieldData2 = new FieldLayout();
            fieldData2.NewRecord = true;
            fieldData2.FieldID = App.FieldID2;
            fieldData2.FieldEnabled = chkField2.IsChecked.Value;
            fieldData2.FieldNotNull = chkFieldNotNull2.IsChecked.Value;
            fieldData2.FieldLeft = (Int32)sptFieldLeft2.Value;
            fieldData2.FieldTop = (Int32)sptFieldTop2.Value;
            fieldData2.FieldWidth = (Int32)sptFieldWidth2.Value;
            fieldData2.FieldHeight = (Int32)sptFieldHeight2.Value;
            fieldData2.BorderColor = FieldBorderColor2.Color.ToString();
            fieldData2.BorderThickness = (Int32)sptFieldBorderThickness2.Value;
            fieldData2.CornerRadius = (Int32)sptFieldCornerRadius2.Value;
            fieldData2.FieldOpacity = (Double)sptFieldOpacity2.Value;
            fieldData2.FieldBackColor = "";
            fieldData2.FieldForeColor = FieldForeColor2.Color.ToString();
            fieldData2.FieldFontName = cmbFieldFontName2.Text;
            fieldData2.FieldFontSize = Double.Parse(cmbFieldFontSize2.Text);
            fieldData2.FieldFontBold = chkFieldFontBold2.IsChecked.Value;
            fieldData2.FieldFontItalic = chkFieldFontItalic2.IsChecked.Value;
            fieldData2.HeaderVisible = chkHeader2.IsChecked.Value;
            fieldData2.HeaderText = txtHeader2.Text;
            fieldData2.HeaderLeft = (Int32)sptHeaderLeft2.Value;
            fieldData2.HeaderTop = (Int32)sptHeaderTop2.Value;
            fieldData2.HeaderColor = HeaderColor2.Color.ToString();
            fieldData2.HeaderFontName = cmbHeaderFontName2.Text;
            fieldData2.HeaderFontSize = Double.Parse(cmbHeaderFontSize2.Text);
            fieldData2.HeaderFontBold = chkHeaderFontBold2.IsChecked.Value;
            fieldData2.HeaderFontItalic = chkHeaderFontItalic2.IsChecked.Value;
            fieldData2.SaveToDatabase();

            // Field 3: same mapping, with controls ending in 3. A bad font size here stops the
            // method after fields 1 and 2 have been saved.
            FieldLayout fieldData3 = new FieldLayout();
            fieldData3.NewRecord = true;
            fieldData3.FieldID = App.FieldID3;
            fieldData3.FieldEnabled = chkField3.IsChecked.Value;
            fieldData3.FieldNotNull = chkFieldNotNull3.IsChecked.Value;
            fieldData3.FieldLeft = (Int32)sptFieldLeft3.Value;
            fieldData3.FieldTop = (Int32)sptFieldTop3.Value;
            fieldData3.FieldWidth = (Int32)sptFieldWidth3.Value;
            fieldData3.FieldHeight = (Int32)sptFieldHeight3.Value;
            fieldData3.BorderColor = FieldBorderColor3.Color.ToString();
            fieldData3.BorderThickness = (Int32)sptFieldBorderThickness3.Value;
            fieldData3.CornerRadius = (Int32)sptFieldCornerRadius3.Value;
            fieldData3.FieldOpacity = (Double)sptFieldOpacity3.Value;
            fieldData3.FieldBackColor = "";
            fieldData3.FieldForeColor = FieldForeColor3.Color.ToString();
            fieldData3.FieldFontName = cmbFieldFontName3.Text;
            fieldData3.FieldFontSize = Double.Parse(cmbFieldFontSize3.Text);
            fieldData3.FieldFontBold = chkFieldFontBold3.IsChecked.Value;
            fieldData3.FieldFontItalic = chkFieldFontItalic3.IsChecked.Value;
            fieldData3.HeaderVisible = chkHeader3.IsChecked.Value;
            fieldData3.HeaderText = txtHeader3.Text;
            fieldData3.HeaderLeft = (Int32)sptHeaderLeft3.Value;
            fieldData3.HeaderTop = (Int32)sptHeaderTop3.Value;
            fieldData3.HeaderColor = HeaderColor3.Color.ToString();
            fieldData3.HeaderFontName = cmbHeaderFontName3.Text;
            fieldData3.HeaderFontSize = Double.Parse(cmbHeaderFontSize3.Text);
            fieldData3.HeaderFontBold = chkHeaderFontBold3.IsChecked.Value;
            fieldData3.HeaderFontItalic = chkHeaderFontItalic3.IsChecked.Value;
            fieldData3.SaveToDatabase();

            // Field 4: same mapping, with controls ending in 4 and App.FieldID4.
            FieldLayout fieldData4 = new FieldLayout();
            fieldData4.NewRecord = true;
            fieldData4.FieldID = App.FieldID4;
            fieldData4.FieldEnabled = chkField4.IsChecked.Value;
            fieldData4.FieldNotNull = chkFieldNotNull4.IsChecked.Value;
            fieldData4.FieldLeft = (Int32)sptFieldLeft4.Value;
            fieldData4.FieldTop = (Int32)sptFieldTop4.Value;
            fieldData4.FieldWidth = (Int32)sptFieldWidth4.Value;
            fieldData4.FieldHeight = (Int32)sptFieldHeight4.Value;
            fieldData4.BorderColor = FieldBorderColor4.Color.ToString();
            fieldData4.BorderThickness = (Int32)sptFieldBorderThickness4.Value;
            fieldData4.CornerRadius = (Int32)sptFieldCornerRadius4.Value;
            fieldData4.FieldOpacity = (Double)sptFieldOpacity4.Value;
            fieldData4.FieldBackColor = "";
            fieldData4.FieldForeColor = FieldForeColor4.Color.ToString();
            fieldData4.FieldFontName = cmbFieldFontName4.Text;
            fieldData4.FieldFontSize = Double.Parse(cmbFieldFontSize4.Text);
            fieldData4.FieldFontBold = chkFieldFontBold4.IsChecked.Value;
            fieldData4.FieldFontItalic = chkFieldFontItalic4.IsChecked.Value;
            fieldData4.HeaderVisible = chkHeader4.IsChecked.Value;
            fieldData4.HeaderText = txtHeader4.Text;
            fieldData4.HeaderLeft = (Int32)sptHeaderLeft4.Value;
            fieldData4.HeaderTop = (Int32)sptHeaderTop4.Value;
            fieldData4.HeaderColor = HeaderColor4.Color.ToString();
            fieldData4.HeaderFontName = cmbHeaderFontName4.Text;
            fieldData4.HeaderFontSize = Double.Parse(cmbHeaderFontSize4.Text);
            fieldData4.HeaderFontBold = chkHeaderFontBold4.IsChecked.Value;
            fieldData4.HeaderFontItalic = chkHeaderFontItalic4.IsChecked.Value;
            fieldData4.SaveToDatabase();

            FieldLayout fieldData5 = new FieldLayout();
            fieldData5.NewRecord = true;
            fieldData5.FieldID = App.FieldID5;
            fieldData5.FieldEnabled = chkField5.IsChecked.Value;
            fieldData5.FieldNotNull = chkFieldNotNull5.IsChecked.Value;
            fieldData5.FieldLeft = (Int32)sptFieldLeft5.Value;
            fieldData5.FieldTop = (Int32)sptFieldTop5.Value;
            fieldData5.FieldWidth = (Int32)sptFieldWidth5.Value;
            fieldData5.FieldHeight = (Int32)sptFieldHeight5.Value;
            fieldData5.BorderColor = FieldBorderColor5.Color.ToString();
            fieldData5.BorderThickness = (Int32)sptFieldBorderThickness5.Value;
            fieldData5.CornerRadius = (Int32)sptFieldCornerRadius5.Value;
            fieldData5.FieldOpacity = (Double)sptFieldOpacity5.Value;
            fieldData5.FieldBackColor = "";
            fieldData5.FieldForeColor = FieldForeColor5.Color.ToString();
            fieldData5.FieldFontName = cmbFieldFontName5.Text;
            fieldData5.FieldFontSize = Double.Parse(cmbFieldFontSize5.Text);
            fieldData5.FieldFontBold = chkFieldFontBold5.IsChecked.Value;
            fieldData5.FieldFontItalic = chkFieldFontItalic5.IsChecked.Value;
            fieldData5.HeaderVisible = chkHeader5.IsChecked.Value;
            fieldData5.HeaderText = txtHeader5.Text;
            fieldData5.HeaderLeft = (Int32)sptHeaderLeft5.Value;
            fieldData5.HeaderTop = (Int32)sptHeaderTop5.Value;
            fieldData5.HeaderColor = HeaderColor5.Color.ToString();
            fieldData5.HeaderFontName = cmbHeaderFontName5.Text;
            fieldData5.HeaderFontSize = Double.Parse(cmbHeaderFontSize5.Text);
            fieldData5.HeaderFontBold = chkHeaderFontBold5.IsChecked.Value;
            fieldData5.HeaderFontItalic = chkHeaderFontItalic5.IsChecked.Value;
            fieldData5.SaveToDatabase();

            // Field 6: same mapping, with controls ending in 6 and App.FieldID6.
            FieldLayout fieldData6 = new FieldLayout();
            fieldData6.NewRecord = true;
            fieldData6.FieldID = App.FieldID6;
            fieldData6.FieldEnabled = chkField6.IsChecked.Value;
            fieldData6.FieldNotNull = chkFieldNotNull6.IsChecked.Value;
            fieldData6.FieldLeft = (Int32)sptFieldLeft6.Value;
            fieldData6.FieldTop = (Int32)sptFieldTop6.Value;
            fieldData6.FieldWidth = (Int32)sptFieldWidth6.Value;
            fieldData6.FieldHeight = (Int32)sptFieldHeight6.Value;
            fieldData6.BorderColor = FieldBorderColor6.Color.ToString();
            fieldData6.BorderThickness = (Int32)sptFieldBorderThickness6.Value;
            fieldData6.CornerRadius = (Int32)sptFieldCornerRadius6.Value;
            fieldData6.FieldOpacity = (Double)sptFieldOpacity6.Value;
            fieldData6.FieldBackColor = "";
            fieldData6.FieldForeColor = FieldForeColor6.Color.ToString();
            fieldData6.FieldFontName = cmbFieldFontName6.Text;
            fieldData6.FieldFontSize = Double.Parse(cmbFieldFontSize6.Text);
            fieldData6.FieldFontBold = chkFieldFontBold6.IsChecked.Value;
            fieldData6.FieldFontItalic = chkFieldFontItalic6.IsChecked.Value;
            fieldData6.HeaderVisible = chkHeader6.IsChecked.Value;
            fieldData6.HeaderText = txtHeader6.Text;
            fieldData6.HeaderLeft = (Int32)sptHeaderLeft6.Value;
            fieldData6.HeaderTop = (Int32)sptHeaderTop6.Value;
            fieldData6.HeaderColor = HeaderColor6.Color.ToString();
            fieldData6.HeaderFontName = cmbHeaderFontName6.Text;
            fieldData6.HeaderFontSize = Double.Parse(cmbHeaderFontSize6.Text);
            fieldData6.HeaderFontBold = chkHeaderFontBold6.IsChecked.Value;
            fieldData6.HeaderFontItalic = chkHeaderFontItalic6.IsChecked.Value;
            fieldData6.SaveToDatabase();

            // Field 7: same mapping, with controls ending in 7 and App.FieldID7.
            FieldLayout fieldData7 = new FieldLayout();
            fieldData7.NewRecord = true;
            fieldData7.FieldID = App.FieldID7;
            fieldData7.FieldEnabled = chkField7.IsChecked.Value;
            fieldData7.FieldNotNull = chkFieldNotNull7.IsChecked.Value;
            fieldData7.FieldLeft = (Int32)sptFieldLeft7.Value;
            fieldData7.FieldTop = (Int32)sptFieldTop7.Value;
            fieldData7.FieldWidth = (Int32)sptFieldWidth7.Value;
            fieldData7.FieldHeight = (Int32)sptFieldHeight7.Value;
            fieldData7.BorderColor = FieldBorderColor7.Color.ToString();
            fieldData7.BorderThickness = (Int32)sptFieldBorderThickness7.Value;
            fieldData7.CornerRadius = (Int32)sptFieldCornerRadius7.Value;
            fieldData7.FieldOpacity = (Double)sptFieldOpacity7.Value;
            fieldData7.FieldBackColor = "";
            fieldData7.FieldForeColor = FieldForeColor7.Color.ToString();
            fieldData7.FieldFontName = cmbFieldFontName7.Text;
            fieldData7.FieldFontSize = Double.Parse(cmbFieldFontSize7.Text);
            fieldData7.FieldFontBold = chkFieldFontBold7.IsChecked.Value;
            fieldData7.FieldFontItalic = chkFieldFontItalic7.IsChecked.Value;
            fieldData7.HeaderVisible = chkHeader7.IsChecked.Value;
            fieldData7.HeaderText = txtHeader7.Text;
            fieldData7.HeaderLeft = (Int32)sptHeaderLeft7.Value;
            fieldData7.HeaderTop = (Int32)sptHeaderTop7.Value;
            fieldData7.HeaderColor = HeaderColor7.Color.ToString();
            fieldData7.HeaderFontName = cmbHeaderFontName7.Text;
            fieldData7.HeaderFontSize = Double.Parse(cmbHeaderFontSize7.Text);
            fieldData7.HeaderFontBold = chkHeaderFontBold7.IsChecked.Value;
            fieldData7.HeaderFontItalic = chkHeaderFontItalic7.IsChecked.Value;
            fieldData7.SaveToDatabase();

            // Field 8: same mapping, with controls ending in 8 and App.FieldID8.
            FieldLayout fieldData8 = new FieldLayout();
            fieldData8.NewRecord = true;
            fieldData8.FieldID = App.FieldID8;
            fieldData8.FieldEnabled = chkField8.IsChecked.Value;
            fieldData8.FieldNotNull = chkFieldNotNull8.IsChecked.Value;
            fieldData8.FieldLeft = (Int32)sptFieldLeft8.Value;
            fieldData8.FieldTop = (Int32)sptFieldTop8.Value;
            fieldData8.FieldWidth = (Int32)sptFieldWidth8.Value;
            fieldData8.FieldHeight = (Int32)sptFieldHeight8.Value;
            fieldData8.BorderColor = FieldBorderColor8.Color.ToString();
            fieldData8.BorderThickness = (Int32)sptFieldBorderThickness8.Value;
            fieldData8.CornerRadius = (Int32)sptFieldCornerRadius8.Value;
            fieldData8.FieldOpacity = (Double)sptFieldOpacity8.Value;
            fieldData8.FieldBackColor = "";
            fieldData8.FieldForeColor = FieldForeColor8.Color.ToString();
            fieldData8.FieldFontName = cmbFieldFontName8.Text;
            fieldData8.FieldFontSize = Double.Parse(cmbFieldFontSize8.Text);
            fieldData8.FieldFontBold = chkFieldFontBold8.IsChecked.Value;
            fieldData8.FieldFontItalic = chkFieldFontItalic8.IsChecked.Value;
            fieldData8.HeaderVisible = chkHeader8.IsChecked.Value;
            fieldData8.HeaderText = txtHeader8.Text;
            fieldData8.HeaderLeft = (Int32)sptHeaderLeft8.Value;
            fieldData8.HeaderTop = (Int32)sptHeaderTop8.Value;
            fieldData8.HeaderColor = HeaderColor8.Color.ToString();
            fieldData8.HeaderFontName = cmbHeaderFontName8.Text;
            fieldData8.HeaderFontSize = Double.Parse(cmbHeaderFontSize8.Text);
            fieldData8.HeaderFontBold = chkHeaderFontBold8.IsChecked.Value;
            fieldData8.HeaderFontItalic = chkHeaderFontItalic8.IsChecked.Value;
            fieldData8.SaveToDatabase();

            // Field 9: same mapping, with controls ending in 9 and App.FieldID9.
            FieldLayout fieldData9 = new FieldLayout();
            fieldData9.NewRecord = true;
            fieldData9.FieldID = App.FieldID9;
            fieldData9.FieldEnabled = chkField9.IsChecked.Value;
            fieldData9.FieldNotNull = chkFieldNotNull9.IsChecked.Value;
            fieldData9.FieldLeft = (Int32)sptFieldLeft9.Value;
            fieldData9.FieldTop = (Int32)sptFieldTop9.Value;
            fieldData9.FieldWidth = (Int32)sptFieldWidth9.Value;
            fieldData9.FieldHeight = (Int32)sptFieldHeight9.Value;
            fieldData9.BorderColor = FieldBorderColor9.Color.ToString();
            fieldData9.BorderThickness = (Int32)sptFieldBorderThickness9.Value;
            fieldData9.CornerRadius = (Int32)sptFieldCornerRadius9.Value;
            fieldData9.FieldOpacity = (Double)sptFieldOpacity9.Value;
            fieldData9.FieldBackColor = "";
            fieldData9.FieldForeColor = FieldForeColor9.Color.ToString();
            fieldData9.FieldFontName = cmbFieldFontName9.Text;
            fieldData9.FieldFontSize = Double.Parse(cmbFieldFontSize9.Text);
            fieldData9.FieldFontBold = chkFieldFontBold9.IsChecked.Value;
            fieldData9.FieldFontItalic = chkFieldFontItalic9.IsChecked.Value;
            fieldData9.HeaderVisible = chkHeader9.IsChecked.Value;
            fieldData9.HeaderText = txtHeader9.Text;
            fieldData9.HeaderLeft = (Int32)sptHeaderLeft9.Value;
            fieldData9.HeaderTop = (Int32)sptHeaderTop9.Value;
            fieldData9.HeaderColor = HeaderColor9.Color.ToString();
            fieldData9.HeaderFontName = cmbHeaderFontName9.Text;
            fieldData9.HeaderFontSize = Double.Parse(cmbHeaderFontSize9.Text);
            fieldData9.HeaderFontBold = chkHeaderFontBold9.IsChecked.Value;
            fieldData9.HeaderFontItalic = chkHeaderFontItalic9.IsChecked.Value;
            fieldData9.SaveToDatabase();

            // Field 10, the last: same mapping, with controls ending in 10. A complete run of this
            // method saves exactly ten field records.
            FieldLayout fieldData10 = new FieldLayout();
            fieldData10.NewRecord = true;
            fieldData10.FieldID = App.FieldID10;
            fieldData10.FieldEnabled = chkField10.IsChecked.Value;
            fieldData10.FieldNotNull = chkFieldNotNull10.IsChecked.Value;
            fieldData10.FieldLeft = (Int32)sptFieldLeft10.Value;
            fieldData10.FieldTop = (Int32)sptFieldTop10.Value;
            fieldData10.FieldWidth = (Int32)sptFieldWidth10.Value;
            fieldData10.FieldHeight = (Int32)sptFieldHeight10.Value;
            fieldData10.BorderColor = FieldBorderColor10.Color.ToString();
            fieldData10.BorderThickness = (Int32)sptFieldBorderThickness10.Value;
            fieldData10.CornerRadius = (Int32)sptFieldCornerRadius10.Value;
            fieldData10.FieldOpacity = (Double)sptFieldOpacity10.Value;
            fieldData10.FieldBackColor = "";
            fieldData10.FieldForeColor = FieldForeColor10.Color.ToString();
            fieldData10.FieldFontName = cmbFieldFontName10.Text;
            fieldData10.FieldFontSize = Double.Parse(cmbFieldFontSize10.Text);
            fieldData10.FieldFontBold = chkFieldFontBold10.IsChecked.Value;
            fieldData10.FieldFontItalic = chkFieldFontItalic10.IsChecked.Value;
            fieldData10.HeaderVisible = chkHeader10.IsChecked.Value;
            fieldData10.HeaderText = txtHeader10.Text;
            fieldData10.HeaderLeft = (Int32)sptHeaderLeft10.Value;
            fieldData10.HeaderTop = (Int32)sptHeaderTop10.Value;
            fieldData10.HeaderColor = HeaderColor10.Color.ToString();
            fieldData10.HeaderFontName = cmbHeaderFontName10.Text;
            fieldData10.HeaderFontSize = Double.Parse(cmbHeaderFontSize10.Text);
            fieldData10.HeaderFontBold = chkHeaderFontBold10.IsChecked.Value;
            fieldData10.HeaderFontItalic = chkHeaderFontItalic10.IsChecked.Value;
            // This is the final save; nothing follows it, so the field layout is complete only
            // once this call returns.
            fieldData10.SaveToDatabase();
        }

        #endregion
    }
}
