/*
 * Keeps the main window's designer canvas in step with its editors and tracks unsaved edits. The
 * visibility handlers show or hide each numbered field and its header from two checkboxes, and the
 * ApplyField*Style methods copy size, position, colour, border and font settings onto the matching
 * canvas controls. Most handlers share two flags: isInitialized, while set, blocks them from
 * setting isCapturing, which marks the layout as changed. OnPassportClick sets isInitialized
 * around its modal dialog and then calls UpdatePassportPhoto, which draws a framing guide sized
 * from the webcam resolution over the preview. Closing asks CheckChanges first, then logs out of
 * the service and saves the recent-file list.
 */
namespace Client {
    using System;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Data.SQLite;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using DevExpress.Xpf.Docking;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.Utils;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.NavBar;
    using DevExpress.Xpf.LayoutControl;
    using WebcamCap;

    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Reads both checkboxes instead of the event's new value, so the result is the same
        /// whichever box raised the event. IsChecked.Value throws if either box is ever left in the
        /// indeterminate (null) state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader7VisibilityChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            // Hidden, not Collapsed, keeps the header's space. The header shows only when its
            // field is shown too. Visibility follows the checkboxes even during updates; only the
            // dirty flag is suppressed.
            if (chkField7.IsChecked.Value && chkHeader7.IsChecked.Value) {
                tbHeader7.Visibility = Visibility.Visible;
            }
            else {
                tbHeader7.Visibility = Visibility.Hidden;
            }
            if (isInitialized) {
                return;
            }
            // Setting the flag again leaves it true; no code in this file clears it.
            isCapturing = true;
        }
        
        /// <summary>
        /// Copies every style editor for item 7 onto txtField7 and tbHeader7 in one pass, ignoring
        /// sender and e. The result depends only on the editors' current values, not on which one
        /// changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField7Style(System.Object sender, System.Windows.RoutedEventArgs e) {
            // The int cast truncates size values, so 120.9 becomes 120, while the Canvas positions
            // below keep their fractions.
            txtField7.Width = ((int)(sptFieldWidth7.Value));
            txtField7.Height = ((int)(sptFieldHeight7.Value));
            Canvas.SetLeft(txtField7, ((double)(sptFieldLeft7.Value)));
            Canvas.SetTop(txtField7, ((double)(sptFieldTop7.Value)));
            // Three keyed entries in the window's resource dictionary are replaced each time, so
            // only the latest values stay under those keys. Elements that reference the keys
            // dynamically pick up the new border colour, thickness and corner radius.
            this.Resources[ResourceLocator.StringTable.GetString(26924)] = FieldBorderColor7.Color;
            this.Resources[ResourceLocator.StringTable.GetString(26962)] = new System.Windows.Thickness(((double)(sptFieldBorderThickness7.Value)));
            this.Resources[ResourceLocator.StringTable.GetString(27008)] = new System.Windows.CornerRadius(((double)(sptFieldCornerRadius7.Value)));
            // The spinner holds a transparency percentage that is turned into opacity: 0 gives 1.0
            // (opaque), 25 gives 0.75, 100 gives 0.0.
            txtField7.Opacity = (1 - ((double)(sptFieldOpacity7.Value))/100);
            txtField7.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor7.Color);
            // The font name is taken from the combo's text, so a typed name that matches no
            // installed font is still assigned.
            txtField7.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName7.Text);
            // The text is parsed in the current culture; empty or non-numeric text in the font size
            // box leaves the font size as it was.
            if (System.Double.TryParse(cmbFieldFontSize7.Text, out double fieldSize)) {
                txtField7.FontSize = fieldSize;
            }
            // Bold and italic are each a plain on/off choice; no weight other than Bold or Normal
            // is produced.
            txtField7.FontWeight = (chkFieldFontBold7.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            txtField7.FontStyle = (chkFieldFontItalic7.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            // The header is placed on the canvas on its own and is not positioned relative to the
            // field.
            Canvas.SetLeft(tbHeader7, ((double)(sptHeaderLeft7.Value)));
            Canvas.SetTop(tbHeader7, ((double)(sptHeaderTop7.Value)));
            tbHeader7.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor7.Color);
            tbHeader7.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName7.Text);
            if (System.Double.TryParse(cmbHeaderFontSize7.Text, out double headerSize)) {
                tbHeader7.FontSize = headerSize;
            }
            tbHeader7.FontWeight = (chkHeaderFontBold7.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            tbHeader7.FontStyle = (chkHeaderFontItalic7.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            // The canvas header text is a one-way copy from the editor, refreshed only when this
            // method runs.
            tbHeader7.Text = txtHeader7.Text;
        }

        /// <summary>
        /// Item 8's field checkbox decides both controls. When the field is on, the header follows
        /// its own checkbox; when it is off, both are hidden whatever the header box says.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField8VisibilityChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkField8.IsChecked.Value) {
                txtField8.Visibility = Visibility.Visible;
                if (chkHeader8.IsChecked.Value) {
                    tbHeader8.Visibility = Visibility.Visible;
                }
                else {
                    tbHeader8.Visibility = Visibility.Hidden;
                }
            }
            else {
                // Hiding the header as well keeps a header from showing without its field.
                txtField8.Visibility = Visibility.Hidden;
                tbHeader8.Visibility = Visibility.Hidden;
            }
            // The visibility changes above still happen during setup; only the change flag is
            // skipped.
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Same rule as the field-8 handler's header branch. Toggling the header box when the field
        /// is off leaves the header hidden.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader8VisibilityChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkField8.IsChecked.Value && chkHeader8.IsChecked.Value) {
                tbHeader8.Visibility = Visibility.Visible;
            }
            else {
                tbHeader8.Visibility = Visibility.Hidden;
            }
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Mirrors the item-7 style method. Only the control names and the three string-table
        /// resource keys differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField8Style(System.Object sender, System.Windows.RoutedEventArgs e) {
            txtField8.Width = ((int)(sptFieldWidth8.Value));
            txtField8.Height = ((int)(sptFieldHeight8.Value));
            Canvas.SetLeft(txtField8, ((double)(sptFieldLeft8.Value)));
            Canvas.SetTop(txtField8, ((double)(sptFieldTop8.Value)));
            this.Resources[ResourceLocator.StringTable.GetString(27048)] = FieldBorderColor8.Color;
            this.Resources[ResourceLocator.StringTable.GetString(27086)] = new System.Windows.Thickness(((double)(sptFieldBorderThickness8.Value)));
            this.Resources[ResourceLocator.StringTable.GetString(27132)] = new System.Windows.CornerRadius(((double)(sptFieldCornerRadius8.Value)));
            // For example, an opacity spinner value of 40 gives 1 - 40/100 = 0.6.
            txtField8.Opacity = (1 - ((double)(sptFieldOpacity8.Value))/100);
            txtField8.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor8.Color);
            txtField8.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName8.Text);
            // Double.TryParse here also accepts group separators. In a culture with '.' for
            // decimals and ',' for groups, "12,5" parses as 125, not 12.5.
            if (System.Double.TryParse(cmbFieldFontSize8.Text, out double fieldSize)) {
                txtField8.FontSize = fieldSize;
            }
            txtField8.FontWeight = (chkFieldFontBold8.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            txtField8.FontStyle = (chkFieldFontItalic8.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            // Header coordinates are absolute canvas positions, set separately from the field's
            // Left and Top.
            Canvas.SetLeft(tbHeader8, ((double)(sptHeaderLeft8.Value)));
            Canvas.SetTop(tbHeader8, ((double)(sptHeaderTop8.Value)));
            tbHeader8.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor8.Color);
            tbHeader8.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName8.Text);
            if (System.Double.TryParse(cmbHeaderFontSize8.Text, out double headerSize)) {
                tbHeader8.FontSize = headerSize;
            }
            tbHeader8.FontWeight = (chkHeaderFontBold8.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            tbHeader8.FontStyle = (chkHeaderFontItalic8.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            // The header block shows the text typed in txtHeader8 at the time of this call.
            tbHeader8.Text = txtHeader8.Text;
        }

        /// <summary>
        /// Visibility rule for item 9. Hidden rather than Collapsed keeps both controls' places on
        /// the canvas.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField9VisibilityChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkField9.IsChecked.Value) {
                txtField9.Visibility = Visibility.Visible;
                if (chkHeader9.IsChecked.Value) {
                    tbHeader9.Visibility = Visibility.Visible;
                }
                else {
                    tbHeader9.Visibility = Visibility.Hidden;
                }
            }
            else {
                txtField9.Visibility = Visibility.Hidden;
                tbHeader9.Visibility = Visibility.Hidden;
            }
            // Returning here leaves isCapturing untouched, so programmatic checkbox changes made
            // while isInitialized is set do not count as edits.
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Recomputes item 9's header visibility from both checkboxes, so the header box alone
        /// cannot show it while the field is off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader9VisibilityChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkField9.IsChecked.Value && chkHeader9.IsChecked.Value) {
                tbHeader9.Visibility = Visibility.Visible;
            }
            else {
                tbHeader9.Visibility = Visibility.Hidden;
            }
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Applies all of item 9's style editors in one pass; every property is reassigned even if
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField9Style(System.Object sender, System.Windows.RoutedEventArgs e) {
            // Width and height are truncated to whole units, for example 80.6 becomes 80.
            txtField9.Width = ((int)(sptFieldWidth9.Value));
            txtField9.Height = ((int)(sptFieldHeight9.Value));
            Canvas.SetLeft(txtField9, ((double)(sptFieldLeft9.Value)));
            Canvas.SetTop(txtField9, ((double)(sptFieldTop9.Value)));
            this.Resources[ResourceLocator.StringTable.GetString(27172)] = FieldBorderColor9.Color;
            this.Resources[ResourceLocator.StringTable.GetString(27210)] = new System.Windows.Thickness(((double)(sptFieldBorderThickness9.Value)));
            this.Resources[ResourceLocator.StringTable.GetString(27256)] = new System.Windows.CornerRadius(((double)(sptFieldCornerRadius9.Value)));
            // A transparency value of 10 yields an opacity of 0.9.
            txtField9.Opacity = (1 - ((double)(sptFieldOpacity9.Value))/100);
            txtField9.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor9.Color);
            txtField9.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName9.Text);
            if (System.Double.TryParse(cmbFieldFontSize9.Text, out double fieldSize)) {
                txtField9.FontSize = fieldSize;
            }
            txtField9.FontWeight = (chkFieldFontBold9.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            txtField9.FontStyle = (chkFieldFontItalic9.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            Canvas.SetLeft(tbHeader9, ((double)(sptHeaderLeft9.Value)));
            Canvas.SetTop(tbHeader9, ((double)(sptHeaderTop9.Value)));
            tbHeader9.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor9.Color);
            tbHeader9.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName9.Text);
            // If the header size box is empty or non-numeric, the header keeps its previous font
            // size while everything else updates.
            if (System.Double.TryParse(cmbHeaderFontSize9.Text, out double headerSize)) {
                tbHeader9.FontSize = headerSize;
            }
            tbHeader9.FontWeight = (chkHeaderFontBold9.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            tbHeader9.FontStyle = (chkHeaderFontItalic9.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            // Copies the header editor's text to the canvas header.
            tbHeader9.Text = txtHeader9.Text;
        }

        /// <summary>
        /// Item 10 follows the same two-checkbox rule. With chkField10 on and chkHeader10 off, only
        /// txtField10 is visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField10VisibilityChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkField10.IsChecked.Value) {
                txtField10.Visibility = Visibility.Visible;
                if (chkHeader10.IsChecked.Value) {
                    tbHeader10.Visibility = Visibility.Visible;
                }
                else {
                    tbHeader10.Visibility = Visibility.Hidden;
                }
            }
            else {
                // With the field off, the header is hidden too, regardless of chkHeader10.
                txtField10.Visibility = Visibility.Hidden;
                tbHeader10.Visibility = Visibility.Hidden;
            }
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Header visibility needs both item-10 checkboxes checked; any other combination hides it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader10VisibilityChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkField10.IsChecked.Value && chkHeader10.IsChecked.Value) {
                tbHeader10.Visibility = Visibility.Visible;
            }
            else {
                tbHeader10.Visibility = Visibility.Hidden;
            }
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Last of the per-item style methods; it copies item 10's editors onto txtField10 and
        /// tbHeader10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField10Style(System.Object sender, System.Windows.RoutedEventArgs e) {
            txtField10.Width = ((int)(sptFieldWidth10.Value));
            txtField10.Height = ((int)(sptFieldHeight10.Value));
            Canvas.SetLeft(txtField10, ((double)(sptFieldLeft10.Value)));
            Canvas.SetTop(txtField10, ((double)(sptFieldTop10.Value)));
            this.Resources[ResourceLocator.StringTable.GetString(27296)] = FieldBorderColor10.Color;
            this.Resources[ResourceLocator.StringTable.GetString(27336)] = new System.Windows.Thickness(((double)(sptFieldBorderThickness10.Value)));
            this.Resources[ResourceLocator.StringTable.GetString(27384)] = new System.Windows.CornerRadius(((double)(sptFieldCornerRadius10.Value)));
            // Opacity falls linearly from 1 at a spinner value of 0 to 0 at 100.
            txtField10.Opacity = (1 - ((double)(sptFieldOpacity10.Value))/100);
            txtField10.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor10.Color);
            txtField10.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName10.Text);
            if (System.Double.TryParse(cmbFieldFontSize10.Text, out double fieldSize)) {
                txtField10.FontSize = fieldSize;
            }
            txtField10.FontWeight = (chkFieldFontBold10.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            txtField10.FontStyle = (chkFieldFontItalic10.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            Canvas.SetLeft(tbHeader10, ((double)(sptHeaderLeft10.Value)));
            Canvas.SetTop(tbHeader10, ((double)(sptHeaderTop10.Value)));
            tbHeader10.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor10.Color);
            tbHeader10.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName10.Text);
            // The font size changes only when the combo text parses as a number.
            if (System.Double.TryParse(cmbHeaderFontSize10.Text, out double headerSize)) {
                tbHeader10.FontSize = headerSize;
            }
            tbHeader10.FontWeight = (chkHeaderFontBold10.IsChecked.Value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal);
            tbHeader10.FontStyle = (chkHeaderFontItalic10.IsChecked.Value ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal);
            // The header text on the canvas is replaced, not appended to.
            tbHeader10.Text = txtHeader10.Text;
        }

        /// <summary>
        /// Blocks the caller for roughly the given number of milliseconds while still letting the
        /// window's dispatcher process queued work, so the UI keeps redrawing and responding during
        /// the wait.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WaitWithDispatcherPump(System.Int64 milliseconds) {
            // The deadline is taken from the wall clock once; a wait of 0 or less ends at the
            // first check without pumping.
            DateTime checkTimer = DateTime.Now;
            checkTimer = checkTimer.AddMilliseconds(milliseconds);
            while (DateTime.Now < checkTimer) {
                // Invoking an empty callback at Background priority on this window's dispatcher
                // runs queued operations of that priority and higher before the callback is
                // reached. Each pass through the loop therefore drains pending rendering and input
                // work.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate (object arg) { return null; }), null);
            }
        }

        /// <summary>
        /// Marks the layout as changed only while the property group is visible; clicks while it is
        /// hidden or collapsed are ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPropertyGroupClicked(System.Object sender, System.Windows.RoutedEventArgs e) {
            if (groupProperity.Visibility == Visibility.Visible) {
                if (isInitialized) {
                    return;
                }
                isCapturing = true;
            }
        }

        /// <summary>
        /// Shared handler for setting editors: any value change marks the layout as changed unless
        /// isInitialized is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSettingEditValueChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Click counterpart of the settings handler, with the same isInitialized guard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSettingClicked(System.Object sender, System.Windows.RoutedEventArgs e) {
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Option clicks mark the layout as changed under the same guard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOptionClicked(System.Object sender, System.Windows.RoutedEventArgs e) {
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Option editor values use the same guard-then-flag rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOptionEditValueChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Layout editor changes set the change flag unless isInitialized is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLayoutEditValueChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Photo editor changes set the change flag under the same guard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPhotoEditValueChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (isInitialized) {
                return;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Only a Cancel answer from CheckChanges stops the close. Any other result lets the window
        /// close and runs the logout and save steps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWindowClosing(System.Object sender, System.ComponentModel.CancelEventArgs e) {
            if (CheckChanges() == MessageBoxResult.Cancel) {
                e.Cancel = true;
                return;
            }
            // A signed-in client gives its seat back and stops the service's stop notice.
            if (App.ClientProxy != null) {
                App.ClientProxy.UnsubscribeFromServiceStopEvent();
                App.ClientProxy.Logout(App.UserName);
            }
            // The recent-file configuration is saved whether or not a service proxy exists.
            saveMRUConfig();
        }

        /// <summary>
        /// Opens the samples window modelessly. Setting Owner keeps it above the main window and
        /// closes it with the main window.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnShowSamplesClick(System.Object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e) {
            var winSamples = new frmSamples();
            winSamples.Owner = this;
            winSamples.Show();
        }

        /// <summary>
        /// Needs an open project: an empty App.ProjectFile shows a message and opens no dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPassportClick(System.Object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e) {
            if (App.ProjectFile.Length == 0) {
                System.Windows.MessageBox.Show(ResourceLocator.StringTable.GetString(40692), App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            // isInitialized stays set while the modal dialog is open. Edit events raised by changes
            // made from it then update the view without marking the layout as unsaved.
            isInitialized = true;
            var winPassport = new frmPassport();
            winPassport.Owner = this;
            winPassport.ShowDialog();
            // The flag is cleared unconditionally after the dialog, even if it was set before this
            // method ran.
            isInitialized = false;
            // Redraws the guide so any passport size changed in the dialog shows at once.
            UpdatePassportPhoto();
        }

        /// <summary>
        /// Builds the passport framing guide over the webcam preview. It takes a photo size from
        /// the first PassportDataAccess setup whose UsePhoto is true, fits that shape into the
        /// camera resolution, scales it to the preview control, and draws a dashed outline with a
        /// centre cross. The result is flipped, centred and rotated to match the preview.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdatePassportPhoto() {
            // Leaves the guide's visibility as it is; the enable handler hides it itself when the
            // box is cleared.
            if (chkPassportPhotoEnabled.IsChecked.Value == false) {
                return;
            }
            // A zero frame rate is taken as no running camera, so nothing is drawn and visibility
            // is left unchanged.
            if (webcam.Framerate == 0) {
                return;
            }
            var hasPassportSize = false;
            var psWidthPixel = 0d;
            var psHeightPixel = 0d;
            var wcWidth = 0d;
            var wcHeight = 0d;
            // The resolution text is split on 'x', so "640x480" gives 640 and 480. int.Parse
            // accepts surrounding spaces such as "640 x 480", but text without an 'x' or with
            // non-digits throws.
            var aWebcamSize = ((string)(cmbResolution.Text)).Trim().Split('x');
            wcWidth = int.Parse(aWebcamSize[0]);
            wcHeight = int.Parse(aWebcamSize[1]);
            // Setup 1 is tried first; setup 2 is consulted only when setup 1 does not report
            // UsePhoto. Each accessor is disposed before the next is created.
            var guidePhoto = new PassportDataAccess();
            guidePhoto.SetupPhoto(1);
            guidePhoto.IsPhotoMatched();
            if (guidePhoto.UsePhoto == true) {
                hasPassportSize = true;
                psWidthPixel = guidePhoto.PhotoWidth;
                psHeightPixel = guidePhoto.PhotoHeight;
            }
            guidePhoto.Dispose();
            if (hasPassportSize == false) {
                guidePhoto = new PassportDataAccess();
                guidePhoto.SetupPhoto(2);
                guidePhoto.IsPhotoMatched();
                if (guidePhoto.UsePhoto == true) {
                    hasPassportSize = true;
                    psWidthPixel = guidePhoto.PhotoWidth;
                    psHeightPixel = guidePhoto.PhotoHeight;
                }
                guidePhoto.Dispose();
            }
            // With no usable photo size, the guide is hidden and nothing is drawn.
            if (hasPassportSize == false) {
                imgPassportPhoto.Visibility = Visibility.Hidden;
                return;
            }
            // Both dimensions are divided by the same App.MMperPixel, so the height-to-width ratio
            // computed next is unchanged by this step.
            psWidthPixel = psWidthPixel / App.MMperPixel;
            psHeightPixel = psHeightPixel / App.MMperPixel;
            // Fits the photo shape inside the camera resolution. Example: 35 by 45 gives a ratio
            // of about 1.286; against 640x480 (ratio 0.75) the photo is taller, so height becomes
            // 480 and width 480/1.286 ≈ 373.3.
            var passportPhotoRatio = psHeightPixel / psWidthPixel;
            if (passportPhotoRatio > wcHeight / wcWidth) {
                psHeightPixel = wcHeight;
                psWidthPixel = psHeightPixel / passportPhotoRatio;
            }
            else {
                psWidthPixel = wcWidth;
                psHeightPixel = psWidthPixel * passportPhotoRatio;
            }
            // Scales from resolution units to the preview control. With a 320 by 240 control, the
            // example becomes about 186.7 by 240.
            imgPassportPhoto.Width = psWidthPixel * webcam.Width / wcWidth;
            imgPassportPhoto.Height = psHeightPixel * webcam.Height / wcHeight;
            // A second fit keeps the guide inside the control when the control's shape differs
            // from the resolution's. In the example, 240/186.7 ≈ 1.286 is above 0.75, so the
            // height is pinned to 240.
            var passportViewRatio = imgPassportPhoto.Height / imgPassportPhoto.Width;
            if (passportViewRatio > webcam.Height / webcam.Width) {
                imgPassportPhoto.Height = webcam.Height;
                imgPassportPhoto.Width = imgPassportPhoto.Height / passportViewRatio;
            }
            else {
                imgPassportPhoto.Width = webcam.Width;
                imgPassportPhoto.Height = imgPassportPhoto.Width * passportViewRatio;
            }
            // The drawing uses resolution-space coordinates (psWidthPixel by psHeightPixel), not
            // the control size set above.
            var dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen()) {
                var blackBrush = new SolidColorBrush((Color)(System.Windows.Media.ColorConverter.ConvertFromString("#000000")));
                var pinkBrush = new SolidColorBrush((Color)(System.Windows.Media.ColorConverter.ConvertFromString("#ff0080")));
                var pen = new System.Windows.Media.Pen(blackBrush, 5);
                // WPF measures dash lengths in multiples of the pen thickness, so 3,3 with a
                // 5-wide pen gives 15-unit dashes and 15-unit gaps.
                pen.DashStyle = new System.Windows.Media.DashStyle(new System.Double[] {
                        3,
                        3}, 0);
                var pinkPen = new System.Windows.Media.Pen(pinkBrush, 5);
                // The centre of the frame; each cross arm is an eighth of the shorter side. In the
                // example, 373.3 is shorter, so the arms are about 46.7 each way.
                var cPoint = new System.Windows.Point(psWidthPixel / 2, psHeightPixel / 2);
                var v1 = 0d;
                if (psWidthPixel < psHeightPixel) {
                    v1 = psWidthPixel / 8;
                }
                else {
                    v1 = psHeightPixel / 8;
                }
                // Outline of the whole frame, with the pink cross drawn over it.
                dc.DrawRectangle(null, pen, new System.Windows.Rect(0, 0, psWidthPixel, psHeightPixel));
                dc.DrawLine(pinkPen, new System.Windows.Point(cPoint.X - v1, cPoint.Y), new System.Windows.Point(cPoint.X + v1, cPoint.Y));
                dc.DrawLine(pinkPen, new System.Windows.Point(cPoint.X, cPoint.Y - v1), new System.Windows.Point(cPoint.X, cPoint.Y + v1));
            }
            // Freezing makes the drawing read-only before it is wrapped as the image source.
            dv.Drawing.Freeze();
            imgPassportPhoto.Source = new System.Windows.Media.DrawingImage(dv.Drawing);
            // Clearing the old transform first means repeated calls do not stack transforms.
            imgPassportPhoto.RenderTransform = null;
            var oTransform = new TransformGroup();
            // Flips the image vertically about its top edge, which moves it to negative y.
            oTransform.Children.Add(new ScaleTransform(1, -1));
            // Moves the flipped image so it sits centred on the preview. X offset is half the
            // spare width; Y adds the image height to undo the flip plus half the spare height. In
            // the example: X = (320 - 186.7)/2 ≈ 66.7 and Y = 240 + 0 = 240.
            oTransform.Children.Add(new TranslateTransform((webcam.Width - imgPassportPhoto.Width) / 2, ((imgPassportPhoto.Height) + (webcam.Height - imgPassportPhoto.Height) / 2)));
            // Rotates by the webcam angle spinner about the element's origin, after the flip and
            // move.
            oTransform.Children.Add(new RotateTransform(((double)(sptWebcamAngle.Value))));
            imgPassportPhoto.RenderTransform = oTransform;
            imgPassportPhoto.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shows or hides the guide when its checkbox changes, then marks the layout as changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPassportPhotoEnabledChanged(System.Object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            // While isInitialized is set, neither the guide nor its visibility changes, and the
            // layout is not marked unsaved.
            if (isInitialized) {
                return;
            }
            // UpdatePassportPhoto may still leave the guide hidden if no camera frame rate is
            // reported or no photo size applies.
            if (chkPassportPhotoEnabled.IsChecked.Value == true) {
                UpdatePassportPhoto();
            }
            else {
                imgPassportPhoto.Visibility = Visibility.Hidden;
            }
            isCapturing = true;
        }

        /// <summary>
        /// Opens the options dialog modally and then reloads the settings, whatever the dialog
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOptionsClick(System.Object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e) {
            {
				var winOption = new frmOptions();
				winOption.Owner = this;
				winOption.ShowDialog();
			}
            LoadSettings();
        }

        /// <summary>
        /// Copies saved user settings into App's static fields so other code reads them there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadSettings() {
            // Only the exact, case-sensitive text "yes" turns the context menu on; "Yes", "true"
            // or an empty value turn it off.
            if (Properties.Settings.Default.EnableContextMenu == "yes") {
                App.EnableContextMenu = true;
            }
            else {
                App.EnableContextMenu = false;
            }
            // The passport offsets are copied as stored, with no range check.
            App.PassportOffsetX = Properties.Settings.Default.PassportOffsetX;
            App.PassportOffsetY = Properties.Settings.Default.PassportOffsetY;
        }
    }
}
