/*
 * Keeps the on-screen layout editor in sync with its property controls, and clears the loaded
 * project. Spin editors, check boxes and combo boxes drive a background video and six image
 * buttons through Canvas position, size, opacity, rotation, visibility, style and an image opacity
 * mask. Each image button's picture is loaded with a file dialog, kept in its own BitmapImage
 * field and shown in its Image control; a separate field supplies the video's mask. Most edit
 * handlers then set isCapturing to true; the check-box and style handlers skip that while
 * isInitialized is true, and the layout handlers never set it. RenderBackground turns captureIcon
 * into the background image, and ResetProject closes the project database and clears this state.
 */
#pragma warning disable 1591

namespace Client
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Windows.Resources;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Editors.Helpers;
    using System.Data;
    using System.Data.SQLite;

    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow: Window
    {
        /// <summary>
        /// 同步所有的属性值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 全部更改
        private void ApplyVideoTransform(object sender, RoutedEventArgs e)
        {
            // Left and Top are attached Canvas properties, so they only move videoPlayer when its
            // parent is a Canvas. Each editor Value is cast to double before use.
            System.Windows.Controls.Canvas.SetLeft(videoPlayer,  (double) sptVideoLeft.Value);
            System.Windows.Controls.Canvas.SetTop(videoPlayer, (double) sptVideoTop.Value);
            videoPlayer.Width = (double) sptVideoWidth.Value;
            videoPlayer.Height = (double) sptVideoHeight.Value;

            // The editor holds transparency in percent, so it is inverted into WPF opacity: 0
            // gives 1 (opaque), 30 gives 1 - 0.3 = 0.7, and 100 gives 0 (invisible).
            videoPlayer.Opacity = 1 - (double) sptVideoOpacity.Value / 100;
            // A fresh RotateTransform replaces any earlier one, so angles are absolute, not added.
            // It turns the player about its RenderTransformOrigin, and since it is a
            // RenderTransform, the layout slot and Canvas position stay unchanged.
            videoPlayer.RenderTransform = new RotateTransform((double) sptVideoAngle.Value);
        }
        /// <summary>
        /// 设置遮罩
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 设置区域
        private void ApplyVideoMask()
        {
            // With no mask image loaded, this leaves the player's current OpacityMask untouched
            // instead of clearing it.
            if (this.rewriteIcon == null) return;

            // The image's alpha channel decides which parts of the video show: fully transparent
            // pixels hide the video there, opaque ones let it through.
            ImageBrush ib = new ImageBrush(this.rewriteIcon);
            // Fill stretches the mask to the player's full size whatever the image's aspect ratio,
            // so the masked region scales with the video's Width and Height.
            ib.Stretch = Stretch.Fill;
            videoPlayer.OpacityMask = ib;
        }
                
        #region " video "

        [MethodImpl(MethodImplOptions.NoInlining)]
        // 背景视频
        // 媒体结束
        private void RewindVideo(object sender, RoutedEventArgs e)
        {
            // Presumably wired to the media-ended event: it puts the position back to zero so the
            // video returns to its first frame.
            videoPlayer.Position = new TimeSpan(0, 0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        // 背景视频
        // 使用区域
        private void OnVideoMaskToggled(object sender, EditValueChangedEventArgs e)
        {
            // Reads IsChecked.Value, so the check box must not be in the indeterminate (null)
            // state when this runs. Turning it on applies the mask only if an image is loaded,
            // because ApplyVideoMask returns early on a null rewriteIcon.
            if (this.chkVideoMaskEnabled.IsChecked.Value)
                this.ApplyVideoMask();
            else
                videoPlayer.OpacityMask = null;

            // The visual change above always happens, but while isInitialized is true the handler
            // stops here and isCapturing is left as it was.
            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// 载入视频文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 背景视频
        // 导入文件
        private void BrowseMaskImage(object sender, RoutedEventArgs e)
        {
            // Title, default extension and filter all come from the resource string table. The
            // picture-button dialogs later in this file share the same extension and filter
            // entries, while this one uses its own title and filter.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResourceLocator.StringTable.GetString(39534);
            ofd.DefaultExt = ResourceLocator.StringTable.GetString(39554);
            ofd.Filter = ResourceLocator.StringTable.GetString(39564);

            bool? result = ofd.ShowDialog();
            // A cancelled dialog returns here, so the current mask image and the player's mask
            // stay as they were.
            if (!(bool) result) return;

            // The file path becomes an absolute file Uri. A file that cannot be decoded as an
            // image makes BitmapImage throw here, before the field is changed.
            this.rewriteIcon = new BitmapImage(new Uri(ofd.FileName));

            // 使用遮罩
            if (this.chkVideoMaskEnabled.IsChecked == true)
                this.ApplyVideoMask();

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Drops both the stored mask image and the player's mask at once, whatever the check box
        /// shows. Ticking the box again afterwards applies nothing until a new image is loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 背景视频
        // 清空文件
        private void ClearVideoMask(object sender, RoutedEventArgs e)
        {
            this.rewriteIcon = null;
            videoPlayer.OpacityMask = null;

            // 设置
            this.isCapturing = true;
        }
        #endregion

        /// <summary>
        /// Turns a combo-box index into one of seven named Styles found through FindResource, which
        /// searches this window, its ancestors and the application resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 获取按钮样式
        public Style DoParseButtonStyle(int intStyleIndex)
        {
            Style style = null;
            // Only indexes 0 to 6 are mapped. Any other value, such as the -1 a combo box reports
            // with no selection, falls through and leaves style null.
            switch (intStyleIndex)
            {
                case 0: style = (Style) this.FindResource(ResourceLocator.StringTable.GetString(40308)); break;
                case 1: style = (Style) this.FindResource(ResourceLocator.StringTable.GetString(40348)); break;
                case 2: style = (Style) this.FindResource(ResourceLocator.StringTable.GetString(40382)); break;
                case 3: style = (Style) this.FindResource(ResourceLocator.StringTable.GetString(40422)); break;
                case 4: style = (Style) this.FindResource(ResourceLocator.StringTable.GetString(40462)); break;
                case 5: style = (Style) this.FindResource(ResourceLocator.StringTable.GetString(40498)); break;
                case 6: style = (Style) this.FindResource(ResourceLocator.StringTable.GetString(40534)); break;
            }

            // A null result assigned to an Image's Style clears any earlier style. FindResource
            // throws when a key from the string table is not found.
            return style;
        }

        #region 采集图标

        /// <summary>
        /// 载入采集图标按钮文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 采集按钮
        // 选择文件
        private void BrowseCaptureButtonImage(object sender, RoutedEventArgs e)
        {
            // Loads the capture button's picture. The same steps repeat for the other five
            // buttons, each with its own field and Image control.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResourceLocator.StringTable.GetString(40580);
            ofd.DefaultExt = ResourceLocator.StringTable.GetString(39554);
            ofd.Filter = ResourceLocator.StringTable.GetString(39622);

            bool? result = ofd.ShowDialog();
            if (!(bool) result) return;

            // The capture button's picture is kept in saveIcon. ResetProject sets that field to
            // null, but it does not clear imgCaptureButton.Source.
            this.saveIcon = new BitmapImage(new Uri(ofd.FileName));
            this.imgCaptureButton.Source = this.saveIcon;
            // Sizing the Image to the bitmap's PixelWidth and PixelHeight shows it at one
            // device-independent unit per pixel. For example, a 120 x 48 file gives a 120 x 48
            // control, whatever size the control had before.
            this.imgCaptureButton.Width = this.saveIcon.PixelWidth;
            this.imgCaptureButton.Height = this.saveIcon.PixelHeight;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Removes the picture but keeps the control's last Width and Height, position and style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 采集按钮
        // 清空
        private void ClearCaptureButtonImage(object sender, RoutedEventArgs e)
        {
            this.saveIcon = null;
            this.imgCaptureButton.Source = null;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Hidden, not Collapsed, keeps the button's layout space while it is invisible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 采集按钮
        // 使用 启用
        private void OnCaptureButtonVisibilityChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.chkCaptureButton.IsChecked.Value)
                this.imgCaptureButton.Visibility = Visibility.Visible;
            else
                this.imgCaptureButton.Visibility = Visibility.Hidden;

            // As with the video mask, isCapturing is only set after initialization is complete.
            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Uses the same Canvas placement and percent-to-opacity formula as the video. This handler
        /// does not set isCapturing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 采集按钮
        // 设置
        private void ApplyCaptureButtonLayout(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Canvas.SetLeft(imgCaptureButton, (double) sptCaptureButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgCaptureButton, (double) sptCaptureButtonTop.Value);

            this.imgCaptureButton.Opacity = 1 - (double) sptCaptureButtonOpacity.Value / 100;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        // 采集按钮
        // 编辑图标->获取样式
        private void ApplyCaptureButtonStyle(object sender, RoutedEventArgs e)
        {
            // Index 0 to 6 selects a Style; any other index clears it (see DoParseButtonStyle).
            this.imgCaptureButton.Style = this.DoParseButtonStyle(this.cmbAnimationCaptureButton.SelectedIndex);

            // The style is applied at every call, and only the isCapturing flag is gated by
            // isInitialized.
            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        #endregion

        #region 重拍按钮

        /// <summary>
        /// 载入重拍按钮文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 重拍按钮
        // 选择文件
        private void BrowseRecaptureButtonImage(object sender, RoutedEventArgs e)
        {
            // Same flow as the capture button. The picture goes into queryIcon and its pixel size
            // sizes imgRecaptureButton.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResourceLocator.StringTable.GetString(40580);
            ofd.DefaultExt = ResourceLocator.StringTable.GetString(39554);
            ofd.Filter = ResourceLocator.StringTable.GetString(39622);

            bool? result = ofd.ShowDialog();
            if (!(bool) result) return;

            // queryIcon holds the recapture button's picture. It is a different field from
            // queryButtonPicture, which belongs to the query button.
            this.queryIcon = new BitmapImage(new Uri(ofd.FileName));
            this.imgRecaptureButton.Source = this.queryIcon;
            this.imgRecaptureButton.Width = this.queryIcon.PixelWidth;
            this.imgRecaptureButton.Height = this.queryIcon.PixelHeight;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Clears the recapture picture and its source. Size and placement stay as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 重拍按钮
        // 清空
        private void ClearRecaptureButtonImage(object sender, RoutedEventArgs e)
        {
            this.queryIcon = null;
            this.imgRecaptureButton.Source = null;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Visible or Hidden by the check box. The flag is set only after initialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 重拍按钮
        // 使用 启用
        private void OnRecaptureButtonVisibilityChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.chkRecaptureButton.IsChecked.Value)
                this.imgRecaptureButton.Visibility = Visibility.Visible;
            else
                this.imgRecaptureButton.Visibility = Visibility.Hidden;

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Placement and transparency (in percent) for the recapture button, from its own three
        /// spin editors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 重拍按钮
        // 设置
        private void ApplyRecaptureButtonLayout(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Canvas.SetLeft(imgRecaptureButton, (double) sptRecaptureButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgRecaptureButton, (double) sptRecaptureButtonTop.Value);

            this.imgRecaptureButton.Opacity = 1 - (double) sptRecaptureButtonOpacity.Value / 100;
        }

        /// <summary>
        /// Style comes from cmbAnimationRecaptureButton's index through DoParseButtonStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 重拍按钮
        // 编辑图标->获取样式
        private void ApplyRecaptureButtonStyle(object sender, RoutedEventArgs e)
        {
            this.imgRecaptureButton.Style = this.DoParseButtonStyle(this.cmbAnimationRecaptureButton.SelectedIndex);

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        #endregion

        #region 写码按钮

        /// <summary>
        /// Shows or hides the write-color button. Here too IsChecked must not be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 写码按钮
        // 使用 启用
        private void OnWriteColorButtonVisibilityChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.chkWriteColorButton.IsChecked.Value)
                this.imgWriteColorButton.Visibility = Visibility.Visible;
            else
                this.imgWriteColorButton.Visibility = Visibility.Hidden;

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        /// <summary>
        /// Unmapped indexes give a null Style, which clears this button's style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 写码按钮
        // 编辑图标->获取样式
        private void ApplyWriteColorButtonStyle(object sender, RoutedEventArgs e)
        {
            this.imgWriteColorButton.Style = this.DoParseButtonStyle(this.cmbAnimationWriteColorButton.SelectedIndex);

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        /// <summary>
        /// 载入写码按钮文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 写码按钮
        // 选择文件
        private void BrowseWriteColorButtonImage(object sender, RoutedEventArgs e)
        {
            // Loads the write-color button's picture, storing it in backIcon.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResourceLocator.StringTable.GetString(40580);
            ofd.DefaultExt = ResourceLocator.StringTable.GetString(39554);
            ofd.Filter = ResourceLocator.StringTable.GetString(39622);

            bool? result = ofd.ShowDialog();
            if (!(bool) result) return;

            // backIcon keeps the bitmap so it can be cleared later. ResetProject sets backIcon to
            // null and leaves writeColorIcon as its own separate field.
            this.backIcon = new BitmapImage(new Uri(ofd.FileName));
            this.imgWriteColorButton.Source = this.backIcon;
            this.imgWriteColorButton.Width = this.backIcon.PixelWidth;
            this.imgWriteColorButton.Height = this.backIcon.PixelHeight;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Clears backIcon and the control's source, then sets isCapturing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 写码按钮
        // 清空
        private void ClearWriteColorButtonImage(object sender, RoutedEventArgs e)
        {
            this.backIcon = null;
            this.imgWriteColorButton.Source = null;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// For example, Left 40, Top 300 and transparency 25 put the button at (40, 300) with
        /// opacity 0.75.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 写码按钮
        // 设置
        private void ApplyWriteColorButtonLayout(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Canvas.SetLeft(imgWriteColorButton, (double) sptWriteColorButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgWriteColorButton, (double) sptWriteColorButtonTop.Value);

            this.imgWriteColorButton.Opacity = 1 - (double) sptWriteColorButtonOpacity.Value / 100;
        }

        #endregion

        #region 编辑按钮

        /// <summary>
        /// Shows or hides the rewrite button. The Hidden state keeps its layout space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 编辑按钮
        // 使用 启用
        private void OnRewriteButtonVisibilityChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.chkRewriteButton.IsChecked.Value)
                this.imgRewriteButton.Visibility = Visibility.Visible;
            else
                this.imgRewriteButton.Visibility = Visibility.Hidden;

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        /// <summary>
        /// 载入编辑按钮文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 编辑按钮
        // 选择文件
        private void BrowseRewriteButtonImage(object sender, RoutedEventArgs e)
        {
            // Same dialog setup as the other buttons. A cancel changes nothing.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResourceLocator.StringTable.GetString(40580);
            ofd.DefaultExt = ResourceLocator.StringTable.GetString(39554);
            ofd.Filter = ResourceLocator.StringTable.GetString(39622);

            bool? result = ofd.ShowDialog();
            if (!(bool) result) return;

            // The rewrite button's picture lives in frameIcon. The video mask uses rewriteIcon,
            // which is a separate field.
            this.frameIcon = new BitmapImage(new Uri(ofd.FileName));
            this.imgRewriteButton.Source = this.frameIcon;
            this.imgRewriteButton.Width = this.frameIcon.PixelWidth;
            this.imgRewriteButton.Height = this.frameIcon.PixelHeight;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Clears frameIcon and imgRewriteButton's source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 编辑按钮
        // 清空
        private void ClearRewriteButtonImage(object sender, RoutedEventArgs e)
        {
            this.frameIcon = null;
            this.imgRewriteButton.Source = null;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Canvas placement and inverted opacity for the rewrite button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 编辑按钮
        // 设置
        private void ApplyRewriteButtonLayout(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Canvas.SetLeft(imgRewriteButton, (double) sptRewriteButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgRewriteButton, (double) sptRewriteButtonTop.Value);

            this.imgRewriteButton.Opacity = 1 - (double) sptRewriteButtonOpacity.Value / 100;
        }

        /// <summary>
        /// Gets the Style from cmbAnimationRewriteButton through DoParseButtonStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 编辑按钮
        // 编辑图标->获取样式
        private void ApplyRewriteButtonStyle(object sender, RoutedEventArgs e)
        {
            this.imgRewriteButton.Style = this.DoParseButtonStyle(this.cmbAnimationRewriteButton.SelectedIndex);

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        #endregion

        #region 保存按钮

        /// <summary>
        /// Shows or hides the save button, setting isCapturing only after initialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 保存按钮
        // 使用 启用
        private void OnSaveButtonVisibilityChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.chkSaveButton.IsChecked.Value)
                this.imgSaveButton.Visibility = Visibility.Visible;
            else
                this.imgSaveButton.Visibility = Visibility.Hidden;

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// 载入保存按钮文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 保存按钮
        // 选择文件
        private void BrowseSaveButtonImage(object sender, RoutedEventArgs e)
        {
            // Loads the save button's picture into maskIcon.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResourceLocator.StringTable.GetString(40580);
            ofd.DefaultExt = ResourceLocator.StringTable.GetString(39554);
            ofd.Filter = ResourceLocator.StringTable.GetString(39622);

            bool? result = ofd.ShowDialog();
            if (!(bool) result) return;

            // maskIcon holds the save button's picture. The video's opacity mask does not read
            // this field.
            this.maskIcon = new BitmapImage(new Uri(ofd.FileName));
            this.imgSaveButton.Source = this.maskIcon;
            this.imgSaveButton.Width = this.maskIcon.PixelWidth;
            this.imgSaveButton.Height = this.maskIcon.PixelHeight;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Removes the save button's picture and then sets isCapturing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 保存按钮
        // 清空
        private void ClearSaveButtonImage(object sender, RoutedEventArgs e)
        {
            this.maskIcon = null;
            this.imgSaveButton.Source = null;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Placement and transparency percentage for the save button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 保存按钮
        // 设置
        private void ApplySaveButtonLayout(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Canvas.SetLeft(imgSaveButton, (double) sptSaveButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgSaveButton, (double) sptSaveButtonTop.Value);

            this.imgSaveButton.Opacity = 1 - (double) sptSaveButtonOpacity.Value / 100;
        }

        /// <summary>
        /// Same index-to-style mapping as the other buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 保存按钮
        // 编辑图标->获取样式
        private void ApplySaveButtonStyle(object sender, RoutedEventArgs e)
        {
            this.imgSaveButton.Style = this.DoParseButtonStyle(this.cmbAnimationSaveButton.SelectedIndex);

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        #endregion

        #region 查询按钮

        /// <summary>
        /// Shows or hides the query button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 查询按钮
        // 使用 启用
        private void OnQueryButtonVisibilityChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.chkQueryButton.IsChecked.Value)
                this.imgQueryButton.Visibility = Visibility.Visible;
            else
                this.imgQueryButton.Visibility = Visibility.Hidden;

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// 载入查询按钮文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 查询按钮
        // 选择文件
        private void BrowseQueryButtonImage(object sender, RoutedEventArgs e)
        {
            // Loads the query button's picture, storing it in queryButtonPicture.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResourceLocator.StringTable.GetString(40580);
            ofd.DefaultExt = ResourceLocator.StringTable.GetString(39554);
            ofd.Filter = ResourceLocator.StringTable.GetString(39622);

            bool? result = ofd.ShowDialog();
            if (!(bool) result) return;

            
            // The pixel size of the loaded file sets the control's Width and Height below.
            this.queryButtonPicture = new BitmapImage(new Uri(ofd.FileName));
            this.imgQueryButton.Source = this.queryButtonPicture;
            this.imgQueryButton.Width = this.queryButtonPicture.PixelWidth;
            this.imgQueryButton.Height = this.queryButtonPicture.PixelHeight;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Clears queryButtonPicture and the query button's source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 查询按钮
        // 清空
        private void ClearQueryButtonImage(object sender, RoutedEventArgs e)
        {
            this.queryButtonPicture = null;
            this.imgQueryButton.Source = null;

            // 设置
            this.isCapturing = true;
        }
        /// <summary>
        /// Canvas placement and transparency for the query button. isCapturing is not set here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 查询按钮
        // 设置
        private void ApplyQueryButtonLayout(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Canvas.SetLeft(imgQueryButton, (double) sptQueryButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgQueryButton, (double) sptQueryButtonTop.Value);

            this.imgQueryButton.Opacity = 1 - (double) sptQueryButtonOpacity.Value / 100;
        }

        /// <summary>
        /// Style from cmbAnimationQueryButton; unmapped indexes clear it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 查询按钮
        // 编辑图标->获取样式
        private void ApplyQueryButtonStyle(object sender, RoutedEventArgs e)
        {
            this.imgQueryButton.Style = this.DoParseButtonStyle(this.cmbAnimationQueryButton.SelectedIndex);

            if (this.isInitialized) return;

            // 设置
            this.isCapturing = true;
        }

        #endregion

        #region 操作

        /// <summary>
        /// 《背景》
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 重绘
        private void RenderBackground()
        {
            // Builds a drawing of captureIcon that fills cvBack and is clipped to it, then shows
            // that drawing through imgBack.
            DrawingVisual vis1 = new DrawingVisual();

            using (DrawingContext dc = vis1.RenderOpen())
            {
                // The image is stretched to cvBack's Width and Height with no aspect-ratio
                // correction, so those sizes must be set numbers.
                dc.DrawImage(this.captureIcon, new Rect(0, 0, this.cvBack.Width, this.cvBack.Height));
                // A transparent, borderless rectangle over the same area makes the drawing's
                // bounds cover the full canvas rectangle.
                dc.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, this.cvBack.Width, this.cvBack.Height));
            }

            // The clip rectangle matches the canvas, so nothing drawn outside (0, 0, Width,
            // Height) is shown.
            RectangleGeometry rc = new RectangleGeometry(new Rect(0, 0, this.cvBack.Width, this.cvBack.Height));
            // Each read of vis1.Drawing builds a new group, so it is read once and kept. The clip
            // has to be set before the Freeze below; once frozen, the Drawing can no longer be
            // changed.
            DrawingGroup drawing = vis1.Drawing;
            drawing.ClipGeometry = rc;

            drawing.Freeze();
            // Wrapping the frozen group in a DrawingImage lets the Image control show it as an
            // ordinary ImageSource.
            this.imgBack.Source = new DrawingImage(drawing);
        }

        /// <summary>
        /// 清空工程本身
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 清空现场
        private void ResetProject()
        {
            // With no connection object the whole reset is skipped, including the field clearing
            // and video stop below.
            if (App.ConnectionProject == null) return;

                // The cleanup command runs and the connection closes only when the connection is
                // open. The UI and field resets below run whenever a connection object exists.
                if (App.ConnectionProject.State == ConnectionState.Open)
                {
                    using (SQLiteCommand cmd = App.ConnectionProject.CreateCommand())
                    {
                        try
                        {
                            // The SQL text comes from the string table. Any exception from running
                            // it is caught and ignored, so Close still runs.
                            cmd.CommandText = ResourceLocator.StringTable.GetString(40600);
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }
                    // The connection is closed but not disposed, and App.ConnectionProject keeps
                    // pointing at it.
                    App.ConnectionProject.Close();
                }

                // An empty ProjectFile and the plain application title show that no project is
                // loaded.
                App.ProjectFile = "";

                this.Title = App.Title;

                this.groupProperity.Visibility = Visibility.Collapsed;

                this.bScaleSlider.EditValue = 1;

                this.lblTime.Visibility = Visibility.Hidden;

                // Only the fields are set to null here. The button Image controls keep whatever
                // Source they already had, apart from imgPassportPhoto below.
                this.captureIcon = null;
                this.recaptureIcon = null;

                this.writeColorIcon = null;

                this.rewriteIcon = null;
                this.saveIcon = null;
                this.queryButtonPicture = null;
                this.queryIcon = null;
                this.frameIcon = null;
                this.maskIcon = null;
                this.backIcon = null;

                // Clears the stored video path, then clears and hides the passport photo.
                this.videoFile = "";
                this.imgPassportPhoto.Source = null;
                this.imgPassportPhoto.Visibility = Visibility.Hidden;

            // Skipped when the player has no source, so there is no stop or close call on an idle
            // player.
            if (this.videoPlayer.Source != null)
                {
                    // Stop first, then Close to release the media, then Source null so the player
                    // no longer refers to the old file.
                    this.videoPlayer.Stop();
                    this.videoPlayer.Close();
                    this.videoPlayer.Source = null;
                }

                // The timer is stopped, not disposed or replaced, so it can be started again
                // later.
                if (this.clockTimer != null)
                    this.clockTimer.Stop();
        }


        #endregion
    }
}
