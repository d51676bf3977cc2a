using System;
using System.Data.SQLite;

namespace Client
{
    /// <summary>
    /// One passport template of T_PASSPORT_LIST: card size and photo rectangle, in millimetres.
    /// Reading goes through one open reader held by this object. The callers name the same jobs
    /// in four ways: Find/Load/FetchRecord/SetupPhoto open the reader on one passport and
    /// FirstRecord on all of them; Read/NoMoreRecords/IsPhotoMatched read the next row and are
    /// true while there was one; Close/Dispose/DisconnectFromDatabase close the reader;
    /// Insert/Save/UpdateRecord write the record, new or stored as NewRecord says.
    /// </summary>
    internal class PassportDataAccess : IDisposable
    {
        private SQLiteDataReader reader;

        /// <summary>
        /// A new record uses the photo until it is set or read.
        /// </summary>
        public PassportDataAccess()
        {
            UsePhoto = true;
        }

        public bool NewRecord { get; set; }
        public int PassportID { get; set; }
        public string PassportName { get; set; }
        public double PassportWidth { get; set; }
        public double PassportHeight { get; set; }
        public double PhotoWidth { get; set; }
        public double PhotoHeight { get; set; }
        public double PhotoLeft { get; set; }
        public double PhotoTop { get; set; }
        public bool UsePhoto { get; set; }

        public void Find(int id)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM T_PASSPORT_LIST WHERE PASSPORT_ID = @id", App.ConnectionProject);
            cmd.Parameters.AddWithValue("@id", id);
            reader = cmd.ExecuteReader();
        }

        public void Load(int id) { Find(id); }
        public void FetchRecord(int id) { Find(id); }
        public void SetupPhoto(int id) { Find(id); }

        public void FirstRecord()
        {
            reader = new SQLiteCommand("SELECT * FROM T_PASSPORT_LIST ORDER BY PASSPORT_ID", App.ConnectionProject).ExecuteReader();
        }

        /// <summary>
        /// Returns false once the rows run out; UsePhoto is then false and the other properties
        /// keep their values.
        /// </summary>
        public bool Read()
        {
            if (!reader.Read())
            {
                UsePhoto = false;
                return false;
            }
            PassportID = Convert.ToInt32(reader["PASSPORT_ID"]);
            PassportName = Convert.ToString(reader["PASSPORT_NAME"]);
            PassportWidth = Convert.ToDouble(reader["PASSPORT_WIDTH"]);
            PassportHeight = Convert.ToDouble(reader["PASSPORT_HEIGHT"]);
            PhotoWidth = Convert.ToDouble(reader["PHOTO_WIDTH"]);
            PhotoHeight = Convert.ToDouble(reader["PHOTO_HEIGHT"]);
            PhotoLeft = Convert.ToDouble(reader["PHOTO_LEFT"]);
            PhotoTop = Convert.ToDouble(reader["PHOTO_TOP"]);
            UsePhoto = Convert.ToInt32(reader["USE_PHOTO"]) == 1;
            return true;
        }

        /// <summary>
        /// The passport whose photo the designer's guide frames: 1, else 2, else 0 for none.
        /// </summary>
        public static int GuidePassportID()
        {
            for (int id = 1; id <= 2; id++)
            {
                using (PassportDataAccess passport = new PassportDataAccess())
                {
                    passport.SetupPhoto(id);
                    passport.IsPhotoMatched();
                    if (passport.UsePhoto) return id;
                }
            }
            return 0;
        }

        public bool NoMoreRecords() { return Read(); }
        public bool IsPhotoMatched() { return Read(); }

        /// <summary>
        /// Calling it again, or before any reader was opened, does nothing.
        /// </summary>
        public void Close()
        {
            if (reader != null && !reader.IsClosed) reader.Close();
        }

        public void Dispose() { Close(); }
        public void DisconnectFromDatabase() { Close(); }

        public void Save()
        {
            SQLiteCommand cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = NewRecord
                ? "INSERT INTO T_PASSPORT_LIST (PASSPORT_ID, PASSPORT_NAME, PASSPORT_WIDTH, PASSPORT_HEIGHT, PHOTO_WIDTH, PHOTO_HEIGHT, PHOTO_LEFT, PHOTO_TOP, USE_PHOTO) " +
                  "VALUES (@id, @name, @width, @height, @photoWidth, @photoHeight, @photoLeft, @photoTop, @usePhoto)"
                : "UPDATE T_PASSPORT_LIST SET PASSPORT_NAME = @name, PASSPORT_WIDTH = @width, PASSPORT_HEIGHT = @height, PHOTO_WIDTH = @photoWidth, " +
                  "PHOTO_HEIGHT = @photoHeight, PHOTO_LEFT = @photoLeft, PHOTO_TOP = @photoTop, USE_PHOTO = @usePhoto WHERE PASSPORT_ID = @id";
            cmd.Parameters.AddWithValue("@id", PassportID);
            cmd.Parameters.AddWithValue("@name", PassportName);
            cmd.Parameters.AddWithValue("@width", PassportWidth);
            cmd.Parameters.AddWithValue("@height", PassportHeight);
            cmd.Parameters.AddWithValue("@photoWidth", PhotoWidth);
            cmd.Parameters.AddWithValue("@photoHeight", PhotoHeight);
            cmd.Parameters.AddWithValue("@photoLeft", PhotoLeft);
            cmd.Parameters.AddWithValue("@photoTop", PhotoTop);
            cmd.Parameters.AddWithValue("@usePhoto", UsePhoto ? 1 : 0);
            cmd.ExecuteNonQuery();
        }

        public void Insert() { Save(); }
        public void UpdateRecord() { Save(); }

        /// <summary>
        /// The current largest passport id, 0 when there is none; a new passport takes the next one.
        /// </summary>
        public int GetNextID()
        {
            return Convert.ToInt32(new SQLiteCommand("SELECT IFNULL(MAX(PASSPORT_ID), 0) FROM T_PASSPORT_LIST", App.ConnectionProject).ExecuteScalar());
        }

        public void DeletePassport(int id)
        {
            SQLiteCommand cmd = new SQLiteCommand("DELETE FROM T_PASSPORT_LIST WHERE PASSPORT_ID = @id", App.ConnectionProject);
            cmd.Parameters.AddWithValue("@id", id);
            cmd.ExecuteNonQuery();
        }
    }
}

// frmPassport imports this namespace; the passport record lives in Client.
namespace PassportStorage
{
}
