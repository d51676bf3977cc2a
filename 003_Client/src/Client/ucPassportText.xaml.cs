/*
 * Edits an ordered list of text items for one passport ID, using a DevExpress grid that lists the
 * items and a set of editors that hold one item's values. Selecting a row copies that item into
 * the editors. The add, apply, copy, delete and move handlers write the editors or the list back,
 * renumber TextID where order changes, refresh the grid and raise the bubbling DataChanged event.
 * DoGetPassportText fills the list from TextElement records, and DoSavePassportText replaces those
 * records with the list in its current order. DoDrawText renders every item into a DrawingVisual.
 */
using DevExpress.Xpf.Editors;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using TextLayers;

namespace Client
{
    /// <summary>
    /// Interaction logic for ucPassportText.xaml
    /// </summary>
    public partial class ucPassportText : UserControl
    {
        /// <summary>
        /// Handlers use tvText.FocusedRowHandle directly as an index into this list, so they assume
        /// grid row handles and list positions coincide.
        /// </summary>
        private BindingList<PassportTextData> gPassportText;

        /// <summary>
        /// Registered with bubble routing, so the event travels up the element tree from this
        /// control and any ancestor can handle it without holding a reference to the control.
        /// </summary>
        public static readonly RoutedEvent DataChangedEvent = EventManager.RegisterRoutedEvent("DataChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPassportText));
        public event RoutedEventHandler DataChanged
        {
            add { this.AddHandler(ucPassportText.DataChangedEvent, value); }
            remove { this.RemoveHandler(ucPassportText.DataChangedEvent, value); }
        }
        /// <summary>
        /// The sender and arguments are not used, so the handlers below call it with two nulls
        /// after changing the list; its signature also fits an editor's EditValueChanged handler. A
        /// fresh RoutedEventArgs carrying DataChangedEvent is raised from this control each time.
        /// </summary>
        private void OnDataChanged(object sender, EditValueChangedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            newEventArgs.RoutedEvent = ucPassportText.DataChangedEvent;
            RaiseEvent(newEventArgs);
        }

        #region Commands
        /// <summary>
        /// Each command has a canExecuted handler below that reads the focused row handle and the
        /// item count.
        /// </summary>
        public static readonly RoutedCommand AddCmd = new RoutedCommand();
        public static readonly RoutedCommand MoveUpCmd = new RoutedCommand();
        public static readonly RoutedCommand MoveDownCmd = new RoutedCommand();
        public static readonly RoutedCommand DeleteCmd = new RoutedCommand();
        public static readonly RoutedCommand ApplyCmd = new RoutedCommand();
        public static readonly RoutedCommand CopyCmd = new RoutedCommand();

        /// <summary>
        /// Items are capped at 100: with 99 items Add is enabled, with 100 it is not.
        /// </summary>
        private void canExecutedAdd(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (gPassportText.Count < 100);
        }

        private void canExecutedMoveUp(object sender, CanExecuteRoutedEventArgs e)
        {
            // Moving up needs a focused row that is not the first, so handle 0 and negative
            // handles both disable it.
            e.CanExecute = (tvText.FocusedRowHandle > 0);
        }

        private void canExecutedMoveDown(object sender, CanExecuteRoutedEventArgs e)
        {
            // With three items, handles 0 and 1 enable moving down; handle 2 is the last row and a
            // negative handle means no row, so both disable it.
            e.CanExecute = (tvText.FocusedRowHandle >= 0 && tvText.FocusedRowHandle < gPassportText.Count - 1);
        }

        private void canExecutedDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            // A negative handle is treated throughout as no row focused.
            e.CanExecute = (tvText.FocusedRowHandle >= 0);
        }

        private void canExecutedApply(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (tvText.FocusedRowHandle >= 0);
        }

        private void canExecutedCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy needs both a source row and room under the same 100-item cap as Add.
            e.CanExecute = (tvText.FocusedRowHandle >= 0 && gPassportText.Count < 100);
        }
        #endregion

