/*
 * Stores one button's visibility, position, opacity, layer and picture as a row of tbl_picture on
 * App.ConnectionProject. Saving fills a DataSet with the row keyed by ButtonID, then inserts or
 * updates it depending on NewRecord. Reading takes two steps: a Load method opens a query into
 * dbReader, ReadNextRecord copies one row per call into the properties, and CloseReader ends it.
 * Pictures are kept as PNG bytes and converted by the two static helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Data.SQLite;
using System.Data;
using System.Timers;
using System.Windows.Media.Imaging;


// All DevExpress components.
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;

using Client;

namespace ButtonStorage
{
    internal class ButtonRecord
    {
        /// <summary>
        /// Null until one of the Load methods runs, so ReadNextRecord and CloseReader need a Load
        /// call first.
        /// </summary>
        private SQLiteDataReader dbReader;

        /// <summary>
        /// Only Visible gets a default; the numbers start at 0 and Picture at null.
        /// </summary>
        public ButtonRecord()
        {
            Visible = true;
        }

        /// <summary>
        /// Chooses in SaveToDatabase whether a new row is added (insert) or the fetched row is
        /// edited (update).
        /// </summary>
        public bool NewRecord { get; set; }

        public int ButtonID { get; set; }
        public bool Visible { get; set; }
        public BitmapImage Picture { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public double Opacity { get; set; }
        /// <summary>
        /// The layer number, written to and read from the ptTabClientID column.
        /// </summary>
        private int _nTabClientID;
        public int GetLayer() { return _nTabClientID; }
        public void SetLayer(int nLayer) { _nTabClientID = nLayer; }

        /// <summary>
        /// Puts the image in as a single frame and returns the whole PNG stream as a byte array.
        /// </summary>
        internal static byte[] GetEncodedImageBytes(BitmapImage image)
        {
            // Use PNG encoding to preserve metadata.
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            MemoryStream memoryStream = new MemoryStream();

            encoder.Frames.Add(BitmapFrame.Create(image));
            encoder.Save(memoryStream);

            return memoryStream.ToArray();
        }

        /// <summary>
        /// Decodes the bytes back into a BitmapImage by giving it a stream over the array.
        /// </summary>
        internal static BitmapImage GetBitmapImageFromBytes(byte[] image)
        {
            var ms = new MemoryStream(image);
            BitmapImage bitmap = new BitmapImage();
            // BitmapImage.StreamSource must be in a BeginInit/EndInit block

            bitmap.BeginInit();

            bitmap.StreamSource = ms;

            bitmap.EndInit();
            return bitmap;
        }

        public bool SaveToDatabase()
        {
            string strSQL;

            // Read the stored record of this button, if there is one.
            // The adapter then updates that record or inserts a new one.
            strSQL = "SELECT * FROM tbl_picture WHERE ptkyname = @ptkyname";

            SQLiteCommand selectCmd = new SQLiteCommand(App.ConnectionProject) { CommandText = strSQL };
            // Using ButtonID as the key means Fill below loads only rows for this button.
            selectCmd.Parameters.AddWithValue("@ptkyname", ButtonID);
            SQLiteDataAdapter da = new SQLiteDataAdapter(selectCmd);

            SQLiteParameter paraText = new SQLiteParameter("@Text");

            byte[] picArr = null;
            if (Picture != null)
            {
                picArr = GetEncodedImageBytes(Picture);
            }
            // The picture bytes come from this fixed value, not from a DataRow column, so the
            // row's ptPicture field is never set.
            paraText.Value = (object)picArr;

            da.InsertCommand = new SQLiteCommand("INSERT INTO tbl_picture (ptkyname, ptVisible, ptLeft, ptTop, ptOpacity, ptTabClientID, ptPicture) " +
                 "VALUES (@ptkyname, @ptVisible, @ptLeft, @ptTop, @ptOpacity, @ptTabClientID, @Text)", App.ConnectionProject);

            // The fourth argument maps each parameter to a DataRow column, so the adapter takes
            // its value from the row it is writing.
            da.InsertCommand.Parameters.Add("@ptkyname", DbType.Int32, 4, "ptkyname");
            da.InsertCommand.Parameters.Add("@ptVisible", DbType.Int32, 4, "ptVisible");
            da.InsertCommand.Parameters.Add("@ptLeft", DbType.Int32, 4, "ptLeft");
            da.InsertCommand.Parameters.Add("@ptTop", DbType.Int32, 4, "ptTop");
            da.InsertCommand.Parameters.Add("@ptOpacity", DbType.Double, 8, "ptOpacity");
            da.InsertCommand.Parameters.Add("@ptTabClientID", DbType.Int32, 4, "ptTabClientID");
            // The same paraText object is also added to the update command below, so both commands
            // send the same picture bytes.
            da.InsertCommand.Parameters.Add(paraText);


            da.UpdateCommand = new SQLiteCommand("UPDATE tbl_picture SET ptVisible=@ptVisible, ptLeft=@ptLeft, " +
             "ptTop=@ptTop, ptOpacity=@ptOpacity, ptTabClientID=@ptTabClientID, ptPicture=@Text " +
             "WHERE ptkyname = @ptkyname", App.ConnectionProject);

            da.UpdateCommand.Parameters.Add("@ptkyname", DbType.Int32, 4, "ptkyname");
            da.UpdateCommand.Parameters.Add("@ptVisible", DbType.Int32, 4, "ptVisible");
            da.UpdateCommand.Parameters.Add("@ptLeft", DbType.Int32, 4, "ptLeft");
            da.UpdateCommand.Parameters.Add("@ptTop", DbType.Int32, 4, "ptTop");
            da.UpdateCommand.Parameters.Add("@ptOpacity", DbType.Double, 8, "ptOpacity");
            da.UpdateCommand.Parameters.Add("@ptTabClientID", DbType.Int32, 4, "ptTabClientID");
            da.UpdateCommand.Parameters.Add(paraText);

            DataSet ds = new DataSet("MyDatabase");
            // Tables[0] gets its columns from SELECT *, which lets the code below set fields by
            // column name.
            da.Fill(ds);
            DataTable dtTable = ds.Tables[0];

            DataRow myRow;
            // A row added here has state Added, so Update runs InsertCommand; editing a fetched
            // row makes it Modified, so UpdateCommand runs instead. If NewRecord is false and no
            // row was fetched, Rows[0] throws IndexOutOfRangeException.
            if (NewRecord == true)
            {
                myRow = dtTable.NewRow();
                dtTable.Rows.Add(myRow);
                myRow["ptkyname"] = ButtonID;
            }
            else
            {
                myRow = dtTable.Rows[0];
            }


            // Stored as 1 or 0; ReadNextRecord counts only 1 as visible.
            myRow["ptVisible"] = (Visible == true) ? 1 : 0;
            myRow["ptLeft"] = Left;
            myRow["ptTop"] = Top;
            myRow["ptOpacity"] = Opacity;
            myRow["ptTabClientID"] = _nTabClientID;

            // Writes each changed row with the matching command. The method returns true whenever
            // no exception is thrown.
            da.Update(ds);
            return true;
        }

        public bool ReadNextRecord()
        {
            int iCol = 0;
            // Each call moves one row forward. For example, three matching rows make it return
            // true three times and then false.
            if (dbReader.Read())
            {
                iCol = dbReader.GetOrdinal("ptkyname");
                ButtonID = Convert.ToInt32(dbReader.GetInt32(iCol));

                // Visible.
                iCol = dbReader.GetOrdinal("ptVisible");
                Visible = (Convert.ToInt32(dbReader.GetInt32(iCol)) == 1) ? true : false;

                // Left.
                iCol = dbReader.GetOrdinal("ptLeft");
                Left = Convert.ToInt32(dbReader.GetInt32(iCol));

                // Top.
                iCol = dbReader.GetOrdinal("ptTop");
                Top = Convert.ToInt32(dbReader.GetInt32(iCol));

                // Opacity.
                iCol = dbReader.GetOrdinal("ptOpacity");
                Opacity = Convert.ToDouble(dbReader.GetDouble(iCol));

                // Layer.
                iCol = dbReader.GetOrdinal("ptTabClientID");
                _nTabClientID = Convert.ToInt32(dbReader.GetInt32(iCol));

                // Picture.
                iCol = dbReader.GetOrdinal("ptPicture");
                // A NULL picture leaves Picture as it was, so an instance used for several rows
                // keeps the last non-null image.
                if (dbReader.GetValue(iCol) != DBNull.Value)
                {
                    byte[] picArr = (byte[])dbReader.GetValue(iCol);
                    Picture = GetBitmapImageFromBytes(picArr);
                }

                return true;
            }
            return false;
        }

        public void CloseReader()
        {
            // The IsClosed check lets this be called more than once without error.
            if(dbReader.IsClosed == false) dbReader.Close();
        }

        public void LoadRecord(int nID)
        {
            // Get button data from tbl_picture.
            string strSQL = "SELECT * FROM tbl_picture WHERE ptkyname = @ptkyname";

            SQLiteCommand cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@ptkyname", nID);

            // The reader stays open for ReadNextRecord until CloseReader is called.
            dbReader = cmd.ExecuteReader();
        }

        /// <summary>
        /// Selects only the rows whose ptTabClientID is 2.
        /// </summary>
        public void LoadAllRecords()
        {
            // Get button data from tbl_picture.
            string strSQL = "SELECT * FROM tbl_picture WHERE ptTabClientID = 2";

            SQLiteCommand cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = strSQL;

            dbReader = cmd.ExecuteReader();
        }

        /// <summary>
        /// Deletes every row in the table, whatever its layer, and leaves this instance's
        /// properties unchanged.
        /// </summary>
        public void DeleteAllRecords()
        {
            SQLiteCommand cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = "DELETE FROM tbl_picture";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Selects only the rows whose ptTabClientID is 3.
        /// </summary>
        public void LoadRecordsSorted()
        {
            // Get button data from tbl_picture.
            string strSQL = "SELECT * FROM tbl_picture WHERE ptTabClientID = 3";

            SQLiteCommand cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = strSQL;

            dbReader = cmd.ExecuteReader();
        }

    }
}
