/*
 * Restores the main window to a fresh, unsaved state by writing a default value into every
 * settings control and then invoking the matching change handlers so the visible canvas follows
 * those values. It first clears the project path, resets the title, hides the time label, drops
 * the cached button, frame, mask and background images, and stops the clock timer if one exists.
 * It then walks through the webcam, frame, mask, writing, background, video, six action buttons,
 * ten input fields with their headers, the time label and the save options. Each display group
 * keeps the same order: set the editor values first, then call its handler with a null sender and
 * null event args. The handlers therefore have to read their inputs from the controls rather than
 * from their arguments, and any new setting must be written before its group's handler call to
 * take effect.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Xml.Xsl;
using DevExpress.Utils;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using Bitmap = System.Drawing.Bitmap;
using Brushes = System.Windows.Media.Brushes;
using Brush = System.Windows.Media.Brush;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;
using Timer = System.Windows.Forms.Timer;
using Window = System.Windows.Window;

namespace Client
{
    /// <summary>
    ///     MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The attribute tells the JIT never to inline this method into its callers, so it always
        /// runs as its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyDefaultSettings()
        {
            // Clearing the project path marks the window as holding no loaded project, and the
            // title is put back to the bare application title to match.
            App.ProjectFile=System.String.Empty;
            Title = App.Title;

            bScaleSlider.EditValue = 1;
            // The time label is hidden right away. Its settings are reset further down with
            // chkTimeEnabled unchecked, and OnTimeLayoutChanged then runs on those values.
            lblTime.Visibility = Visibility.Hidden;

            //重置变量
            captureIcon = null;
            // The cached images are released only by setting the references to null, so nothing is
            // disposed here. Any later load starts from empty slots instead of reusing images from
            // the previous project.
            recaptureIcon = null;
            writeColorIcon = null;
            rewriteIcon = null;
            saveIcon = null;
            queryButtonPicture = null;
            queryIcon = null;
            frameIcon = null;
            maskIcon = null;
            backIcon = null;
            // The video path is cleared along with the images, so the video player defaults below
            // start with no file associated.
            videoFile = "";
            // The timer may never have been created, hence the null check. Stopping it halts its
            // ticks after a reset.
            if (clockTimer != null)
                clockTimer.Stop();

            //加载默认属性
            chkWebcamEnabled.IsChecked = true;
            // The webcam area starts at the origin with a 640 by 480 size and no rotation. These
            // values are read back by ApplyWebcamLayout once all six spinners are set.
            sptWebcamLeft.EditValue = 0;
            sptWebcamTop.EditValue = 0;
            sptWebcamWidth.EditValue = 640;
            sptWebcamHeight.EditValue = 480;
            sptWebcamAngle.EditValue = 0;
            sptWebcamOpacity.EditValue = 0;

            // This is called with null arguments as a direct refresh rather than from an event. It
            // must come after the spinner assignments, or the webcam would be laid out with the
            // previous project's values.
            ApplyWebcamLayout(null, null);

            chkFrameEnabled.IsChecked = false;
            // The frame box is unchecked and the image source is cleared together, so no stale
            // frame picture stays on screen.
            imgPhotoFrame.Source = null;

            chkPhotoMaskEnabled.IsChecked = false;
            // The mask is removed directly from the webcam element in addition to unchecking its
            // box, so the element is unmasked regardless of what any handler does with the
            // checkbox.
            webcam.OpacityMask = null;

            sptFrameOpacity.EditValue = 0;
            // The frame opacity handler runs only after its spinner holds the new default,
            // following the same set-then-refresh order as the webcam group.
            OnFrameOpacityChanged(null, null);



            chkWriteEnabled.IsChecked = true;
            // Writing starts enabled with the first stylus tip and a 20 by 10 tip size.
            cmbStylusTip.SelectedIndex = 0;
            sptWriteWidth.EditValue = 20;
            sptWriteHeight.EditValue = 10;
            WriteColor1.Color = Colors.Black;
            WriteColor2.Color = Colors.White;
            WriteColor3.Color = Colors.Red;
            WriteColor4.Color = Colors.Orange;
            // Two of the eight palette swatches come from string table entries instead of named
            // colors. ColorConverter.ConvertFromString parses the text and the result is cast to
            // Color. If the text cannot be parsed, the converter throws, and every assignment
            // after this line is skipped, leaving those controls at their old values.
            WriteColor5.Color = (Color)ColorConverter.ConvertFromString(ResourceLocator.StringTable.GetString(40618));
            WriteColor6.Color = Colors.Blue;
            WriteColor7.Color = (Color)ColorConverter.ConvertFromString(ResourceLocator.StringTable.GetString(40640));
            WriteColor8.Color = Colors.Purple;
            // Index 0 selects the first entry of the default color combo, and the eight swatches
            // above have been filled before this.
            cmbDefaultWriteColorIndex.SelectedIndex = 0;

            chkFullScreen.IsChecked = true;
            // The background color uses the same string-table-then-ColorConverter path as the
            // swatches, so the same exception rule applies.
            BackColor.Color = (Color)ColorConverter.ConvertFromString(ResourceLocator.StringTable.GetString(40662));
            imgBack.Source = null;
            // The window-size handler is invoked after the full-screen box, background color and
            // background image are all reset, so it sees the final values.
            OnWindowSizeChanged(null, null);


            // The video group mirrors the webcam group: origin, 640 by 480, no rotation. Unlike
            // the webcam, it starts disabled.
            chkVideoEnabled.IsChecked = false;
            sptVideoLeft.EditValue = 0;
            sptVideoTop.EditValue = 0;
            sptVideoWidth.EditValue = 640;
            sptVideoHeight.EditValue = 480;
            sptVideoAngle.EditValue = 0;
            sptVideoOpacity.EditValue = 0;

            // This refresh follows the spinner assignments for the same reason as
            // ApplyWebcamLayout. The mask is then cleared directly on the player element, as it
            // was for the webcam.
            ApplyVideoTransform(null, null);
            chkVideoMaskEnabled.IsChecked = false;
            videoPlayer.OpacityMask = null;


            // The six action buttons share one row at Top 660. Their Left values step by 160 from
            // 10, giving 10, 170, 330, 490, 650 and 810. Each button is enabled with animation
            // index 0, and its visibility handler runs before its layout handler.
            chkCaptureButton.IsChecked = true;
            cmbAnimationCaptureButton.SelectedIndex = 0;
            sptCaptureButtonLeft.EditValue = 10;
            sptCaptureButtonTop.EditValue = 660;
            sptCaptureButtonOpacity.EditValue = 0;
            // The visibility handler runs first so the layout handler positions a button whose
            // shown or hidden state is already settled.
            OnCaptureButtonVisibilityChanged(null, null);
            ApplyCaptureButtonLayout(null, null);
            chkRecaptureButton.IsChecked = true;
            cmbAnimationRecaptureButton.SelectedIndex = 0;
            sptRecaptureButtonLeft.EditValue = 170;
            sptRecaptureButtonTop.EditValue = 660;
            sptRecaptureButtonOpacity.EditValue = 0;
            OnRecaptureButtonVisibilityChanged(null, null);
            ApplyRecaptureButtonLayout(null, null);
            chkWriteColorButton.IsChecked = true;
            cmbAnimationWriteColorButton.SelectedIndex = 0;
            sptWriteColorButtonLeft.EditValue = 330;
            sptWriteColorButtonTop.EditValue = 660;
            sptWriteColorButtonOpacity.EditValue = 0;
            OnWriteColorButtonVisibilityChanged(null, null);
            ApplyWriteColorButtonLayout(null, null);
            chkRewriteButton.IsChecked = true;
            cmbAnimationRewriteButton.SelectedIndex = 0;
            sptRewriteButtonLeft.EditValue = 490;
            sptRewriteButtonTop.EditValue = 660;
            sptRewriteButtonOpacity.EditValue = 0;
            OnRewriteButtonVisibilityChanged(null, null);
            ApplyRewriteButtonLayout(null, null);
            chkSaveButton.IsChecked = true;
            cmbAnimationSaveButton.SelectedIndex = 0;
            sptSaveButtonLeft.EditValue = 650;
            sptSaveButtonTop.EditValue = 660;
            sptSaveButtonOpacity.EditValue = 0;
            OnSaveButtonVisibilityChanged(null, null);
            ApplySaveButtonLayout(null, null);
            chkQueryButton.IsChecked = true;
            cmbAnimationQueryButton.SelectedIndex = 0;
            sptQueryButtonLeft.EditValue = 810;
            sptQueryButtonTop.EditValue = 660;
            sptQueryButtonOpacity.EditValue = 0;
            OnQueryButtonVisibilityChanged(null, null);
            ApplyQueryButtonLayout(null, null);

            // All ten fields start unchecked and not required, at Left 760 with a 200 by 40 box.
            // Top is 10 plus 50 for each earlier field, so field 1 is at 10 and field 3 at 10 + 2
            // × 50 = 110. Each header sits at Left 700, five units below its field's top.
            chkField1.IsChecked = false;
            chkFieldNotNull1.IsChecked = false;
            sptFieldLeft1.EditValue = 760;
            sptFieldTop1.EditValue = 10;
            sptFieldWidth1.EditValue = 200;
            sptFieldHeight1.EditValue = 40;
            FieldBorderColor1.Color = Colors.DarkBlue;
            sptFieldBorderThickness1.EditValue = 3;
            sptFieldCornerRadius1.EditValue = 0;
            sptFieldOpacity1.EditValue = 0;
            FieldForeColor1.Color = Colors.Black;
            // One string table entry supplies the font name for every field, every header and the
            // time label, so all of them start in the same typeface.
            cmbFieldFontName1.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize1.EditValue = 24;
            chkFieldFontBold1.IsChecked = false;
            chkFieldFontItalic1.IsChecked = false;
            chkHeader1.IsChecked = true;
            // All ten headers get the same default caption from one string table entry, and each
            // header is enabled even though its field is not.
            txtHeader1.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft1.EditValue = 700;
            sptHeaderTop1.EditValue = 15;
            HeaderColor1.Color = Colors.DarkBlue;
            cmbHeaderFontName1.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize1.EditValue = 24;
            chkHeaderFontBold1.IsChecked = false;
            chkHeaderFontItalic1.IsChecked = false;
            // For each field the visibility handler is called before the layout handler, after
            // every property of both the field and its header has been assigned.
            OnField1VisibilityChanged(null, null);
            ApplyField1Layout(null, null);

            chkField2.IsChecked = false;
            chkFieldNotNull2.IsChecked = false;
            sptFieldLeft2.EditValue = 760;
            // Field 2 follows the 50-unit step: 10 + 50 = 60, and its header top is 60 + 5 = 65.
            sptFieldTop2.EditValue = 60;
            sptFieldWidth2.EditValue = 200;
            sptFieldHeight2.EditValue = 40;
            FieldBorderColor2.Color = Colors.DarkBlue;
            sptFieldBorderThickness2.EditValue = 3;
            sptFieldCornerRadius2.EditValue = 0;
            sptFieldOpacity2.EditValue = 0;
            FieldForeColor2.Color = Colors.Black;
            cmbFieldFontName2.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize2.EditValue = 24;
            chkFieldFontBold2.IsChecked = false;
            chkFieldFontItalic2.IsChecked = false;
            chkHeader2.IsChecked = true;
            txtHeader2.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft2.EditValue = 700;
            sptHeaderTop2.EditValue = 65;
            HeaderColor2.Color = Colors.DarkBlue;
            cmbHeaderFontName2.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize2.EditValue = 24;
            chkHeaderFontBold2.IsChecked = false;
            chkHeaderFontItalic2.IsChecked = false;
            OnField2VisibilityChanged(null, null);
            ApplyField2Layout(null, null);

            chkField3.IsChecked = false;
            chkFieldNotNull3.IsChecked = false;
            sptFieldLeft3.EditValue = 760;
            sptFieldTop3.EditValue = 110;
            sptFieldWidth3.EditValue = 200;
            sptFieldHeight3.EditValue = 40;
            FieldBorderColor3.Color = Colors.DarkBlue;
            sptFieldBorderThickness3.EditValue = 3;
            sptFieldCornerRadius3.EditValue = 0;
            sptFieldOpacity3.EditValue = 0;
            FieldForeColor3.Color = Colors.Black;
            cmbFieldFontName3.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize3.EditValue = 24;
            chkFieldFontBold3.IsChecked = false;
            chkFieldFontItalic3.IsChecked = false;
            chkHeader3.IsChecked = true;
            txtHeader3.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft3.EditValue = 700;
            sptHeaderTop3.EditValue = 115;
            HeaderColor3.Color = Colors.DarkBlue;
            cmbHeaderFontName3.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize3.EditValue = 24;
            chkHeaderFontBold3.IsChecked = false;
            chkHeaderFontItalic3.IsChecked = false;
            OnField3VisibilityChanged(null, null);
            ApplyField3Layout(null, null);

            chkField4.IsChecked = false;
            chkFieldNotNull4.IsChecked = false;
            sptFieldLeft4.EditValue = 760;
            sptFieldTop4.EditValue = 160;
            sptFieldWidth4.EditValue = 200;
            sptFieldHeight4.EditValue = 40;
            FieldBorderColor4.Color = Colors.DarkBlue;
            sptFieldBorderThickness4.EditValue = 3;
            sptFieldCornerRadius4.EditValue = 0;
            sptFieldOpacity4.EditValue = 0;
            FieldForeColor4.Color = Colors.Black;
            cmbFieldFontName4.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize4.EditValue = 24;
            chkFieldFontBold4.IsChecked = false;
            chkFieldFontItalic4.IsChecked = false;
            chkHeader4.IsChecked = true;
            txtHeader4.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft4.EditValue = 700;
            sptHeaderTop4.EditValue = 165;
            HeaderColor4.Color = Colors.DarkBlue;
            cmbHeaderFontName4.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize4.EditValue = 24;
            chkHeaderFontBold4.IsChecked = false;
            chkHeaderFontItalic4.IsChecked = false;
            OnField4VisibilityChanged(null, null);
            ApplyField4Layout(null, null);

            chkField5.IsChecked = false;
            chkFieldNotNull5.IsChecked = false;
            sptFieldLeft5.EditValue = 760;
            sptFieldTop5.EditValue = 210;
            sptFieldWidth5.EditValue = 200;
            sptFieldHeight5.EditValue = 40;
            FieldBorderColor5.Color = Colors.DarkBlue;
            sptFieldBorderThickness5.EditValue = 3;
            sptFieldCornerRadius5.EditValue = 0;
            sptFieldOpacity5.EditValue = 0;
            FieldForeColor5.Color = Colors.Black;
            cmbFieldFontName5.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize5.EditValue = 24;
            chkFieldFontBold5.IsChecked = false;
            chkFieldFontItalic5.IsChecked = false;
            chkHeader5.IsChecked = true;
            txtHeader5.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft5.EditValue = 700;
            sptHeaderTop5.EditValue = 215;
            HeaderColor5.Color = Colors.DarkBlue;
            cmbHeaderFontName5.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize5.EditValue = 24;
            chkHeaderFontBold5.IsChecked = false;
            chkHeaderFontItalic5.IsChecked = false;
            OnField5VisibilityChanged(null, null);
            ApplyField5Layout(null, null);

            chkField6.IsChecked = false;
            chkFieldNotNull6.IsChecked = false;
            sptFieldLeft6.EditValue = 760;
            sptFieldTop6.EditValue = 260;
            sptFieldWidth6.EditValue = 200;
            sptFieldHeight6.EditValue = 40;
            FieldBorderColor6.Color = Colors.DarkBlue;
            sptFieldBorderThickness6.EditValue = 3;
            sptFieldCornerRadius6.EditValue = 0;
            sptFieldOpacity6.EditValue = 0;
            FieldForeColor6.Color = Colors.Black;
            cmbFieldFontName6.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize6.EditValue = 24;
            chkFieldFontBold6.IsChecked = false;
            chkFieldFontItalic6.IsChecked = false;
            chkHeader6.IsChecked = true;
            txtHeader6.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft6.EditValue = 700;
            sptHeaderTop6.EditValue = 265;
            HeaderColor6.Color = Colors.DarkBlue;
            cmbHeaderFontName6.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize6.EditValue = 24;
            chkHeaderFontBold6.IsChecked = false;
            chkHeaderFontItalic6.IsChecked = false;
            OnField6VisibilityChanged(null, null);
            ApplyField6Layout(null, null);

            chkField7.IsChecked = false;
            chkFieldNotNull7.IsChecked = false;
            sptFieldLeft7.EditValue = 760;
            sptFieldTop7.EditValue = 310;
            sptFieldWidth7.EditValue = 200;
            sptFieldHeight7.EditValue = 40;
            FieldBorderColor7.Color = Colors.DarkBlue;
            sptFieldBorderThickness7.EditValue = 3;
            sptFieldCornerRadius7.EditValue = 0;
            sptFieldOpacity7.EditValue = 0;
            FieldForeColor7.Color = Colors.Black;
            cmbFieldFontName7.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize7.EditValue = 24;
            chkFieldFontBold7.IsChecked = false;
            chkFieldFontItalic7.IsChecked = false;
            chkHeader7.IsChecked = true;
            txtHeader7.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft7.EditValue = 700;
            sptHeaderTop7.EditValue = 315;
            HeaderColor7.Color = Colors.DarkBlue;
            cmbHeaderFontName7.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize7.EditValue = 24;
            chkHeaderFontBold7.IsChecked = false;
            chkHeaderFontItalic7.IsChecked = false;
            OnField7VisibilityChanged(null, null);
            // From field 7 onward the second call goes to ApplyField7Style, and likewise
            // ApplyField8Style through ApplyField10Style, in place of an ApplyFieldNLayout name.
            // Like the calls for fields 1 to 6, it runs after the visibility handler.
            ApplyField7Style(null, null);

            chkField8.IsChecked = false;
            chkFieldNotNull8.IsChecked = false;
            sptFieldLeft8.EditValue = 760;
            sptFieldTop8.EditValue = 360;
            sptFieldWidth8.EditValue = 200;
            sptFieldHeight8.EditValue = 40;
            FieldBorderColor8.Color = Colors.DarkBlue;
            sptFieldBorderThickness8.EditValue = 3;
            sptFieldCornerRadius8.EditValue = 0;
            sptFieldOpacity8.EditValue = 0;
            FieldForeColor8.Color = Colors.Black;
            cmbFieldFontName8.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize8.EditValue = 24;
            chkFieldFontBold8.IsChecked = false;
            chkFieldFontItalic8.IsChecked = false;
            chkHeader8.IsChecked = true;
            txtHeader8.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft8.EditValue = 700;
            sptHeaderTop8.EditValue = 365;
            HeaderColor8.Color = Colors.DarkBlue;
            cmbHeaderFontName8.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize8.EditValue = 24;
            chkHeaderFontBold8.IsChecked = false;
            chkHeaderFontItalic8.IsChecked = false;
            OnField8VisibilityChanged(null, null);
            ApplyField8Style(null, null);

            chkField9.IsChecked = false;
            chkFieldNotNull9.IsChecked = false;
            sptFieldLeft9.EditValue = 760;
            sptFieldTop9.EditValue = 410;
            sptFieldWidth9.EditValue = 200;
            sptFieldHeight9.EditValue = 40;
            FieldBorderColor9.Color = Colors.DarkBlue;
            sptFieldBorderThickness9.EditValue = 3;
            sptFieldCornerRadius9.EditValue = 0;
            sptFieldOpacity9.EditValue = 0;
            FieldForeColor9.Color = Colors.Black;
            cmbFieldFontName9.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize9.EditValue = 24;
            chkFieldFontBold9.IsChecked = false;
            chkFieldFontItalic9.IsChecked = false;
            chkHeader9.IsChecked = true;
            txtHeader9.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft9.EditValue = 700;
            sptHeaderTop9.EditValue = 415;
            HeaderColor9.Color = Colors.DarkBlue;
            cmbHeaderFontName9.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize9.EditValue = 24;
            chkHeaderFontBold9.IsChecked = false;
            chkHeaderFontItalic9.IsChecked = false;
            OnField9VisibilityChanged(null, null);
            ApplyField9Style(null, null);

            chkField10.IsChecked = false;
            chkFieldNotNull10.IsChecked = false;
            sptFieldLeft10.EditValue = 760;
            // Field 10 is the last step: 10 + 9 × 50 = 460. With a height of 40 its box ends at
            // 500, and its header top is 465.
            sptFieldTop10.EditValue = 460;
            sptFieldWidth10.EditValue = 200;
            sptFieldHeight10.EditValue = 40;
            FieldBorderColor10.Color = Colors.DarkBlue;
            sptFieldBorderThickness10.EditValue = 3;
            sptFieldCornerRadius10.EditValue = 0;
            sptFieldOpacity10.EditValue = 0;
            FieldForeColor10.Color = Colors.Black;
            cmbFieldFontName10.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbFieldFontSize10.EditValue = 24;
            chkFieldFontBold10.IsChecked = false;
            chkFieldFontItalic10.IsChecked = false;
            chkHeader10.IsChecked = true;
            txtHeader10.Text = ResourceLocator.StringTable.GetString(40684);
            sptHeaderLeft10.EditValue = 700;
            sptHeaderTop10.EditValue = 465;
            HeaderColor10.Color = Colors.DarkBlue;
            cmbHeaderFontName10.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbHeaderFontSize10.EditValue = 24;
            chkHeaderFontBold10.IsChecked = false;
            chkHeaderFontItalic10.IsChecked = false;
            OnField10VisibilityChanged(null, null);
            ApplyField10Style(null, null);

            // The time label starts disabled, using the first format entry, black text at size 12
            // and the origin with no rotation.
            chkTimeEnabled.IsChecked = false;
            cmbTimeFormat.SelectedIndex = 0;
            TimeColor.Color = Colors.Black;
            cmbTimeFontName.EditValue = ResourceLocator.StringTable.GetString(31514);
            cmbTimeFontSize.EditValue = 12;
            chkTimeFontBold.IsChecked = false;
            chkTimeFontItalic.IsChecked = false;
            sptTimeLeft.EditValue = 0;
            sptTimeTop.EditValue = 0;
            sptTimeAngle.EditValue = 0;
            // This handler runs after all the time settings are written, so the label's position,
            // angle and font come from these defaults. Its visibility was already set to Hidden
            // near the top.
            OnTimeLayoutChanged(null, null);

            // Both photo and window JPEG quality start at 100, the top of the usual JPEG quality
            // scale.
            sptJpegQualityPhoto.EditValue = 100;
            sptJpegQualityWindow.EditValue = 100;
            // The photo, window and ink output files all start as required.
            chkPhotoFileRequired.IsChecked = true;
            chkWindowFileRequired.IsChecked = true;
            chkInkFileRequired.IsChecked = true;
            optFreeInput.IsChecked = true;
            // No handler call follows the save options, unlike the display groups above. These
            // lines change control state only.
            chkSaveSuccessfullMessage.IsChecked = false ;
            chkPassportPhotoEnabled.IsChecked = false;
        }
    }
}