        #region "Validate"
        /// <summary>
        /// A value counts as valid only when it parses as a double of at least 1: "12" passes,
        /// "0.5" fails the range check, and "abc" throws inside Parse, which the catch turns into
        /// the same error.
        /// </summary>
        private void cmbFontSize_Validate(object sender, ValidationEventArgs e)
        {
            string s = Convert.ToString(e.Value);
            try
            {
                if (double.Parse(s) < 1)
                {
                    e.IsValid = false;
                    e.ErrorContent = "ขนาดอักษรไม่ถูกต้อง";
                }
            }
            catch
            {
                e.IsValid = false;
                e.ErrorContent = "ขนาดอักษรไม่ถูกต้อง";
            }
        }

        /// <summary>
        /// Null and the empty string are refused; a text made only of spaces has a length above
        /// zero and passes.
        /// </summary>
        private void txtContent_Validate(object sender, ValidationEventArgs e)
        {
            if (e.Value == null)
            {
                e.IsValid = false;
                e.ErrorContent = "ข้อความไม่ถูกต้อง";
            }
            else if (e.Value.ToString().Length == 0)
            {
                e.IsValid = false;
                e.ErrorContent = "ข้อความไม่ถูกต้อง";
            }
        }
        #endregion

        /// <summary>
        /// The list is created before InitializeComponent, so handlers that read gPassportText,
        /// such as the CanExecute checks, find a list rather than null if they run during it. The
        /// grid is then bound to this same instance, which the other methods change in place.
        /// </summary>
        public ucPassportText()
        {
            gPassportText = new BindingList<PassportTextData>();
            InitializeComponent();
            gridText.ItemsSource = gPassportText;
        }
        /// <summary>
        /// Replaces rather than merges: every stored record for the passport is deleted first. Each
        /// list item is then saved as a new record whose TextID is its position plus one, so the
        /// stored order and numbering follow the list whatever TextID the items hold.
        /// </summary>
        public void DoSavePassportText(int passportID)
        {
            TextElement DBPassportText = new TextElement();
            DBPassportText.DeleteById(passportID);
            for (int i = 0; i < gPassportText.Count; i++)
            {
                new TextElement()
                {
                    NewRecord = true,
                    PassportID = passportID,
                    TextID = i + 1,
                    Text = gPassportText[i].Text,
                    FontName = gPassportText[i].FontName,
                    FontSize = gPassportText[i].FontSize,
                    FontBold = gPassportText[i].FontBold,
                    FontItalic = gPassportText[i].FontItalic,
                    Color = gPassportText[i].Color,
                    Left = gPassportText[i].Left,
                    Top = gPassportText[i].Top,
                    Direction = gPassportText[i].Direction,
                    Angle = gPassportText[i].Angle,
                }.Save();
            }
        }

        /// <summary>
        /// The list is cleared first, so a passport with no records leaves an empty grid. Items
        /// keep the TextID read from each record and appear in the order the reader returns them.
        /// DirectionText gets one label for Direction 0 and the other label for any other value.
        /// The reader is closed after the loop has read every record.
        /// </summary>
        public void DoGetPassportText(int passportID)
        {
            gPassportText.Clear();
            TextElement DBPassportText = new TextElement();
            DBPassportText.QueryById(passportID);
            while (DBPassportText.ReadRecord())
            {
                gPassportText.Add(
                    new PassportTextData()
                    {
                        TextID = DBPassportText.TextID,
                        Text = DBPassportText.Text,
                        FontName = DBPassportText.FontName,
                        FontSize = DBPassportText.FontSize,
                        FontItalic = DBPassportText.FontItalic,
                        FontBold = DBPassportText.FontBold,
                        Color = DBPassportText.Color,
                        Left = DBPassportText.Left,
                        Top = DBPassportText.Top,
                        Direction = DBPassportText.Direction,
                        Angle = DBPassportText.Angle,
                        DirectionText = (DBPassportText.Direction == 0) ? "แนวนอน" : "แนวตั้ง",
                    }
                );
            }
            DBPassportText.CloseReader();
            gridText.RefreshData();
        }

