/*
 * A barcode lookup dialog: the user types or scans a code, cmdQuery_Click cleans it, fetches the
 * matching guest records through App.ClientProxy and shows the first one. The guests array and
 * guestIndex are shared by ShowGuest and the four navigation handlers, which enable the
 * First/Previous/Next/Last buttons only for directions that can still move. guestID and barcode
 * mirror the record on screen, and cmdOK_Click hands that record to the owning window, which must
 * be a frmSignin because Owner is cast to it. Field labels and visibility come from the server
 * when the window loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using DevExpress.Xpf.Core;
using System.Windows.Threading;

namespace Client
{
    public partial class frmQuery : Window
    {
        /// <summary>
        /// guestID and barcode describe the record currently shown; both go back to 0 and "" on
        /// every query and reset, so an empty barcode means no record is selected.
        /// </summary>
        private int guestID = 0;
        private string barcode = "";
        /// <summary>
        /// Filled by each query; ShowGuest and the navigation handlers read it at guestIndex.
        /// </summary>
        private SigninService.ClientGuestData[] guests;
        private int guestIndex = 0;
        public frmQuery()
        {
            this.barcode = "";
            this.InitializeComponent();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty barcode means no query has produced a record since the last clear, so there
            // is nothing to pass on.
            if (this.barcode.Length == 0)
            {
                DXMessageBox.Show("No barcode selected!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // A guest whose presence the server already has is refused; otherwise the owner gets
            // all fields, the seat and the photo, decoded from bytes or replaced by the sample
            // image when Photo is null, before this dialog closes.
            if (App.ClientProxy.GuestPresenceExist(this.guestID))
            {
                DXMessageBox.Show("Guest already exists!", App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            ((frmSignin)base.Owner).DoSetData(this.guestID, this.txtField1.Text, this.txtField2.Text, this.txtField3.Text, this.txtField4.Text, this.txtField5.Text, this.txtField6.Text, this.txtField7.Text, this.txtField8.Text, this.txtField9.Text, this.txtField10.Text, this.barcode, this.txtSeat.Text, (this.guests[this.guestIndex].Photo == null) ? new BitmapImage(new Uri("Images/Sample_Image.jpg", UriKind.Relative)) : this.ByteArrayToImage(this.guests[this.guestIndex].Photo));
            base.Close();
        }

        private void cmdQuery_Click(object sender, RoutedEventArgs e)
        {
            // The cleaned text is written back into the box: parentheses go first, then each
            // shortest [..] span, so "AB(12)[x]C" becomes "AB12C".
            this.txtBarcode.Text = this.txtBarcode.Text.Replace("(", "");
            this.txtBarcode.Text = this.txtBarcode.Text.Replace(")", "");
            this.txtBarcode.Text = Regex.Replace(this.txtBarcode.Text, "\\[.*?\\]", "");
            // The blank check runs after stripping, so input made only of brackets does nothing;
            // the server still receives the cleaned text untrimmed.
            if (this.txtBarcode.Text.Trim().Length == 0)
            {
                return;
            }
            // The previous result is cleared before the server call, so a lookup that finds
            // nothing leaves a blank form that OK will refuse.
            this.guestID = 0;
            this.barcode = "";
            this.txtField1.Text = "";
            this.txtField2.Text = "";
            this.txtField3.Text = "";
            this.txtField4.Text = "";
            this.txtField5.Text = "";
            this.txtField6.Text = "";
            this.txtField7.Text = "";
            this.txtField8.Text = "";
            this.txtField9.Text = "";
            this.txtField10.Text = "";
            this.txtSeat.Text = "";
            this.imgPhoto.Source = null;
            this.tbPrompt.Text = "";
            this.tbPosition.Text = "";
            this.cmdFirstRecord.IsEnabled = false;
            this.cmdPreviousRecord.IsEnabled = false;
            this.cmdNextRecord.IsEnabled = false;
            this.cmdLastRecord.IsEnabled = false;
            this.guests = App.ClientProxy.ClientGetGuest(this.txtBarcode.Text);
            if (this.guests.Length == 0)
            {
                // The message uses the barcode label loaded from the server rather than a fixed
                // word.
                DXMessageBox.Show("No record found for " + this.tbBarcode.Text + ": " + this.txtBarcode.Text.Trim() + "!", App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (this.guests.Length != 0)
            {
                this.tbPrompt.Text = "Record(s): " + this.guests.Length + " record(s) found -";
            }
            // Reuses the first-record handler to show index 0 and set the buttons; it never reads
            // its sender or event arguments, so passing null is harmless.
            this.cmdFirstRecord_Click(null, null);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.DoGetFields();
            this.txtBarcode.Focus();
        }

        public void DoGetFields()
        {
            // Field definitions map to controls by ID: IDs up to 10 build names such as "tbField3"
            // and "lg3" for FindName, and the barcode, seat and photo IDs map to their own named
            // controls.
            List<SigninService.FieldData> list = App.ClientProxy.GetFields().ToList<SigninService.FieldData>();
            for (int i = 0; i < list.Count; i++)
            {
                // The casts need a TextBlock and UIElement with the built names to exist in the
                // XAML.
                if (list[i].FieldID <= 10)
                {
                    ((TextBlock)base.FindName("tbField" + list[i].FieldID.ToString())).Text = list[i].FieldName;
                    if (!list[i].Visible)
                    {
                        ((UIElement)base.FindName("lg" + list[i].FieldID.ToString())).Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ((UIElement)base.FindName("lg" + list[i].FieldID.ToString())).Visibility = Visibility.Visible;
                    }
                }
                if (list[i].FieldID == App.FIELD_BARCODE_ID)
                {
                    this.tbBarcode.Text = list[i].FieldName;
                    if (!list[i].Visible)
                    {
                        this.lgBarcode.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.lgBarcode.Visibility = Visibility.Visible;
                    }
                }
                if (list[i].FieldID == App.FIELD_SEAT_ID)
                {
                    this.tbSeat.Text = list[i].FieldName;
                    if (!list[i].Visible)
                    {
                        this.lgSeat.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.lgSeat.Visibility = Visibility.Visible;
                    }
                }
                // The photo has no label, so only its container's visibility is set.
                if (list[i].FieldID == App.FIELD_PHOTO_ID)
                {
                    if (!list[i].Visible)
                    {
                        this.lgPhoto.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.lgPhoto.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            // Return with non-blank raw text starts a query; cmdQuery_Click checks again after
            // stripping brackets.
            if (e.Key == Key.Return && this.txtBarcode.Text.Trim().Length > 0)
            {
                this.cmdQuery_Click(null, null);
            }
        }

        private void cmdReset_Click(object sender, RoutedEventArgs e)
        {
            // Same clearing as a query, plus the barcode box and focus; guests and guestIndex keep
            // their old values.
            this.guestID = 0;
            this.barcode = "";
            this.txtField1.Text = "";
            this.txtField2.Text = "";
            this.txtField3.Text = "";
            this.txtField4.Text = "";
            this.txtField5.Text = "";
            this.txtField6.Text = "";
            this.txtField7.Text = "";
            this.txtField8.Text = "";
            this.txtField9.Text = "";
            this.txtField10.Text = "";
            this.txtBarcode.Text = "";
            this.txtSeat.Text = "";
            this.imgPhoto.Source = null;
            this.tbPrompt.Text = "";
            this.tbPosition.Text = "";
            this.cmdFirstRecord.IsEnabled = false;
            this.cmdPreviousRecord.IsEnabled = false;
            this.cmdNextRecord.IsEnabled = false;
            this.cmdLastRecord.IsEnabled = false;
            this.txtBarcode.Focus();
        }

        private void cmdDeleteGuestData_Click(object sender, RoutedEventArgs e)
        {
            // Only an explicit No cancels; the owner performs the delete, and no guest ID is
            // passed from here.
            if (DXMessageBox.Show("Are you sure to delete?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }
            ((frmSignin)base.Owner).DoDeleteGuestData();
            base.Close();
        }

        private BitmapImage ByteArrayToImage(byte[] imageData)
        {
            // The stream is not closed here because, with the default cache option, the
            // BitmapImage may read it after EndInit.
            MemoryStream stream = new MemoryStream(imageData);
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = stream;
            bitmapImage.EndInit();
            return bitmapImage;
        }

        private void ShowGuest(int index)
        {
            // Callers always set guestIndex to index first, and the position text relies on that.
            this.guestID = this.guests[index].GuestID;
            this.barcode = this.guests[index].Barcode;
            this.txtField1.Text = this.guests[index].Field1;
            this.txtField2.Text = this.guests[index].Field2;
            this.txtField3.Text = this.guests[index].Field3;
            this.txtField4.Text = this.guests[index].Field4;
            this.txtField5.Text = this.guests[index].Field5;
            this.txtField6.Text = this.guests[index].Field6;
            this.txtField7.Text = this.guests[index].Field7;
            this.txtField8.Text = this.guests[index].Field8;
            this.txtField9.Text = this.guests[index].Field9;
            this.txtField10.Text = this.guests[index].Field10;
            this.txtSeat.Text = this.guests[index].Seat;
            // A single result hides the counter; 3 records at index 1 show "Record 2 out of 3
            // record(s)".
            if (this.guests.Length > 1)
            {
                this.tbPosition.Text = "Record " + (this.guestIndex + 1).ToString() + " out of " + this.guests.Length.ToString() + " record(s)";
            }
            else
            {
                this.tbPosition.Text = "";
            }
            if (this.guests[index].Photo != null)
            {
                this.imgPhoto.Source = this.ByteArrayToImage(this.guests[index].Photo);
                return;
            }
            // Records without photo bytes show the bundled sample image.
            this.imgPhoto.Source = new BitmapImage(new Uri("Images/Sample_Image.jpg", UriKind.Relative));
        }

        private void cmdFirstRecord_Click(object sender, RoutedEventArgs e)
        {
            this.guestIndex = 0;
            this.ShowGuest(this.guestIndex);
            this.cmdFirstRecord.IsEnabled = false;
            this.cmdPreviousRecord.IsEnabled = false;
            // With one record Next and Last stay as they were, which after a query is disabled.
            if (this.guests.Length > 1)
            {
                this.cmdNextRecord.IsEnabled = true;
                this.cmdLastRecord.IsEnabled = true;
            }
        }

        private void cmdPreviousRecord_Click(object sender, RoutedEventArgs e)
        {
            // Already at the first record, so nothing changes.
            if (this.guestIndex == 0)
            {
                return;
            }
            this.guestIndex--;
            this.ShowGuest(this.guestIndex);
            if (this.guestIndex == 0)
            {
                this.cmdFirstRecord.IsEnabled = false;
                this.cmdPreviousRecord.IsEnabled = false;
            }
            // After stepping back a later record always exists, so Next and Last are enabled.
            this.cmdNextRecord.IsEnabled = true;
            this.cmdLastRecord.IsEnabled = true;
        }

        private void cmdNextRecord_Click(object sender, RoutedEventArgs e)
        {
            // At the last record the click is ignored; with 3 records index 1 moves to 2 and then
            // Next and Last turn off.
            if (this.guestIndex == this.guests.Length - 1)
            {
                return;
            }
            this.guestIndex++;
            this.ShowGuest(this.guestIndex);
            this.cmdFirstRecord.IsEnabled = true;
            this.cmdPreviousRecord.IsEnabled = true;
            if (this.guestIndex == this.guests.Length - 1)
            {
                this.cmdNextRecord.IsEnabled = false;
                this.cmdLastRecord.IsEnabled = false;
            }
        }

        private void cmdLastRecord_Click(object sender, RoutedEventArgs e)
        {
            // Jumps to the final index; only First and Previous stay usable.
            this.guestIndex = this.guests.Length - 1;
            this.ShowGuest(this.guestIndex);
            this.cmdFirstRecord.IsEnabled = true;
            this.cmdPreviousRecord.IsEnabled = true;
            this.cmdNextRecord.IsEnabled = false;
            this.cmdLastRecord.IsEnabled = false;
        }
    }
}
