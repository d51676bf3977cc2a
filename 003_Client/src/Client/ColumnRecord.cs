using System;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using ButtonStorage;
using System.Windows.Media.Imaging;

namespace Client
{
    /// <summary>
    /// A stored record whose table has one column per public property, of the same name
    /// (AppSettings, FieldLayout). Pictures are stored as PNG bytes, as ButtonRecord stores them. Reading goes through one open
    /// reader held by this object.
    /// </summary>
    internal abstract class ColumnRecord : IDisposable
    {
        private readonly string table;
        private readonly string key;
        private SQLiteDataReader dbReader;

        /// <summary>
        /// key is the column that picks one record, or null for a table that holds one record.
        /// </summary>
        protected ColumnRecord(string table, string key)
        {
            this.table = table;
            this.key = key;
        }

        public bool NewRecord { get; set; }

        private PropertyInfo[] Columns()
        {
            return GetType().GetProperties().Where(p => p.Name != "NewRecord").ToArray();
        }

        /// <summary>
        /// Replaces the held reader. Read the result with Read, then call Close.
        /// </summary>
        protected void OpenReader(int id)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + table + (key == null ? "" : " WHERE " + key + " = @id"), App.ConnectionProject);
            cmd.Parameters.AddWithValue("@id", id);
            dbReader = cmd.ExecuteReader();
        }

        /// <summary>
        /// Fills the properties from the next row. Returns false once the rows run out. A NULL
        /// column leaves its property as it was.
        /// </summary>
        public bool Read()
        {
            if (!dbReader.Read()) return false;
            foreach (PropertyInfo p in Columns())
            {
                object value = dbReader[p.Name];
                if (value == DBNull.Value) continue;
                p.SetValue(this, p.PropertyType == typeof(BitmapImage) ? ButtonRecord.GetBitmapImageFromBytes((byte[])value) : Convert.ChangeType(value, p.PropertyType));
            }
            return true;
        }

        /// <summary>
        /// Calling it again, or before any reader was opened, does nothing.
        /// </summary>
        public void Close()
        {
            if (dbReader != null && !dbReader.IsClosed) dbReader.Close();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Inserts the record when NewRecord is true; otherwise updates the stored one.
        /// </summary>
        protected void SaveRecord()
        {
            PropertyInfo[] columns = Columns();
            SQLiteCommand cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = NewRecord
                ? "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", columns.Select(p => "@" + p.Name)) + ")"
                : "UPDATE " + table + " SET " + string.Join(", ", columns.Select(p => p.Name + " = @" + p.Name)) + (key == null ? "" : " WHERE " + key + " = @" + key);
            foreach (PropertyInfo p in columns)
            {
                object value = p.GetValue(this);
                if (value is BitmapImage) value = ButtonRecord.GetEncodedImageBytes((BitmapImage)value);
                cmd.Parameters.AddWithValue("@" + p.Name, value ?? DBNull.Value);
            }
            cmd.ExecuteNonQuery();
        }
    }
}
