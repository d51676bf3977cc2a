/*
 * Fills the settings controls for ten fields from stored layout records, one record at a time. For
 * each field ID held on App, a new FieldLayout is pointed at that ID with Select, and Read is
 * asked for a record. When Read succeeds, the record's properties are copied into that field's
 * check boxes, editors, text box and Color properties, and then that field's apply method is
 * called with null arguments. Each FieldLayout is closed before the next one is created, so only
 * one is open at a time. The ten blocks differ only in the numeric suffix of the ID, the controls
 * and the apply method.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace Client
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so it keeps its own
        /// frame and appears by name in stack traces and profiler output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFieldSettings()
        {
            // A fresh FieldLayout is created for each field. The same local is reused for all ten,
            // and each instance is closed before the variable receives the next one.
            var layout = new FieldLayout();
            // Select is given the ID before Read is called. Read's result then decides whether
            // anything in the form changes for field 1.
            layout.Select(App.FieldID1);
            // When Read returns false, every control of field 1 keeps the value it held before
            // this call, ApplyField1Layout is not run, and only Close follows.
            if (layout.Read())
            {
                // The enabled and not-null flags go straight into IsChecked, so the check boxes
                // mirror the record with no default applied here.
                chkField1.IsChecked = layout.FieldEnabled;
                chkFieldNotNull1.IsChecked = layout.FieldNotNull;
                // Position and size go into EditValue unchanged. No clamping or unit conversion
                // happens here, so each editor shows exactly what the record holds.
                sptFieldLeft1.EditValue = layout.FieldLeft;
                sptFieldTop1.EditValue = layout.FieldTop;
                sptFieldWidth1.EditValue = layout.FieldWidth;
                sptFieldHeight1.EditValue = layout.FieldHeight;
                // ConvertFromString parses the stored text, and the resulting object is unboxed to
                // Color. The text can be a name such as "Red" or a hex form such as "#FFFF0000",
                // which gives opaque red. Text the converter cannot parse throws, and the
                // exception leaves this method before the remaining controls and the later fields
                // are handled.
                FieldBorderColor1.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                // Thickness, radius and opacity are passed through as stored. Nothing in this
                // method checks their range.
                sptFieldBorderThickness1.EditValue = layout.BorderThickness;
                sptFieldCornerRadius1.EditValue = layout.CornerRadius;
                sptFieldOpacity1.EditValue = layout.FieldOpacity;
                // The fore color goes through the same parse as the border color. For example, bad
                // text here stops loading after field 1's border color, thickness, radius and
                // opacity have already been set, so the form shows a partly loaded field.
                FieldForeColor1.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                // Font name and size are assigned to the combo editors as values, not as item
                // positions.
                cmbFieldFontName1.EditValue = layout.FieldFontName;
                cmbFieldFontSize1.EditValue = layout.FieldFontSize;
                // Bold and italic are separate flags, so a font can be loaded as both, either or
                // neither.
                chkFieldFontBold1.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic1.IsChecked = layout.FieldFontItalic;
                // The header settings come from the same record as the field settings, so a field
                // and its header are always loaded together or not at all.
                chkHeader1.IsChecked = layout.HeaderVisible;
                // The header caption goes to Text on a text box rather than to EditValue, unlike
                // the numeric and font settings.
                txtHeader1.Text = layout.HeaderText;
                sptHeaderLeft1.EditValue = layout.HeaderLeft;
                sptHeaderTop1.EditValue = layout.HeaderTop;
                // The header color uses the same string parse as the two field colors. Each field
                // therefore has three places where unparseable stored text can throw.
                HeaderColor1.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName1.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize1.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold1.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic1.IsChecked = layout.HeaderFontItalic;
                // The apply method runs only after every control of this field has been assigned
                // and only when a record was read, so anything it reads from field 1's controls
                // already holds the loaded values. Passing null for both arguments means it runs
                // without any event source.
                ApplyField1Layout(null, null);
            }
            // Close runs whether or not Read found a record, which releases field 1's FieldLayout
            // before field 2's is created.
            layout.Close();
            layout = null;
            // Field 2 repeats the field 1 sequence with App.FieldID2 and the controls suffixed 2.
            // A change to what gets loaded has to be made in all ten blocks to keep them in step.
            layout = new FieldLayout();
            layout.Select(App.FieldID2);
            // A missing record for field 2 does not affect field 1, which is already loaded, or
            // fields 3 to 10, which are still read. Only an exception ends the sequence.
            if (layout.Read())
            {
                chkField2.IsChecked = layout.FieldEnabled;
                chkFieldNotNull2.IsChecked = layout.FieldNotNull;
                sptFieldLeft2.EditValue = layout.FieldLeft;
                sptFieldTop2.EditValue = layout.FieldTop;
                sptFieldWidth2.EditValue = layout.FieldWidth;
                sptFieldHeight2.EditValue = layout.FieldHeight;
                FieldBorderColor2.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness2.EditValue = layout.BorderThickness;
                sptFieldCornerRadius2.EditValue = layout.CornerRadius;
                sptFieldOpacity2.EditValue = layout.FieldOpacity;
                FieldForeColor2.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName2.EditValue = layout.FieldFontName;
                cmbFieldFontSize2.EditValue = layout.FieldFontSize;
                chkFieldFontBold2.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic2.IsChecked = layout.FieldFontItalic;
                chkHeader2.IsChecked = layout.HeaderVisible;
                txtHeader2.Text = layout.HeaderText;
                sptHeaderLeft2.EditValue = layout.HeaderLeft;
                sptHeaderTop2.EditValue = layout.HeaderTop;
                HeaderColor2.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName2.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize2.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold2.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic2.IsChecked = layout.HeaderFontItalic;
                // As with field 1, ApplyField2Layout is reached only after a successful Read and
                // all 24 assignments for field 2.
                ApplyField2Layout(null, null);
            }
            // Field 2's FieldLayout is closed here, and the variable is then reused for field 3.
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 3 reads the record for App.FieldID3 into the controls suffixed 3, in the same
            // order of assignments as the blocks before it.
            layout.Select(App.FieldID3);
            if (layout.Read())
            {
                chkField3.IsChecked = layout.FieldEnabled;
                chkFieldNotNull3.IsChecked = layout.FieldNotNull;
                sptFieldLeft3.EditValue = layout.FieldLeft;
                sptFieldTop3.EditValue = layout.FieldTop;
                sptFieldWidth3.EditValue = layout.FieldWidth;
                sptFieldHeight3.EditValue = layout.FieldHeight;
                FieldBorderColor3.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness3.EditValue = layout.BorderThickness;
                sptFieldCornerRadius3.EditValue = layout.CornerRadius;
                sptFieldOpacity3.EditValue = layout.FieldOpacity;
                FieldForeColor3.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName3.EditValue = layout.FieldFontName;
                cmbFieldFontSize3.EditValue = layout.FieldFontSize;
                chkFieldFontBold3.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic3.IsChecked = layout.FieldFontItalic;
                chkHeader3.IsChecked = layout.HeaderVisible;
                txtHeader3.Text = layout.HeaderText;
                sptHeaderLeft3.EditValue = layout.HeaderLeft;
                sptHeaderTop3.EditValue = layout.HeaderTop;
                HeaderColor3.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName3.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize3.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold3.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic3.IsChecked = layout.HeaderFontItalic;
                // ApplyField3Layout follows the last header assignment, matching the order used
                // for fields 1 and 2.
                ApplyField3Layout(null, null);
            }
            // Closing before the next new FieldLayout keeps at most one instance open at any point
            // in the method.
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 4 uses App.FieldID4. Its block is independent of the others, so a record that
            // is missing here leaves only the controls suffixed 4 untouched.
            layout.Select(App.FieldID4);
            if (layout.Read())
            {
                chkField4.IsChecked = layout.FieldEnabled;
                chkFieldNotNull4.IsChecked = layout.FieldNotNull;
                sptFieldLeft4.EditValue = layout.FieldLeft;
                sptFieldTop4.EditValue = layout.FieldTop;
                sptFieldWidth4.EditValue = layout.FieldWidth;
                sptFieldHeight4.EditValue = layout.FieldHeight;
                FieldBorderColor4.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness4.EditValue = layout.BorderThickness;
                sptFieldCornerRadius4.EditValue = layout.CornerRadius;
                sptFieldOpacity4.EditValue = layout.FieldOpacity;
                FieldForeColor4.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName4.EditValue = layout.FieldFontName;
                cmbFieldFontSize4.EditValue = layout.FieldFontSize;
                chkFieldFontBold4.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic4.IsChecked = layout.FieldFontItalic;
                chkHeader4.IsChecked = layout.HeaderVisible;
                txtHeader4.Text = layout.HeaderText;
                sptHeaderLeft4.EditValue = layout.HeaderLeft;
                sptHeaderTop4.EditValue = layout.HeaderTop;
                HeaderColor4.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName4.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize4.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold4.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic4.IsChecked = layout.HeaderFontItalic;
                // ApplyField4Layout runs last for field 4, after its fonts and header values are
                // in place.
                ApplyField4Layout(null, null);
            }
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 5 uses App.FieldID5 and the controls suffixed 5.
            layout.Select(App.FieldID5);
            if (layout.Read())
            {
                chkField5.IsChecked = layout.FieldEnabled;
                chkFieldNotNull5.IsChecked = layout.FieldNotNull;
                sptFieldLeft5.EditValue = layout.FieldLeft;
                sptFieldTop5.EditValue = layout.FieldTop;
                sptFieldWidth5.EditValue = layout.FieldWidth;
                sptFieldHeight5.EditValue = layout.FieldHeight;
                FieldBorderColor5.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness5.EditValue = layout.BorderThickness;
                sptFieldCornerRadius5.EditValue = layout.CornerRadius;
                sptFieldOpacity5.EditValue = layout.FieldOpacity;
                FieldForeColor5.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName5.EditValue = layout.FieldFontName;
                cmbFieldFontSize5.EditValue = layout.FieldFontSize;
                chkFieldFontBold5.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic5.IsChecked = layout.FieldFontItalic;
                chkHeader5.IsChecked = layout.HeaderVisible;
                txtHeader5.Text = layout.HeaderText;
                sptHeaderLeft5.EditValue = layout.HeaderLeft;
                sptHeaderTop5.EditValue = layout.HeaderTop;
                HeaderColor5.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName5.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize5.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold5.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic5.IsChecked = layout.HeaderFontItalic;
                // ApplyField5Layout is called only inside the success branch, so a field without a
                // stored record is never re-applied by this method.
                ApplyField5Layout(null, null);
            }
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 6 uses App.FieldID6. It is the last block whose follow-up call is named
            // ApplyFieldNLayout.
            layout.Select(App.FieldID6);
            if (layout.Read())
            {
                chkField6.IsChecked = layout.FieldEnabled;
                chkFieldNotNull6.IsChecked = layout.FieldNotNull;
                sptFieldLeft6.EditValue = layout.FieldLeft;
                sptFieldTop6.EditValue = layout.FieldTop;
                sptFieldWidth6.EditValue = layout.FieldWidth;
                sptFieldHeight6.EditValue = layout.FieldHeight;
                FieldBorderColor6.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness6.EditValue = layout.BorderThickness;
                sptFieldCornerRadius6.EditValue = layout.CornerRadius;
                sptFieldOpacity6.EditValue = layout.FieldOpacity;
                FieldForeColor6.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName6.EditValue = layout.FieldFontName;
                cmbFieldFontSize6.EditValue = layout.FieldFontSize;
                chkFieldFontBold6.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic6.IsChecked = layout.FieldFontItalic;
                chkHeader6.IsChecked = layout.HeaderVisible;
                txtHeader6.Text = layout.HeaderText;
                sptHeaderLeft6.EditValue = layout.HeaderLeft;
                sptHeaderTop6.EditValue = layout.HeaderTop;
                HeaderColor6.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName6.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize6.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold6.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic6.IsChecked = layout.HeaderFontItalic;
                // ApplyField6Layout takes the same null arguments as the earlier apply calls.
                ApplyField6Layout(null, null);
            }
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 7 uses App.FieldID7 and the controls suffixed 7.
            layout.Select(App.FieldID7);
            if (layout.Read())
            {
                chkField7.IsChecked = layout.FieldEnabled;
                chkFieldNotNull7.IsChecked = layout.FieldNotNull;
                sptFieldLeft7.EditValue = layout.FieldLeft;
                sptFieldTop7.EditValue = layout.FieldTop;
                sptFieldWidth7.EditValue = layout.FieldWidth;
                sptFieldHeight7.EditValue = layout.FieldHeight;
                FieldBorderColor7.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness7.EditValue = layout.BorderThickness;
                sptFieldCornerRadius7.EditValue = layout.CornerRadius;
                sptFieldOpacity7.EditValue = layout.FieldOpacity;
                FieldForeColor7.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName7.EditValue = layout.FieldFontName;
                cmbFieldFontSize7.EditValue = layout.FieldFontSize;
                chkFieldFontBold7.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic7.IsChecked = layout.FieldFontItalic;
                chkHeader7.IsChecked = layout.HeaderVisible;
                txtHeader7.Text = layout.HeaderText;
                sptHeaderLeft7.EditValue = layout.HeaderLeft;
                sptHeaderTop7.EditValue = layout.HeaderTop;
                HeaderColor7.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName7.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize7.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold7.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic7.IsChecked = layout.HeaderFontItalic;
                // From field 7 on, the method called after loading is named ApplyFieldNStyle
                // instead of ApplyFieldNLayout. It is still called with null arguments and only
                // after a successful Read, and any rename has to keep these four names matching
                // their declarations.
                ApplyField7Style(null, null);
            }
            // Close again runs on both the found and not-found paths before field 8 is started.
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 8 uses App.FieldID8 and the controls suffixed 8.
            layout.Select(App.FieldID8);
            if (layout.Read())
            {
                chkField8.IsChecked = layout.FieldEnabled;
                chkFieldNotNull8.IsChecked = layout.FieldNotNull;
                sptFieldLeft8.EditValue = layout.FieldLeft;
                sptFieldTop8.EditValue = layout.FieldTop;
                sptFieldWidth8.EditValue = layout.FieldWidth;
                sptFieldHeight8.EditValue = layout.FieldHeight;
                FieldBorderColor8.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness8.EditValue = layout.BorderThickness;
                sptFieldCornerRadius8.EditValue = layout.CornerRadius;
                sptFieldOpacity8.EditValue = layout.FieldOpacity;
                FieldForeColor8.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName8.EditValue = layout.FieldFontName;
                cmbFieldFontSize8.EditValue = layout.FieldFontSize;
                chkFieldFontBold8.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic8.IsChecked = layout.FieldFontItalic;
                chkHeader8.IsChecked = layout.HeaderVisible;
                txtHeader8.Text = layout.HeaderText;
                sptHeaderLeft8.EditValue = layout.HeaderLeft;
                sptHeaderTop8.EditValue = layout.HeaderTop;
                HeaderColor8.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName8.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize8.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold8.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic8.IsChecked = layout.HeaderFontItalic;
                // ApplyField8Style is reached after the header italic flag, the last value copied
                // for field 8.
                ApplyField8Style(null, null);
            }
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 9 uses App.FieldID9. Its three color strings are parsed in the same order as
            // in every other block: border, fore, then header.
            layout.Select(App.FieldID9);
            if (layout.Read())
            {
                chkField9.IsChecked = layout.FieldEnabled;
                chkFieldNotNull9.IsChecked = layout.FieldNotNull;
                sptFieldLeft9.EditValue = layout.FieldLeft;
                sptFieldTop9.EditValue = layout.FieldTop;
                sptFieldWidth9.EditValue = layout.FieldWidth;
                sptFieldHeight9.EditValue = layout.FieldHeight;
                FieldBorderColor9.Color = (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness9.EditValue = layout.BorderThickness;
                sptFieldCornerRadius9.EditValue = layout.CornerRadius;
                sptFieldOpacity9.EditValue = layout.FieldOpacity;
                FieldForeColor9.Color = (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName9.EditValue = layout.FieldFontName;
                cmbFieldFontSize9.EditValue = layout.FieldFontSize;
                chkFieldFontBold9.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic9.IsChecked = layout.FieldFontItalic;
                chkHeader9.IsChecked = layout.HeaderVisible;
                txtHeader9.Text = layout.HeaderText;
                sptHeaderLeft9.EditValue = layout.HeaderLeft;
                sptHeaderTop9.EditValue = layout.HeaderTop;
                HeaderColor9.Color = (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName9.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize9.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold9.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic9.IsChecked = layout.HeaderFontItalic;
                // ApplyField9Style runs once per successful load of field 9.
                ApplyField9Style(null, null);
            }
            layout.Close();
            layout = null;
            layout = new FieldLayout();
            // Field 10 uses App.FieldID10, the last ID this method reads. Fields beyond ten are
            // not loaded here.
            layout.Select(App.FieldID10);
            if (layout.Read())
            {
                chkField10.IsChecked = layout.FieldEnabled;
                chkFieldNotNull10.IsChecked = layout.FieldNotNull;
                sptFieldLeft10.EditValue = layout.FieldLeft;
                sptFieldTop10.EditValue = layout.FieldTop;
                sptFieldWidth10.EditValue = layout.FieldWidth;
                sptFieldHeight10.EditValue = layout.FieldHeight;
                // The color assignments in this block are wrapped over two lines but do the same
                // parse and unbox as in the other nine blocks.
                FieldBorderColor10.Color =
                    (Color) ColorConverter.ConvertFromString(layout.BorderColor);
                sptFieldBorderThickness10.EditValue = layout.BorderThickness;
                sptFieldCornerRadius10.EditValue = layout.CornerRadius;
                sptFieldOpacity10.EditValue = layout.FieldOpacity;
                FieldForeColor10.Color =
                    (Color) ColorConverter.ConvertFromString(layout.FieldForeColor);
                cmbFieldFontName10.EditValue = layout.FieldFontName;
                cmbFieldFontSize10.EditValue = layout.FieldFontSize;
                chkFieldFontBold10.IsChecked = layout.FieldFontBold;
                chkFieldFontItalic10.IsChecked = layout.FieldFontItalic;
                chkHeader10.IsChecked = layout.HeaderVisible;
                txtHeader10.Text = layout.HeaderText;
                sptHeaderLeft10.EditValue = layout.HeaderLeft;
                sptHeaderTop10.EditValue = layout.HeaderTop;
                HeaderColor10.Color =
                    (Color) ColorConverter.ConvertFromString(layout.HeaderColor);
                cmbHeaderFontName10.EditValue = layout.HeaderFontName;
                cmbHeaderFontSize10.EditValue = layout.HeaderFontSize;
                chkHeaderFontBold10.IsChecked = layout.HeaderFontBold;
                chkHeaderFontItalic10.IsChecked = layout.HeaderFontItalic;
                // ApplyField10Style is the final apply call. When it returns, every field that had
                // a record has been loaded and applied in order from 1 to 10.
                ApplyField10Style(null, null);
            }
            // Closing the tenth FieldLayout ends the method with no instance left open on the
            // normal path.
            layout.Close();
            layout = null;
        }
    }
}
