/*
 * Holds one row of the Picture table (an image with its name, size and position, tied to a
 * passport) and moves it between these fields and the project's SQLite connection. Save2 writes
 * the fields through a data adapter, inserting when NewRecord is true and otherwise updating the
 * row with PictureID, with the image encoded to bytes. Reading takes three steps that share the
 * reader state: OpenRecordReader queries by passport, each ReadNext fills the fields from the next
 * row, and CloseReader ends it. Two delete methods remove rows either by passport or from the
 * whole table.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PictureStorage
{
    internal class PictureRecord
    {
        /// <summary>
        /// Chooses the path in Save2: true adds a new row and inserts it, false loads and updates
        /// the existing row with pictureID.
        /// </summary>
        private bool newRecord;
        private int pictureID;
        private int passportID;
        private string pictureName;
        private double width;
        private double height;
        private double left;
        private double top;
        /// <summary>
        /// Save2 encodes this image to bytes, so it must be non-null before a save.
        /// </summary>
        private BitmapImage picture;
        public PictureRecord()
        {
            // Only the name gets a value here; the image stays null until it is set or read.
            pictureName = String.Empty;
        }

        #region Дополнительные методы для работы с типом BitmapImage
        //Приватные методы для работы с изображениями в формате BitmapImage
        private byte[] GetJPGFromImageControl(BitmapImage Image)
        {
            // Encodes the image's frame with a PNG encoder into memory, so the bytes stored in the
            // Picture column are PNG data.
            MemoryStream memStream = new MemoryStream();
            BitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(Image));
            encoder.Save(memStream);
            return memStream.ToArray();
        }

        private BitmapImage LoadImage(byte[] imageData)
        {
            // Wraps the stored bytes in a stream and decodes them between BeginInit and EndInit,
            // the order BitmapImage requires before its properties are used.
            MemoryStream memStream = new MemoryStream(imageData);
            BitmapImage Image = new BitmapImage();
            Image.BeginInit();
            Image.StreamSource = memStream;
            Image.EndInit();
            return Image;
        }
        #endregion

        //Сохрание записи таблицы Изображения в БД
        public bool Save2()
        {
            string sql = String.Empty;
            // A new record fetches the whole table only so the adapter gets the table schema and a
            // DataTable to add to; an existing record fetches just its own row.
            if (newRecord) { sql = @"SELECT * FROM Picture"; } else sql = @"SELECT * FROM Picture WHERE PictureID=@SelectPictureID";

            SQLiteCommand selectCommand = new SQLiteCommand(Client.App.ConnectionProject) { CommandText = sql };
            if (!newRecord) { selectCommand.Parameters.AddWithValue("@SelectPictureID", pictureID); }
            SQLiteDataAdapter da = new SQLiteDataAdapter(selectCommand);
            // The image parameter has a fixed value rather than a source column, so the insert and
            // the update both send these bytes and the DataRow never needs a Picture value.
            SQLiteParameter parPicture = new SQLiteParameter("@Picture");
            byte[] imgData = GetJPGFromImageControl(picture);
            parPicture.Value = imgData;

            da.InsertCommand = new SQLiteCommand(@"Insert into Picture (PictureID, PassportID, PictureName, Width, Height, Left, Top, Picture) VALUES (@PictureID, @PassportID, @PictureName, @Width, @Height, @Left, @Top, @Picture)", Client.App.ConnectionProject);
            // Each parameter maps to a DataRow column by name, so the values come from the row
            // filled below; the insert supplies PictureID explicitly, so the caller must set it
            // for a new record.
            da.InsertCommand.Parameters.Add("@PictureID", System.Data.DbType.Int32, 4, "PictureID");
            da.InsertCommand.Parameters.Add("@PassportID", System.Data.DbType.Int32, 4, "PassportID");
            da.InsertCommand.Parameters.Add("@PictureName", System.Data.DbType.String, 200, "PictureName");
            da.InsertCommand.Parameters.Add("@Width", System.Data.DbType.Double, 8, "Width");
            da.InsertCommand.Parameters.Add("@Height", System.Data.DbType.Double, 8, "Height");
            da.InsertCommand.Parameters.Add("@Left", System.Data.DbType.Double, 8, "Left");
            da.InsertCommand.Parameters.Add("@Top", System.Data.DbType.Double, 8, "Top");
            da.InsertCommand.Parameters.Add(parPicture);

            da.UpdateCommand = new SQLiteCommand("UPDATE Picture SET PictureID=@PictureID, PassportID=@PassportID, PictureName=@PictureName, Width=@Width, Height=@Height, Left=@Left, Top=@Top, Picture=@Picture WHERE PictureID=@PictureID", Client.App.ConnectionProject);
            // PictureID is both the new value and the WHERE key, so an update keeps the row's ID.
            da.UpdateCommand.Parameters.Add("@PictureID", System.Data.DbType.Int32, 4, "PictureID");
            da.UpdateCommand.Parameters.Add("@PassportID", System.Data.DbType.Int32, 4, "PassportID");
            da.UpdateCommand.Parameters.Add("@PictureName", System.Data.DbType.String, 200, "PictureName");
            da.UpdateCommand.Parameters.Add("@Width", System.Data.DbType.Double, 8, "Width");
            da.UpdateCommand.Parameters.Add("@Height", System.Data.DbType.Double, 8, "Height");
            da.UpdateCommand.Parameters.Add("@Left", System.Data.DbType.Double, 8, "Left");
            da.UpdateCommand.Parameters.Add("@Top", System.Data.DbType.Double, 8, "Top");
            da.UpdateCommand.Parameters.Add(parPicture);

            DataSet dSet = new DataSet("Picture");
            da.Fill(dSet);
            DataTable Picture = dSet.Tables[0];

            DataRow wrow;
            // A new row enters the Added state and is sent by InsertCommand; an existing row
            // becomes Modified and goes through UpdateCommand. If no row has that PictureID,
            // Rows[0] throws.
            if (newRecord) { wrow = Picture.NewRow(); Picture.Rows.Add(wrow); wrow["PictureID"] = PictureID; } else wrow = Picture.Rows[0];
            wrow["PassportID"] = this.PassportID;
            wrow["PictureName"] = this.PictureName;
            wrow["Width"] = this.Width;
            wrow["Height"] = this.Height;
            wrow["Left"] = this.Left;
            wrow["Top"] = this.Top;
            // Update runs the matching command for each changed row; the method returns true once
            // it finishes, and database errors surface as exceptions instead.
            da.Update(dSet);

            return true;
        }
        //Загрузка записи таблицы Picture из БД
        private SQLiteDataReader reader;
        public void OpenRecordReader(int id)
        {
            // id is the passport's id: ReadNext yields its pictures in PictureID order.
            string getquery = "SELECT * FROM Picture WHERE PassportID = @PassportID ORDER BY PictureID ASC";
            // The reader stays open over this connection until CloseReader, and ReadNext pulls
            // rows from it one at a time.
            SQLiteCommand execReader = new SQLiteCommand(Client.App.ConnectionProject);
            execReader.CommandText = getquery;
            execReader.Parameters.AddWithValue("@PassportID", id);
            reader = execReader.ExecuteReader();
        }

        /// <summary>
        /// This needs OpenRecordReader to have run first, because reader is null until then. It
        /// returns false when the passport has no more pictures, and the fields keep their previous
        /// values.
        /// </summary>
        public bool ReadNext()
        {
            int index = default(int);
            if (reader.Read())
            {
                // Columns are looked up by name, so the order of columns in the table does not
                // matter; each typed getter throws if its column holds NULL or another type.
                index = reader.GetOrdinal("PictureID");
                this.pictureID = reader.GetInt32(index);
                index = reader.GetOrdinal("PassportID");
                this.passportID = reader.GetInt32(index);
                index = reader.GetOrdinal("PictureName");
                this.pictureName = reader.GetString(index);
                index = reader.GetOrdinal("Width");
                this.width = reader.GetDouble(index);
                index = reader.GetOrdinal("Height");
                this.height = reader.GetDouble(index);
                index = reader.GetOrdinal("Left");
                this.left = reader.GetDouble(index);
                index = reader.GetOrdinal("Top");
                this.top = reader.GetDouble(index);
                index = reader.GetOrdinal("Picture");

                // The image column is read as a raw blob; a NULL value would come back as DBNull
                // and the cast would throw.
                Byte[] IMG = (Byte[])reader.GetValue(index);
                this.picture = LoadImage(IMG);
                return true;
            }
            else
            {
                return false;
            }
        }

        //Закрыть запрос на чтение из Picture
        public void CloseReader()
        {
            // Requires OpenRecordReader first; the IsClosed check makes a second call do nothing.
            if (!reader.IsClosed) { reader.Close(); }
        }

        //Удалить запись в таблице Picture
        public int DeleteById(int id)
        {
            // Removes every picture of the given passport at once, not a single picture by its
            // PictureID.
            string deletequery = "DELETE FROM Picture WHERE PassportID = @PassportID";
            SQLiteCommand execReader = new SQLiteCommand(Client.App.ConnectionProject);
            execReader.CommandText = deletequery;
            execReader.Parameters.AddWithValue("@PassportID", id);
            // id is the passport's id. This returns the number of rows removed, so 0 means that
            // passport had no picture.
            return execReader.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes all rows of Picture for every passport and returns how many were removed; 0
        /// means the table was already empty.
        /// </summary>
        public int ExecuteFixedCommand()
        {
            string deletequery = "DELETE FROM Picture";
            SQLiteCommand execReader = new SQLiteCommand(Client.App.ConnectionProject);
            execReader.CommandText = deletequery;
            return execReader.ExecuteNonQuery();
        }

        #region Properties
        /// <summary>
        /// Must be set before Save2 to choose insert or update; the default false means update.
        /// </summary>
        public bool NewRecord
        {
            get { return newRecord; }
            set { newRecord = value; }
        }
        public int PictureID
        {
            get { return pictureID; }
            set { pictureID = value; }
        }
        public int PassportID
        {
            get { return passportID; }
            set { passportID = value; }
        }
        public string PictureName
        {
            get { return pictureName; }
            set { pictureName = value; }
        }
        public double Width
        {
            get { return width; }
            set { width = value; }
        }
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        public double Left
        {
            get { return left; }
            set { left = value; }
        }
        public double Top
        {
            get { return top; }
            set { top = value; }
        }

        /// <summary>
        /// Setting this replaces the image that Save2 will encode; ReadNext overwrites it with each
        /// row it reads.
        /// </summary>
        public BitmapImage Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        #endregion
    }
    //end PictureRecord
}
