/*
 * Keeps seven numbered sets, each a text field and its caption, in step with their settings
 * editors. Each set has a check box for the field, a check box for the caption, and spinners,
 * color pickers, combo boxes and check boxes for size, position, colors and fonts. The visibility
 * handlers, which take EditValueChangedEventArgs, decide which of txtFieldN and tbHeaderN are
 * shown, and they share the isInitialized and isCapturing fields. The ApplyFieldNLayout handlers,
 * which take RoutedEventArgs, copy every setting of one set onto those two elements and write
 * three shared keys in the window's Resources. Applying a layout never changes Visibility, and
 * changing visibility never reapplies a layout. Set 7 has only its field visibility handler here.
 */
#pragma warning disable 1591

namespace Client
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DevExpress.Xpf.Editors;

    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Shows txtField1 when chkField1 is checked, and otherwise hides both the field and its
        /// caption, so a caption is never left showing without its field. When the field is shown,
        /// the caption's state is worked out again from chkHeader1. This matters because a caption
        /// checked while its field was off was kept collapsed by OnHeader1VisibilityChanged and
        /// only comes back here. Trace: with chkHeader1 checked and chkField1 unchecked, both are
        /// collapsed; checking chkField1 then makes both visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField1VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            // IsChecked is read through .Value, so the check box must hold true or false here,
            // because a null state throws InvalidOperationException. The same holds for every
            // IsChecked.Value read in this class.
            if (chkField1.IsChecked.Value)
            {
                txtField1.Visibility = Visibility.Visible;
                if (chkHeader1.IsChecked.Value)
                {
                    tbHeader1.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader1.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Both elements collapse whatever chkHeader1 says. The caption check box keeps its
                // checked state, so the caption comes back with the field when chkField1 is
                // checked again.
                txtField1.Visibility = Visibility.Collapsed;
                tbHeader1.Visibility = Visibility.Collapsed;
            }
            // Once isInitialized is true, the handler stops after updating visibility and
            // isCapturing keeps its current value. While isInitialized is false, any change sets
            // isCapturing to true. These handlers only ever set it to true, never back to false.
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Shows caption 1 only when both chkField1 and chkHeader1 are checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader1VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            // chkField1 is tested as well, which keeps the caption collapsed while its field is
            // off and matches the else branch of OnField1VisibilityChanged. Trace: field off and
            // header on gives collapsed; field on and header on gives visible.
            if (chkField1.IsChecked.Value && chkHeader1.IsChecked.Value)
            {
                tbHeader1.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader1.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;

        }

        /// <summary>
        /// Copies every setting of set 1 from its editors onto txtField1 and its caption tbHeader1
        /// in one pass. It reads the current editor values on each call and keeps no state of its
        /// own apart from the three shared resource keys. It leaves Visibility alone, so a hidden
        /// field still takes the new layout and shows it once made visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField1Layout(object e, System.Windows.RoutedEventArgs o)
        {
            // The int cast drops the fractional part before the value reaches Width, for example
            // 150.9 becomes 150. WPF rejects a negative Width or Height with an exception, so
            // these spinner values must not go below zero.
            txtField1.Width = (int)sptFieldWidth1.Value;
            txtField1.Height = (int)sptFieldHeight1.Value;
            // Canvas.Left and Canvas.Top are attached properties and move the element only when
            // its parent panel is a Canvas. Unlike the size, the position keeps its fractional
            // part.
            Canvas.SetLeft(txtField1, (double)sptFieldLeft1.Value);
            Canvas.SetTop(txtField1, (double)sptFieldTop1.Value);
            // The three keys sit in the window's own Resources and are shared by every set. Each
            // ApplyFieldNLayout writes the same keys, so the layout applied last replaces what
            // earlier calls stored; applying set 2 after set 1 leaves set 2's color, thickness and
            // radius in place. FieldBackground is given the Color from FieldBorderColor1 as a
            // Color value, not as a brush.
            this.Resources["FieldBackground"] = FieldBorderColor1.Color;
            // Thickness(double) puts the same width on all four sides, so 2 gives 2,2,2,2.
            // CornerRadius(double) likewise rounds all four corners by the same amount.
            this.Resources["FieldBorder"] = new System.Windows.Thickness((double)sptFieldBorderThickness1.Value);
            this.Resources["FieldRadius"] = new System.Windows.CornerRadius((double)sptFieldCornerRadius1.Value);
            // The spinner holds a transparency percentage that is turned into WPF opacity as 1
            // minus value/100. For example, 0 gives 1 (fully opaque), 25 gives 0.75 and 100 gives
            // 0.
            txtField1.Opacity = 1d - (double)sptFieldOpacity1.Value / 100;
            // A new brush is built from the picker's current color on each call. A later color
            // change therefore shows on the field only after the layout is applied again.
            txtField1.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor1.Color);
            // The combo box text is passed to FontFamily as the family name, exactly as typed or
            // selected.
            txtField1.FontFamily = new FontFamily(cmbFieldFontName1.Text);
            // The text is parsed in the current culture. Empty or non-numeric text leaves the
            // font size as it was, and the rest of the layout is still applied.
            if (Double.TryParse(cmbFieldFontSize1.Text, out double fieldSize))
                txtField1.FontSize = fieldSize;
            // Weight and style come straight from their check boxes. An unchecked box resets the
            // font to Normal rather than keeping the previous weight or style.
            txtField1.FontWeight = (chkFieldFontBold1.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            txtField1.FontStyle = (chkFieldFontItalic1.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            // The caption has its own Left and Top values, not offsets from the field, so moving
            // the field does not move its caption.
            Canvas.SetLeft(tbHeader1, (double)sptHeaderLeft1.Value);
            Canvas.SetTop(tbHeader1, (double)sptHeaderTop1.Value);
            // The caption gets only color, font and text. It has no size, opacity, border or
            // radius settings of its own.
            tbHeader1.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor1.Color);
            tbHeader1.FontFamily = new FontFamily(cmbHeaderFontName1.Text);
            // Same parsing rule as the field font size.
            if (Double.TryParse(cmbHeaderFontSize1.Text, out double headerSize))
                tbHeader1.FontSize = headerSize;
            tbHeader1.FontWeight = (chkHeaderFontBold1.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            tbHeader1.FontStyle = (chkHeaderFontItalic1.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            // The caption text is copied from the txtHeader1 editor, so edits there reach the
            // canvas only when this method runs.
            tbHeader1.Text = txtHeader1.Text;
        }

        /// <summary>
        /// Set 2 version of OnField1VisibilityChanged: txtField2 follows chkField2, and tbHeader2
        /// is shown only when chkField2 and chkHeader2 are both checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField2VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField2.IsChecked.Value)
            {
                txtField2.Visibility = Visibility.Visible;
                if (chkHeader2.IsChecked.Value)
                {
                    tbHeader2.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader2.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                txtField2.Visibility = Visibility.Collapsed;
                tbHeader2.Visibility = Visibility.Collapsed;
            }
            // As in set 1, isCapturing changes only while isInitialized is false.
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Same as OnHeader1VisibilityChanged, for caption 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader2VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField2.IsChecked.Value && chkHeader2.IsChecked.Value)
            {
                tbHeader2.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader2.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Applies set 2's editors to txtField2 and tbHeader2 in the same order as
        /// ApplyField1Layout. It writes the same three shared resource keys, so whichever
        /// ApplyFieldNLayout ran last decides FieldBackground, FieldBorder and FieldRadius.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField2Layout(object e, System.Windows.RoutedEventArgs o)
        {
            txtField2.Width = (int)sptFieldWidth2.Value;
            // Example: a height spinner value of 32.5 becomes 32 after the int cast.
            txtField2.Height = (int)sptFieldHeight2.Value;
            Canvas.SetLeft(txtField2, (double)sptFieldLeft2.Value);
            Canvas.SetTop(txtField2, (double)sptFieldTop2.Value);
            this.Resources["FieldBackground"] = FieldBorderColor2.Color;
            this.Resources["FieldBorder"] = new System.Windows.Thickness((double)sptFieldBorderThickness2.Value);
            this.Resources["FieldRadius"] = new System.Windows.CornerRadius((double)sptFieldCornerRadius2.Value);
            // Example: an opacity spinner value of 40 gives 1 - 0.4 = 0.6.
            txtField2.Opacity = 1d - (double)sptFieldOpacity2.Value / 100;
            txtField2.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor2.Color);
            txtField2.FontFamily = new FontFamily(cmbFieldFontName2.Text);
            // Empty or non-numeric font-size text leaves the font size as it was.
            if (Double.TryParse(cmbFieldFontSize2.Text, out double fieldSize))
                txtField2.FontSize = fieldSize;
            txtField2.FontWeight = (chkFieldFontBold2.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            txtField2.FontStyle = (chkFieldFontItalic2.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            Canvas.SetLeft(tbHeader2, (double)sptHeaderLeft2.Value);
            Canvas.SetTop(tbHeader2, (double)sptHeaderTop2.Value);
            tbHeader2.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor2.Color);
            tbHeader2.FontFamily = new FontFamily(cmbHeaderFontName2.Text);
            if (Double.TryParse(cmbHeaderFontSize2.Text, out double headerSize))
                tbHeader2.FontSize = headerSize;
            tbHeader2.FontWeight = (chkHeaderFontBold2.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            tbHeader2.FontStyle = (chkHeaderFontItalic2.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            // As in set 1, the caption text is taken from txtHeader2 only at the moment this
            // method runs.
            tbHeader2.Text = txtHeader2.Text;
        }

        /// <summary>
        /// Set 3 version of the field visibility rule. Trace: with chkField3 checked and chkHeader3
        /// unchecked, the field is visible and the caption collapsed; checking chkHeader3
        /// afterwards goes through OnHeader3VisibilityChanged and shows the caption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField3VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField3.IsChecked.Value)
            {
                txtField3.Visibility = Visibility.Visible;
                if (chkHeader3.IsChecked.Value)
                {
                    tbHeader3.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader3.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                txtField3.Visibility = Visibility.Collapsed;
                tbHeader3.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Shows tbHeader3 only when chkField3 and chkHeader3 are both checked. txtField3 is left
        /// as it is, because OnField3VisibilityChanged alone sets the field's visibility.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader3VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField3.IsChecked.Value && chkHeader3.IsChecked.Value)
            {
                tbHeader3.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader3.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;

        }

        /// <summary>
        /// Set 3 version of ApplyField1Layout. Running it changes the shared FieldBackground,
        /// FieldBorder and FieldRadius values for every set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField3Layout(object e, System.Windows.RoutedEventArgs o)
        {
            txtField3.Width = (int)sptFieldWidth3.Value;
            txtField3.Height = (int)sptFieldHeight3.Value;
            Canvas.SetLeft(txtField3, (double)sptFieldLeft3.Value);
            Canvas.SetTop(txtField3, (double)sptFieldTop3.Value);
            this.Resources["FieldBackground"] = FieldBorderColor3.Color;
            // A spinner value of 0 gives no border here, and 0 in the radius spinner below gives
            // square corners.
            this.Resources["FieldBorder"] = new System.Windows.Thickness((double)sptFieldBorderThickness3.Value);
            this.Resources["FieldRadius"] = new System.Windows.CornerRadius((double)sptFieldCornerRadius3.Value);
            txtField3.Opacity = 1d - (double)sptFieldOpacity3.Value / 100;
            txtField3.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor3.Color);
            txtField3.FontFamily = new FontFamily(cmbFieldFontName3.Text);
            // Empty or non-numeric font-size text leaves the font size as it was.
            if (Double.TryParse(cmbFieldFontSize3.Text, out double fieldSize))
                txtField3.FontSize = fieldSize;
            txtField3.FontWeight = (chkFieldFontBold3.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            txtField3.FontStyle = (chkFieldFontItalic3.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            Canvas.SetLeft(tbHeader3, (double)sptHeaderLeft3.Value);
            Canvas.SetTop(tbHeader3, (double)sptHeaderTop3.Value);
            tbHeader3.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor3.Color);
            tbHeader3.FontFamily = new FontFamily(cmbHeaderFontName3.Text);
            if (Double.TryParse(cmbHeaderFontSize3.Text, out double headerSize))
                tbHeader3.FontSize = headerSize;
            tbHeader3.FontWeight = (chkHeaderFontBold3.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            tbHeader3.FontStyle = (chkHeaderFontItalic3.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            tbHeader3.Text = txtHeader3.Text;
        }

        /// <summary>
        /// Set 4 version of the field visibility rule: hiding txtField4 always hides tbHeader4 too,
        /// and showing it restores the caption only if chkHeader4 is checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField4VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField4.IsChecked.Value)
            {
                txtField4.Visibility = Visibility.Visible;
                if (chkHeader4.IsChecked.Value)
                {
                    tbHeader4.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader4.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                txtField4.Visibility = Visibility.Collapsed;
                tbHeader4.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Set 4 caption rule: tbHeader4 is visible only while both set 4 check boxes are checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader4VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField4.IsChecked.Value && chkHeader4.IsChecked.Value)
            {
                tbHeader4.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader4.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Set 4 version of ApplyField1Layout. It reads the set 4 editors and writes the same three
        /// shared resource keys.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField4Layout(object e, System.Windows.RoutedEventArgs o)
        {
            txtField4.Width = (int)sptFieldWidth4.Value;
            txtField4.Height = (int)sptFieldHeight4.Value;
            Canvas.SetLeft(txtField4, (double)sptFieldLeft4.Value);
            Canvas.SetTop(txtField4, (double)sptFieldTop4.Value);
            this.Resources["FieldBackground"] = FieldBorderColor4.Color;
            this.Resources["FieldBorder"] = new System.Windows.Thickness((double)sptFieldBorderThickness4.Value);
            this.Resources["FieldRadius"] = new System.Windows.CornerRadius((double)sptFieldCornerRadius4.Value);
            // Example: an opacity value of 100 makes txtField4 fully transparent (opacity 0),
            // although it still takes layout space unless it is collapsed.
            txtField4.Opacity = 1d - (double)sptFieldOpacity4.Value / 100;
            txtField4.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor4.Color);
            txtField4.FontFamily = new FontFamily(cmbFieldFontName4.Text);
            // Empty or non-numeric font-size text leaves the font size as it was.
            if (Double.TryParse(cmbFieldFontSize4.Text, out double fieldSize))
                txtField4.FontSize = fieldSize;
            txtField4.FontWeight = (chkFieldFontBold4.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            txtField4.FontStyle = (chkFieldFontItalic4.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            Canvas.SetLeft(tbHeader4, (double)sptHeaderLeft4.Value);
            Canvas.SetTop(tbHeader4, (double)sptHeaderTop4.Value);
            tbHeader4.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor4.Color);
            tbHeader4.FontFamily = new FontFamily(cmbHeaderFontName4.Text);
            if (Double.TryParse(cmbHeaderFontSize4.Text, out double headerSize))
                tbHeader4.FontSize = headerSize;
            tbHeader4.FontWeight = (chkHeaderFontBold4.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            tbHeader4.FontStyle = (chkHeaderFontItalic4.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            tbHeader4.Text = txtHeader4.Text;
        }

        /// <summary>
        /// Set 5 version of the field visibility rule. Unchecking chkField5 collapses tbHeader5 but
        /// leaves chkHeader5 as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField5VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField5.IsChecked.Value)
            {
                txtField5.Visibility = Visibility.Visible;
                if (chkHeader5.IsChecked.Value)
                {
                    tbHeader5.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader5.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                txtField5.Visibility = Visibility.Collapsed;
                tbHeader5.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Set 5 caption rule: tbHeader5 is visible only while chkField5 and chkHeader5 are both
        /// checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader5VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField5.IsChecked.Value && chkHeader5.IsChecked.Value)
            {
                tbHeader5.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader5.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Set 5 version of ApplyField1Layout. Size values are truncated to whole numbers, while
        /// positions, thickness, radius and opacity keep fractions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField5Layout(object e, System.Windows.RoutedEventArgs o)
        {
            txtField5.Width = (int)sptFieldWidth5.Value;
            txtField5.Height = (int)sptFieldHeight5.Value;
            Canvas.SetLeft(txtField5, (double)sptFieldLeft5.Value);
            Canvas.SetTop(txtField5, (double)sptFieldTop5.Value);
            this.Resources["FieldBackground"] = FieldBorderColor5.Color;
            this.Resources["FieldBorder"] = new System.Windows.Thickness((double)sptFieldBorderThickness5.Value);
            this.Resources["FieldRadius"] = new System.Windows.CornerRadius((double)sptFieldCornerRadius5.Value);
            txtField5.Opacity = 1d - (double)sptFieldOpacity5.Value / 100;
            txtField5.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor5.Color);
            txtField5.FontFamily = new FontFamily(cmbFieldFontName5.Text);
            // Empty or non-numeric font-size text leaves the font size as it was.
            if (Double.TryParse(cmbFieldFontSize5.Text, out double fieldSize))
                txtField5.FontSize = fieldSize;
            txtField5.FontWeight = (chkFieldFontBold5.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            txtField5.FontStyle = (chkFieldFontItalic5.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            Canvas.SetLeft(tbHeader5, (double)sptHeaderLeft5.Value);
            Canvas.SetTop(tbHeader5, (double)sptHeaderTop5.Value);
            tbHeader5.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor5.Color);
            tbHeader5.FontFamily = new FontFamily(cmbHeaderFontName5.Text);
            if (Double.TryParse(cmbHeaderFontSize5.Text, out double headerSize))
                tbHeader5.FontSize = headerSize;
            tbHeader5.FontWeight = (chkHeaderFontBold5.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            tbHeader5.FontStyle = (chkHeaderFontItalic5.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            tbHeader5.Text = txtHeader5.Text;
        }

        /// <summary>
        /// Set 6 version of the field visibility rule, with the same isInitialized check at the
        /// end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField6VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField6.IsChecked.Value)
            {
                txtField6.Visibility = Visibility.Visible;
                if (chkHeader6.IsChecked.Value)
                {
                    tbHeader6.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader6.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                txtField6.Visibility = Visibility.Collapsed;
                tbHeader6.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Set 6 caption rule: tbHeader6 shows only when both set 6 check boxes are checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHeader6VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField6.IsChecked.Value && chkHeader6.IsChecked.Value)
            {
                tbHeader6.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader6.Visibility = Visibility.Collapsed;
            }
            if (isInitialized)
                return;
            isCapturing = true;
        }

        /// <summary>
        /// Set 6 version of ApplyField1Layout. Like the others, it leaves the visibility of
        /// txtField6 and tbHeader6 unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField6Layout(object e, System.Windows.RoutedEventArgs o)
        {
            txtField6.Width = (int)sptFieldWidth6.Value;
            txtField6.Height = (int)sptFieldHeight6.Value;
            Canvas.SetLeft(txtField6, (double)sptFieldLeft6.Value);
            Canvas.SetTop(txtField6, (double)sptFieldTop6.Value);
            this.Resources["FieldBackground"] = FieldBorderColor6.Color;
            this.Resources["FieldBorder"] = new System.Windows.Thickness((double)sptFieldBorderThickness6.Value);
            this.Resources["FieldRadius"] = new System.Windows.CornerRadius((double)sptFieldCornerRadius6.Value);
            txtField6.Opacity = 1d - (double)sptFieldOpacity6.Value / 100;
            txtField6.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor6.Color);
            txtField6.FontFamily = new FontFamily(cmbFieldFontName6.Text);
            // Empty or non-numeric font-size text leaves the font size as it was.
            if (Double.TryParse(cmbFieldFontSize6.Text, out double fieldSize))
                txtField6.FontSize = fieldSize;
            txtField6.FontWeight = (chkFieldFontBold6.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            txtField6.FontStyle = (chkFieldFontItalic6.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            Canvas.SetLeft(tbHeader6, (double)sptHeaderLeft6.Value);
            Canvas.SetTop(tbHeader6, (double)sptHeaderTop6.Value);
            tbHeader6.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor6.Color);
            tbHeader6.FontFamily = new FontFamily(cmbHeaderFontName6.Text);
            if (Double.TryParse(cmbHeaderFontSize6.Text, out double headerSize))
                tbHeader6.FontSize = headerSize;
            tbHeader6.FontWeight = (chkHeaderFontBold6.IsChecked.Value) ? FontWeights.Bold : FontWeights.Normal;
            tbHeader6.FontStyle = (chkHeaderFontItalic6.IsChecked.Value) ? FontStyles.Italic : FontStyles.Normal;
            // The caption text is replaced outright by txtHeader6's text, so an empty editor
            // leaves the caption blank.
            tbHeader6.Text = txtHeader6.Text;
        }

        /// <summary>
        /// Set 7 field visibility handler: hiding txtField7 hides tbHeader7 with it, and showing
        /// the field shows the caption only if chkHeader7 is checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnField7VisibilityChanged(object e, DevExpress.Xpf.Editors.EditValueChangedEventArgs o)
        {
            if (chkField7.IsChecked.Value)
            {
                txtField7.Visibility = Visibility.Visible;
                if (chkHeader7.IsChecked.Value)
                {
                    tbHeader7.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader7.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                txtField7.Visibility = Visibility.Collapsed;
                tbHeader7.Visibility = Visibility.Collapsed;
            }
            // Same isInitialized rule as the other visibility handlers: isCapturing is set to true
            // only before initialization.
            if (isInitialized)
                return;
            isCapturing = true;
        }
    }
}
