/*
 * Edits an ordered list of pictures, each a bitmap with a file name, width, height, left and top,
 * shown in a grid bound to mPictureData. Browse_Click loads a file into mBitmap and the preview,
 * Add_Click and Apply_Click copy the editor values into a list entry, and focusing a grid row
 * copies that entry back into the editor. Reordering and deleting renumber PictureID so it follows
 * the list position, and each edit made through these handlers raises the bubbling DataChanged
 * event. DoGetPassportPicture fills the list from PictureRecord storage, DoSavePassportPicture
 * writes it back, and DoDrawPicture renders it into a DrawingVisual.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using System.Windows.Media;
using PictureStorage;

namespace Client
{
    /// <summary>
    /// Interaction logic for ucPassportPicture.xaml
    /// </summary>
    public partial class ucPassportPicture : UserControl
    {
        /// <summary>
        /// Registered once in the static constructor with bubbling routing, so an ancestor element
        /// can handle DataChanged from any instance of this control.
        /// </summary>
        public static RoutedEvent DataChangedEvent;
        /// <summary>
        /// Holds the rows in display order and is the grid's items source. The row index doubles as
        /// the focused row handle in every handler below.
        /// </summary>
        private BindingList<PassportPictureData> mPictureData = new BindingList<PassportPictureData>();

        public event RoutedEventHandler DataChanged
        {
            add { AddHandler(DataChangedEvent, value); }
            remove { RemoveHandler(DataChangedEvent, value); }
        }

        /// <summary>
        /// Shared routed commands whose enablement comes from the CanExecute handlers in the region
        /// below.
        /// </summary>
        public static RoutedCommand AddCmd = new RoutedCommand();
        public static RoutedCommand MoveUpCmd = new RoutedCommand();
        public static RoutedCommand MoveDownCmd = new RoutedCommand();
        public static RoutedCommand DeleteCmd = new RoutedCommand();
        public static RoutedCommand ApplyCmd = new RoutedCommand();
        public static RoutedCommand CopyCmd = new RoutedCommand();

        /// <summary>
        /// The picture currently in the editor, set by Browse_Click or by focusing a row, and
        /// stored into entries by Add_Click and Apply_Click.
        /// </summary>
        private BitmapImage mBitmap;

        static ucPassportPicture()
        {
            DataChangedEvent = EventManager.RegisterRoutedEvent("DataChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPassportPicture));
        }

        public ucPassportPicture()
        {
            InitializeComponent();

            gridPicture.ItemsSource = mPictureData;
        }

        #region "Picture Commands"
        public void AddCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Keeps the Add command enabled only while fewer than ten pictures are listed.
            e.CanExecute = mPictureData.Count < 10;
        }

        private void MoveUpCanExecute(object e, CanExecuteRoutedEventArgs o)
        {
            // A handle of 0 is the first row, and a negative handle means no row is focused, so
            // both disable moving up.
            o.CanExecute = tvPicture.FocusedRowHandle > 0;
        }

        private void MoveDownCanExecute(object e, CanExecuteRoutedEventArgs o)
        {
            // For example, with three pictures, handles 0 and 1 enable the command and handle 2,
            // the last row, disables it.
            o.CanExecute = (tvPicture.FocusedRowHandle >= 0 && tvPicture.FocusedRowHandle < (mPictureData.Count - 1));
        }

        private void DeleteCanExecute(object e, CanExecuteRoutedEventArgs o)
        {
            o.CanExecute = tvPicture.FocusedRowHandle >= 0;
        }

        private void ApplyCanExecute(object e, CanExecuteRoutedEventArgs o)
        {
            o.CanExecute = tvPicture.FocusedRowHandle >= 0;
        }

        private void CopyCanExecute(object e, CanExecuteRoutedEventArgs o)
        {
            // Copying appends a row, so it obeys the same ten-picture limit as Add.
            o.CanExecute = tvPicture.FocusedRowHandle >= 0 && mPictureData.Count < 10;
        }
        #endregion

        /// <summary>
        /// Both arguments are ignored, which lets the click handlers call it with nulls.
        /// </summary>
        private void NotifyChanged(object sender, EditValueChangedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = DataChangedEvent;
            RaiseEvent(args);
        }

        /// <summary>
        /// Replaces everything stored under voucherID with the current list: existing records are
        /// deleted first, then each entry is saved as a new record numbered by its list position.
        /// </summary>
        public void DoSavePassportPicture(int voucherID)
        {
            PictureRecord objPassportPicture = new PictureRecord();

            objPassportPicture.DeleteById(voucherID);

            for (int i = 0; i < mPictureData.Count; i++)
            {
                // PictureID is rebuilt from the loop index rather than read from the entry, so the
                // stored numbering is 1, 2, 3 in list order.
                objPassportPicture = new PictureRecord
                {
                    NewRecord = true,
                    PassportID = voucherID,
                    PictureID = i + 1,
                    Picture = mPictureData[i].Picture,
                    PictureName = mPictureData[i].PictureFileName,
                    Width = mPictureData[i].Width,
                    Height = mPictureData[i].Height,
                    Left = mPictureData[i].Left,
                    Top = mPictureData[i].Top
                };
                objPassportPicture.Save2();
            }
        }


        /// <summary>
        /// Discards the current rows and reloads them in the order the reader returns them, keeping
        /// each stored PictureID. It does not raise DataChanged.
        /// </summary>
        public void DoGetPassportPicture(int voucherID)
        {
            mPictureData.Clear();

            PictureRecord objPictureData = new PictureRecord();

            objPictureData.OpenRecordReader(voucherID);

            while (objPictureData.ReadNext())
            {
                mPictureData.Add(new PassportPictureData
                {
                    PictureID = objPictureData.PictureID,
                    Picture = objPictureData.Picture,
                    PictureFileName = objPictureData.PictureName,
                    Width = objPictureData.Width,
                    Height = objPictureData.Height,
                    Left = objPictureData.Left,
                    Top = objPictureData.Top
                });
            }

            // The reader opened above is closed only after the loop has read every record.
            objPictureData.CloseReader();
            gridPicture.RefreshData();
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Title = "Select Picture File";
            open.DefaultExt = "*.*";
            open.Filter = "All Files (*.*)|*.*";

            if (open.ShowDialog() == false)
                return;

            // This image is only used to check the pixel size. A picture wider than 3840 or taller
            // than 2160 is rejected, and the text box, preview and mBitmap keep their earlier
            // values. A file that is not a picture is refused with the decoder's message.
            BitmapImage biTmp;
            try
            {
                // Decoding happens inside the try, so an unreadable or non-picture file shows its
                // message and ends the handler.
                biTmp = new BitmapImage(new Uri(open.FileName));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (biTmp.PixelWidth > 3840 || biTmp.PixelHeight > 2160)
            {
                MessageBox.Show("Picture's resolution " + biTmp.PixelWidth.ToString() + "x" + biTmp.PixelHeight.ToString() + " is too high. "
                    + "The recommended resolution is less or equal to 3840x2160 pixels.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            txtPassportPicture.Text = open.SafeFileName;
            // A fresh image is loaded from the same path for the editor, leaving biTmp as the
            // check-only copy.
            mBitmap = new BitmapImage(new Uri(open.FileName));
            imgPassportPicture.Source = mBitmap;
        }

        private void GridPicture_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            int rowHandle = tvPicture.FocusedRowHandle;
            // Negative handles mean no row is focused, and the upper bound skips a handle that no
            // longer matches a list entry, so the editor keeps its values in both cases.
            if (rowHandle >= 0 && rowHandle < mPictureData.Count)
            {
                txtPassportPicture.Text = mPictureData[rowHandle].PictureFileName;
                mBitmap = mPictureData[rowHandle].Picture;
                imgPassportPicture.Source = mBitmap;
                // Entries store doubles while the spin editors take decimals, so values are
                // converted here and converted back in Add_Click and Apply_Click.
                sptWidth.Value = (decimal)mPictureData[rowHandle].Width;
                sptHeight.Value = (decimal)mPictureData[rowHandle].Height;
                sptLeft.Value = (decimal)mPictureData[rowHandle].Left;
                sptTop.Value = (decimal)mPictureData[rowHandle].Top;
            }
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // An empty file name means Browse has not yet supplied a picture, so nothing is added
            // and focus goes to the browse button.
            if (txtPassportPicture.Text.Length == 0)
            {
                MessageBox.Show("Please select a file to upload.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                cmdBrowsePassportPicture.Focus();
                return;
            }
            mPictureData.Add(new PassportPictureData
            {
                PictureID = mPictureData.Count + 1,
                PictureFileName = txtPassportPicture.Text,
                Picture = mBitmap,
                Width = (double)sptWidth.Value,
                Height = (double)sptHeight.Value,
                Left = (double)sptLeft.Value,
                Top = (double)sptTop.Value
            });
            gridPicture.RefreshData();
            // Focus moves to the new last row.
            tvPicture.FocusedRowHandle = mPictureData.Count - 1;
            NotifyChanged(null, null);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (tvPicture.FocusedRowHandle < 0)
            {
                MessageBox.Show("No picture selected.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (MessageBox.Show("Delete the selected picture?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Removal shifts later rows up one place, so IDs are renumbered; deleting the
                // second of three pictures leaves IDs 1 and 2.
                mPictureData.RemoveAt(tvPicture.FocusedRowHandle);
                RenewPictureID();
                gridPicture.RefreshData();
                NotifyChanged(null, null);
            }
        }

        private void Up_Click(object sender, RoutedEventArgs e)
        {
            int rowHandle = tvPicture.FocusedRowHandle;
            if (rowHandle < 0)
            {
                MessageBox.Show("No picture selected.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (rowHandle == 0)
            {
                MessageBox.Show("Already first element.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            PassportPictureData pictureData = new PassportPictureData();
            // Swaps the focused entry with the one above it, for example entries 1 and 2 when row
            // 2 is focused, then renumbers so IDs follow the new order.
            pictureData = mPictureData[rowHandle - 1];
            mPictureData[rowHandle - 1] = mPictureData[rowHandle];
            mPictureData[rowHandle] = pictureData;

            RenewPictureID();
            gridPicture.RefreshData();
            NotifyChanged(null, null);
        }

        private void Down_Click(object sender, RoutedEventArgs e)
        {
            int rowHandle = tvPicture.FocusedRowHandle;
            if (rowHandle < 0)
            {
                MessageBox.Show("No picture selected.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (rowHandle == mPictureData.Count - 1)
            {
                MessageBox.Show("Already last element.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            PassportPictureData pictureData = new PassportPictureData();
            // Swaps the focused entry with the one below it, mirroring Up_Click.
            pictureData = mPictureData[rowHandle + 1];
            mPictureData[rowHandle + 1] = mPictureData[rowHandle];
            mPictureData[rowHandle] = pictureData;

            RenewPictureID();
            gridPicture.RefreshData();
            NotifyChanged(null, null);
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            int rowHandle = tvPicture.FocusedRowHandle;

            // The copy is appended at the end and shares the same BitmapImage object as the source
            // entry.
            mPictureData.Add(new PassportPictureData
            {
                PictureID = mPictureData.Count + 1,
                Picture = mPictureData[rowHandle].Picture,
                PictureFileName = mPictureData[rowHandle].PictureFileName,
                Width = mPictureData[rowHandle].Width,
                Height = mPictureData[rowHandle].Height,
                Left = mPictureData[rowHandle].Left,
                Top = mPictureData[rowHandle].Top
            });
            gridPicture.RefreshData();
            NotifyChanged(null, null);
        }

        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            int rowHandle = tvPicture.FocusedRowHandle;

            // Overwrites the focused entry in place with the editor's current picture, file name,
            // size and position.
            mPictureData[rowHandle].Picture = mBitmap;
            mPictureData[rowHandle].PictureFileName = txtPassportPicture.Text;
            mPictureData[rowHandle].Width = (double)sptWidth.Value;
            mPictureData[rowHandle].Height = (double)sptHeight.Value;
            mPictureData[rowHandle].Left = (double)sptLeft.Value;
            mPictureData[rowHandle].Top = (double)sptTop.Value;

            gridPicture.RefreshData();
            NotifyChanged(null, null);
        }

        /// <summary>
        /// Restores PictureID as the 1-based list position after a removal or swap.
        /// </summary>
        private void RenewPictureID()
        {
            for (int i = 0; i < mPictureData.Count; i++)
            {
                mPictureData[i].PictureID = i + 1;
            }
        }
        /// <summary>
        /// Builds a visual holding every picture at its stored rectangle, with the optional offsets
        /// added to left and top before scaling.
        /// </summary>
        public DrawingVisual DoDrawPicture(double dblOffsetX = 0, double dblOffsetY = 0)
        {
            DrawingVisual vPicture = new DrawingVisual();

            using (DrawingContext dc = vPicture.RenderOpen())
            {
                // Drawing runs from the last entry to the first, so the first entry is painted
                // last and covers any overlapping picture. Each coordinate is divided by
                // App.MMperPixel: with Left 10, offset 5 and MMperPixel 0.5, the x position is 30.
                for (int i = mPictureData.Count - 1; i >= 0; i--)
                    dc.DrawImage(mPictureData[i].Picture, new Rect((mPictureData[i].Left + dblOffsetX) / App.MMperPixel, (mPictureData[i].Top + dblOffsetY) / App.MMperPixel, mPictureData[i].Width / App.MMperPixel, mPictureData[i].Height / App.MMperPixel));
            }
            return vPicture;
        }
    }
    #region "Class for BindingList"
    /// <summary>
    /// A plain row object with no change notification, which is why each handler calls
    /// gridPicture.RefreshData after changing entries.
    /// </summary>
    public class PassportPictureData
    {
        public int PictureID { get; set; }
        public string PictureFileName { get; set; }
        public BitmapImage Picture { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
    }
    #endregion
}
