using System.Data.SQLite;

namespace Client
{
    /// <summary>
    /// The layout of one input field and its header, keyed by FieldID (1 to 10), in table
    /// FieldLayout.
    /// </summary>
    internal class FieldLayout : ColumnRecord
    {
        public FieldLayout() : base("FieldLayout", "FieldID")
        {
        }

        public int FieldID { get; set; }
        public bool FieldEnabled { get; set; }
        public bool FieldNotNull { get; set; }
        public int FieldLeft { get; set; }
        public int FieldTop { get; set; }
        public int FieldWidth { get; set; }
        public int FieldHeight { get; set; }
        public string BorderColor { get; set; }
        public int BorderThickness { get; set; }
        public int CornerRadius { get; set; }
        public double FieldOpacity { get; set; }
        public string FieldBackColor { get; set; }
        public string FieldForeColor { get; set; }
        public string FieldFontName { get; set; }
        public double FieldFontSize { get; set; }
        public bool FieldFontBold { get; set; }
        public bool FieldFontItalic { get; set; }
        public bool HeaderVisible { get; set; }
        public string HeaderText { get; set; }
        public int HeaderLeft { get; set; }
        public int HeaderTop { get; set; }
        public string HeaderColor { get; set; }
        public string HeaderFontName { get; set; }
        public double HeaderFontSize { get; set; }
        public bool HeaderFontBold { get; set; }
        public bool HeaderFontItalic { get; set; }

        /// <summary>
        /// Opens the reader on the stored layout of field id. Read it with Read, then call Close.
        /// </summary>
        public void Select(int id)
        {
            OpenReader(id);
        }

        /// <summary>
        /// Removes the layouts of every field.
        /// </summary>
        public void ClearRecords()
        {
            new SQLiteCommand("DELETE FROM FieldLayout", App.ConnectionProject).ExecuteNonQuery();
        }

        public void SaveToDatabase()
        {
            SaveRecord();
        }
    }
}