        /// <summary>
        /// Restores the rule that each item's TextID equals its position plus one; it is called
        /// after delete and moves, which change positions.
        /// </summary>
        private void ReNumberTextID()
        {
            for (int i = 0; i < gPassportText.Count; i++)
            {
                gPassportText[i].TextID = i + 1;
            }
        }

        /// <summary>
        /// An empty text, or a font size that is not a number, is refused here as well, because the
        /// editors' validation does not stop the button from running. The new item's TextID is its position plus one, counted before the
        /// Add.
        /// </summary>
        private void cmdAdd_Click(object sender, RoutedEventArgs e)
        {
            if (txtContent.Text.Length == 0)
            {
                MessageBox.Show("ข้อความไม่ถูกต้อง", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                txtContent.Focus();
                return;
            }
            if (!double.TryParse(Convert.ToString(cmbFontSize.EditValue), out double fontSize))
            {
                MessageBox.Show("ขนาดอักษรไม่ถูกต้อง", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                cmbFontSize.Focus();
                return;
            }
            gPassportText.Add(new PassportTextData()
            {
                TextID = gPassportText.Count + 1,
                Text = txtContent.Text,
                FontName = cmbFontName.Text,
                FontSize = fontSize,
                FontItalic = chkItalic.IsChecked.Value,
                FontBold = chkBold.IsChecked.Value,
                Color = pupColor.Color.ToString(),
                Left = (double)sptLeft.Value,
                Top = (double)sptTop.Value,
                Direction = cmbDirection.SelectedIndex,
                Angle = (double)sptAngle.Value,
                DirectionText = cmbDirection.Text,
            });
            gridText.RefreshData();
            // Focuses the new last row; the Add has already raised Count, so Count - 1 is the new
            // item's index.
            tvText.FocusedRowHandle = gPassportText.Count - 1;
            OnDataChanged(null, null);
        }
        private void cmdDelete_Click(object sender, RoutedEventArgs e)
        {
            if (tvText.FocusedRowHandle < 0)
            {
                MessageBox.Show("กรุณาเลือกข้อความก่อน", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (MessageBox.Show("ท่านต้องการ ลบข้อความ นี้?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Deleting the middle of three items leaves two items with TextIDs 1 and 3 until
                // ReNumberTextID sets them to 1 and 2.
                gPassportText.RemoveAt(tvText.FocusedRowHandle);
                ReNumberTextID();
                gridText.RefreshData();
                OnDataChanged(null, null);
            }
        }
        private void cmdUp_Click(object sender, RoutedEventArgs e)
        {
            int index = tvText.FocusedRowHandle;
            if (index < 0)
            {
                MessageBox.Show("กรุณาเลือกข้อความก่อน", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (index == 0)
            {
                MessageBox.Show("เป็นข้อความลำดับแรกแล้ว", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // Swaps the focused item with the one above it through the list indexer. Moving the
            // item at index 2 up puts it at index 1, and renumbering then gives the pair TextIDs 2
            // and 3 to match their new positions.
            PassportTextData t = new PassportTextData();
            t = gPassportText[index - 1];
            gPassportText[index - 1] = gPassportText[index];
            gPassportText[index] = t;
            ReNumberTextID();
            gridText.RefreshData();
            OnDataChanged(null, null);
        }
        private void cmdDown_Click(object sender, RoutedEventArgs e)
        {
            int index = tvText.FocusedRowHandle;
            if (index < 0)
            {
                MessageBox.Show("กรุณาเลือกข้อความก่อน", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (index == gPassportText.Count - 1)
            {
                MessageBox.Show("เป็นข้อความลำดับสุดท้ายแล้ว", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // The focused item trades places with the one below it; the last-row case was refused
            // above, so index + 1 is always in range here.
            PassportTextData t = new PassportTextData();
            t = gPassportText[index + 1];
            gPassportText[index + 1] = gPassportText[index];
            gPassportText[index] = t;
            ReNumberTextID();
            gridText.RefreshData();
            OnDataChanged(null, null);
        }
        private void cmdCopy_Click(object sender, RoutedEventArgs e)
        {
            int index = tvText.FocusedRowHandle;
            // The copy is appended at the end of the list rather than beside its source. Its
            // TextID is therefore Count + 1, computed before the Add, and the existing numbering
            // stays intact. Every field, DirectionText included, comes from the source item, not
            // from the editors.
            gPassportText.Add(new PassportTextData()
            {
                TextID = gPassportText.Count + 1,
                Text = gPassportText[index].Text,
                FontName = gPassportText[index].FontName,
                FontSize = gPassportText[index].FontSize,
                FontItalic = gPassportText[index].FontItalic,
                FontBold = gPassportText[index].FontBold,
                Color = gPassportText[index].Color,
                Left = gPassportText[index].Left,
                Top = gPassportText[index].Top,
                Direction = gPassportText[index].Direction,
                Angle = gPassportText[index].Angle,
                DirectionText = gPassportText[index].DirectionText
            });
            gridText.RefreshData();
            OnDataChanged(null, null);
        }
        private void cmdApply_Click(object sender, RoutedEventArgs e)
        {
            int index = tvText.FocusedRowHandle;
            // A size that is not a number is refused before the item is changed.
            if (!double.TryParse(Convert.ToString(cmbFontSize.EditValue), out double fontSize))
            {
                MessageBox.Show("ขนาดอักษรไม่ถูกต้อง", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                cmbFontSize.Focus();
                return;
            }
            // Writes every editor value over the focused item in place. DirectionText is derived
            // from the selected index with the same mapping DoGetPassportText uses, rather than
            // taken from the combo's text as cmdAdd does.
            gPassportText[index].Text = txtContent.Text;
            gPassportText[index].FontName = cmbFontName.Text;
            gPassportText[index].FontSize = fontSize;
            gPassportText[index].Color = pupColor.Color.ToString();
            gPassportText[index].Direction = cmbDirection.SelectedIndex;
            gPassportText[index].DirectionText = (cmbDirection.SelectedIndex == 0) ? "แนวนอน" : "แนวตั้ง";
            gPassportText[index].Angle = (double)sptAngle.Value;
            gPassportText[index].FontBold = chkBold.IsChecked.Value;
            gPassportText[index].FontItalic = chkItalic.IsChecked.Value;
            gPassportText[index].Left = (double)sptLeft.Value;
            gPassportText[index].Top = (double)sptTop.Value;
            gridText.RefreshData();
            OnDataChanged(null, null);
        }

        /// <summary>
        /// Loads the newly focused item into the editors, the reverse of cmdApply_Click. The bounds
        /// check skips handles that are negative or past the end of the list.
        /// </summary>
        private void GridView_CurrentItemChanged(object sender, DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e)
        {
            int index = tvText.FocusedRowHandle;
            if (index >= 0 && index < gPassportText.Count)
            {
                txtContent.Text = gPassportText[index].Text;
                cmbFontName.EditValue = gPassportText[index].FontName;
                cmbFontSize.EditValue = gPassportText[index].FontSize.ToString();
                // Color is stored as the string from Color.ToString(), which has the #AARRGGBB
                // form, and ColorConverter parses that form back into a Color.
                pupColor.Color = (Color)ColorConverter.ConvertFromString(gPassportText[index].Color);
                cmbDirection.SelectedIndex = gPassportText[index].Direction;
                // The spin editors hold decimal values while the item holds doubles, hence the
                // casts here and the opposite casts when items are added or applied.
                sptAngle.Value = (decimal)gPassportText[index].Angle;
                chkBold.IsChecked = gPassportText[index].FontBold;
                chkItalic.IsChecked = gPassportText[index].FontItalic;
                sptLeft.Value = (decimal)gPassportText[index].Left;
                sptTop.Value = (decimal)gPassportText[index].Top;
            }
        }

        /// <summary>
        /// Builds one DrawingVisual with every item drawn into it; the optional offsets shift all
        /// items by the same amount, in the units of Left and Top.
        /// </summary>
        public DrawingVisual DoDrawText(double dblOffsetX = 0.0, double dblOffsetY = 0.0)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext context = drawingVisual.RenderOpen())
            {
                // Items are drawn from last to first, and later drawing covers earlier drawing, so
                // where texts overlap the item with TextID 1 ends up on top.
                for (int i = gPassportText.Count - 1; i >= 0; i--)
                {
                    string Text = gPassportText[i].Text;
                    // Direction 1 passes the text through App.DoVerticalText before layout; any
                    // other value draws it unchanged.
                    if (gPassportText[i].Direction == 1)
                        Text = App.DoVerticalText(Text);

                    // The constructor's size of 32 is replaced at once by SetFontSize, which
                    // applies the item's own size to the whole text. The culture is fixed to en-us
                    // whatever the user's settings are.
                    FormattedText formattedText = new FormattedText(Text,
                    System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                     System.Windows.FlowDirection.LeftToRight,
                     new Typeface(gPassportText[i].FontName),
                     32,
                     new SolidColorBrush((Color)ColorConverter.ConvertFromString(gPassportText[i].Color)));
                    formattedText.SetFontSize(gPassportText[i].FontSize);
                    if (gPassportText[i].FontBold)
                        formattedText.SetFontWeight(FontWeights.Bold);
                    if (gPassportText[i].FontItalic)
                        formattedText.SetFontStyle(FontStyles.Italic);
                    // The rotation pivots on the text origin, offset included.
                    RotateTransform rotate = new RotateTransform(gPassportText[i].Angle, (gPassportText[i].Left + dblOffsetX) / App.MMperPixel, (gPassportText[i].Top + dblOffsetY) / App.MMperPixel);
                    // Positions are divided by App.MMperPixel to get drawing coordinates: with
                    // Left 10, an X offset of 5 and MMperPixel 0.5, the text is drawn at x = 30.
                    // The Pop after each item keeps one item's rotation from applying to the next.
                    context.PushTransform(rotate);
                    context.DrawText(formattedText, new Point((gPassportText[i].Left + dblOffsetX) / App.MMperPixel, (gPassportText[i].Top + dblOffsetY) / App.MMperPixel));
                    context.Pop();
                }
            }
            return drawingVisual;
        }

        /// <summary>
        /// When the command comes from a TableView, it is disabled and marked handled so routing
        /// stops there; for any other sender the arguments are left untouched.
        /// </summary>
        private void ccmdCustomRowFilter_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (sender is DevExpress.Xpf.Grid.TableView)
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }
    }
    #region "Class for BindingList"
    /// <summary>
    /// Holds one text item as the grid shows it and as DoSavePassportText writes it. It raises no
    /// property-change notifications, so the handlers follow in-place edits with
    /// gridText.RefreshData().
    /// </summary>
    public class PassportTextData
    {
        public int TextID { get; set; }
        public string Text { get; set; }
        public string FontName { get; set; }
        public double FontSize { get; set; }
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public string Color { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        /// <summary>
        /// 0 and 1 are the values the code tests: DoDrawText treats 1 as vertical, and
        /// DirectionText maps 0 to one label and every other value to the other label.
        /// </summary>
        public int Direction { get; set; }
        public double Angle { get; set; }
        public string DirectionText { get; set; }
    }
    #endregion
}
