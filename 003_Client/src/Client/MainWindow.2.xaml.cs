/*
 * Fills the main window's button settings controls from stored button records, one record per
 * button ID held on App. For each of six buttons it opens a ButtonRecord, reads one row, and
 * copies visibility, picture, position, opacity and layer into that button's checkbox, image, spin
 * editors and combo box. It also stores the picture in a window field, then closes the reader.
 * Once all six are loaded, it calls the six layout methods in the same order.
 */
namespace Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region Methods: Private

        /// <summary>
        /// Each button goes through the same open, read, copy, close sequence. If a button's record
        /// yields no row, its controls are left untouched and keep whatever values they held before
        /// this call.
        /// </summary>
        private void LoadButtonSettings()
        {
            // 捕获按钮
            var captureButton = new ButtonStorage.ButtonRecord();
            // LoadRecord must run before ReadNextRecord, because the ID chosen here decides which
            // stored button the later reads return.
            captureButton.LoadRecord(App.CaptureButtonID);

            // Only one row is read per button; any further rows the lookup might return are never
            // consumed.
            if (captureButton.ReadNextRecord())
            {
                this.chkCaptureButton.IsChecked = captureButton.Visible;
                // The same picture object is assigned to this window field and to the image
                // control below. A null picture sets both to null.
                this.saveIcon = captureButton.Picture;

                this.imgCaptureButton.Source = captureButton.Picture;
                // With no picture, the image Source becomes null and Width and Height keep their
                // earlier values. Otherwise the control takes the bitmap's pixel size; for
                // example, a 64 by 48 pixel picture gives Width 64 and Height 48.
                if (captureButton.Picture != null)
                {
                    this.imgCaptureButton.Width = captureButton.Picture.PixelWidth;
                    this.imgCaptureButton.Height = captureButton.Picture.PixelHeight;
                }

                this.sptCaptureButtonLeft.EditValue = captureButton.Left;
                this.sptCaptureButtonTop.EditValue = captureButton.Top;
                this.sptCaptureButtonOpacity.EditValue = captureButton.Opacity;
                // The layer number from GetLayer is used directly as the combo box position, so
                // layer 0 selects the first entry.
                this.cmbAnimationCaptureButton.SelectedIndex = captureButton.GetLayer();
            }
            // The reader is closed whether or not a row was found, and before the next button's
            // record is opened.
            captureButton.CloseReader();

            // 重拍按钮
            var recaptureButton = new ButtonStorage.ButtonRecord();
            // Same steps as the capture button, using this button's ID, controls and picture
            // field.
            recaptureButton.LoadRecord(App.RecaptureButtonID);

            if (recaptureButton.ReadNextRecord())
            {
                this.chkRecaptureButton.IsChecked = recaptureButton.Visible;
                this.queryIcon = recaptureButton.Picture;

                this.imgRecaptureButton.Source = recaptureButton.Picture;
                if (recaptureButton.Picture != null)
                {
                    this.imgRecaptureButton.Width = recaptureButton.Picture.PixelWidth;
                    this.imgRecaptureButton.Height = recaptureButton.Picture.PixelHeight;
                }

                this.sptRecaptureButtonLeft.EditValue = recaptureButton.Left;
                this.sptRecaptureButtonTop.EditValue = recaptureButton.Top;
                this.sptRecaptureButtonOpacity.EditValue = recaptureButton.Opacity;
                this.cmbAnimationRecaptureButton.SelectedIndex = recaptureButton.GetLayer();
            }
            recaptureButton.CloseReader();

            // 着色按钮
            var writeColorButton = new ButtonStorage.ButtonRecord();
            // Same sequence again, this time for the write colour button's ID and controls.
            writeColorButton.LoadRecord(App.WriteColorButtonID);

            if (writeColorButton.ReadNextRecord())
            {
                this.chkWriteColorButton.IsChecked = writeColorButton.Visible;
                this.backIcon = writeColorButton.Picture;

                this.imgWriteColorButton.Source = writeColorButton.Picture;
                if (writeColorButton.Picture != null)
                {
                    this.imgWriteColorButton.Width = writeColorButton.Picture.PixelWidth;
                    this.imgWriteColorButton.Height = writeColorButton.Picture.PixelHeight;
                }

                this.sptWriteColorButtonLeft.EditValue = writeColorButton.Left;
                this.sptWriteColorButtonTop.EditValue = writeColorButton.Top;
                this.sptWriteColorButtonOpacity.EditValue = writeColorButton.Opacity;
                this.cmbAnimationWriteColorButton.SelectedIndex = writeColorButton.GetLayer();
            }
            writeColorButton.CloseReader();

            // 重写按钮
            var rewriteButton = new ButtonStorage.ButtonRecord();
            // Same sequence for the rewrite button.
            rewriteButton.LoadRecord(App.RewriteButtonID);

            if (rewriteButton.ReadNextRecord())
            {
                this.chkRewriteButton.IsChecked = rewriteButton.Visible;
                this.frameIcon = rewriteButton.Picture;

                this.imgRewriteButton.Source = rewriteButton.Picture;
                if (rewriteButton.Picture != null)
                {
                    this.imgRewriteButton.Width = rewriteButton.Picture.PixelWidth;
                    this.imgRewriteButton.Height = rewriteButton.Picture.PixelHeight;
                }

                this.sptRewriteButtonLeft.EditValue = rewriteButton.Left;
                this.sptRewriteButtonTop.EditValue = rewriteButton.Top;
                this.sptRewriteButtonOpacity.EditValue = rewriteButton.Opacity;
                this.cmbAnimationRewriteButton.SelectedIndex = rewriteButton.GetLayer();
            }
            rewriteButton.CloseReader();

            // 保存按钮
            var saveButton = new ButtonStorage.ButtonRecord();
            // Same sequence for the save button.
            saveButton.LoadRecord(App.SaveButtonID);

            if (saveButton.ReadNextRecord())
            {
                this.chkSaveButton.IsChecked = saveButton.Visible;
                this.maskIcon = saveButton.Picture;

                this.imgSaveButton.Source = saveButton.Picture;
                if (saveButton.Picture != null)
                {
                    this.imgSaveButton.Width = saveButton.Picture.PixelWidth;
                    this.imgSaveButton.Height = saveButton.Picture.PixelHeight;
                }

                this.sptSaveButtonLeft.EditValue = saveButton.Left;
                this.sptSaveButtonTop.EditValue = saveButton.Top;
                this.sptSaveButtonOpacity.EditValue = saveButton.Opacity;
                this.cmbAnimationSaveButton.SelectedIndex = saveButton.GetLayer();
            }
            saveButton.CloseReader();

            // 查询按钮
            var queryButton = new ButtonStorage.ButtonRecord();
            // Same sequence for the query button, the last of the six.
            queryButton.LoadRecord(App.QueryButtonID);

            if (queryButton.ReadNextRecord())
            {
                this.chkQueryButton.IsChecked = queryButton.Visible;
                this.queryButtonPicture = queryButton.Picture;

                this.imgQueryButton.Source = queryButton.Picture;
                if (queryButton.Picture != null)
                {
                    this.imgQueryButton.Width = queryButton.Picture.PixelWidth;
                    this.imgQueryButton.Height = queryButton.Picture.PixelHeight;
                }

                this.sptQueryButtonLeft.EditValue = queryButton.Left;
                this.sptQueryButtonTop.EditValue = queryButton.Top;
                this.sptQueryButtonOpacity.EditValue = queryButton.Opacity;
                this.cmbAnimationQueryButton.SelectedIndex = queryButton.GetLayer();
            }
            // After this close, none of the six readers is still open when the layout calls below
            // run.
            queryButton.CloseReader();

            // The layout methods run only after every button's controls have been filled, in the
            // same order as the loads. Each is called with null for both arguments, so nothing in
            // them can depend on a sender or event data from this call.
            this.ApplyCaptureButtonLayout(null, null);
            this.ApplyRecaptureButtonLayout(null, null);
            this.ApplyWriteColorButtonLayout(null, null);
            this.ApplyRewriteButtonLayout(null, null);
            this.ApplySaveButtonLayout(null, null);
            this.ApplyQueryButtonLayout(null, null);
        }

        #endregion
    }
}
