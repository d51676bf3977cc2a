using System.Windows;
using System.Windows.Media.Imaging;

namespace Client
{
    /// <summary>
    /// The sign-in session window: the guest's data handed over by frmQuery, and the ink canvas
    /// the guest writes on.
    /// </summary>
    public partial class frmSignin : Window
    {
        int guestID;
        string[] fields;
        string barcode, seat;
        BitmapImage photo;

        public frmSignin()
        {
            InitializeComponent();
        }

        public void DoSetData(int guestId, string field1, string field2, string field3, string field4, string field5, string field6, string field7, string field8, string field9, string field10, string barcode, string seat, BitmapImage photo)
        {
            guestID = guestId;
            fields = new string[] { field1, field2, field3, field4, field5, field6, field7, field8, field9, field10 };
            this.barcode = barcode;
            this.seat = seat;
            this.photo = photo;
        }

        public void DoDeleteGuestData()
        {
            guestID = 0;
            fields = null;
            barcode = "";
            seat = "";
            photo = null;
        }
    }
}
