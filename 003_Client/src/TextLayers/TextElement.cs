/*
 * Holds the fields of one text element in memory and moves them to and from the SQLite database
 * reached through Client.App.ConnectionProject. Save writes the fields through a data adapter,
 * inserting or updating depending on NewRecord. Reading is split over three calls that must come
 * in order: QueryById opens a reader kept in a field, ReadRecord copies the current row into the
 * fields and can be repeated, and CloseReader ends the read. DeleteById and ExecuteStatement each
 * run one non-query command. All SQL text and column names are fetched from
 * ResourceLocator.StringTable by number.
 */
using System;
using System.Data;

namespace TextLayers
{
    class TextElement
    {
        /// <summary>
        /// Set only by QueryById and then used by ReadRecord and CloseReader, so both of those
        /// throw a NullReferenceException if QueryById has not run on this instance.
        /// </summary>
        System.Data.SQLite.SQLiteDataReader reader;
        /// <summary>
        /// Picks the branch in Save: true adds a new row, false edits the row fetched for textId.
        /// It starts false, so a new instance is saved as an update unless NewRecord is set first.
        /// </summary>
        bool newRecord;
        int textId;
        int passportId;
        string text;
        string fontName;
        double fontSize;
        bool fontItalic;
        bool fontBold;
        string color;
        double angle;
        int direction;
        double left;
        double top;
        public bool NewRecord
        {
            get
            {
                return newRecord;
            }
            set
            {
                newRecord = value;
            }
        }
        /// <summary>
        /// Save uses this value twice. For a new record it is written into the new row; for an
        /// existing record it is appended to the select text to find the row to change.
        /// </summary>
        public int TextID
        {
            get
            {
                return textId;
            }
            set
            {
                textId = value;
            }
        }
        public int PassportID
        {
            get
            {
                return passportId;
            }
            set
            {
                passportId = value;
            }
        }
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }
        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }
        public bool FontItalic
        {
            get
            {
                return fontItalic;
            }
            set
            {
                fontItalic = value;
            }
        }
        public bool FontBold
        {
            get
            {
                return fontBold;
            }
            set
            {
                fontBold = value;
            }
        }
        public string Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        public int Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }
        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }
        public double Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }
        public double Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }
        /// <summary>
        /// Returns true once the adapter update has run. Every failure surfaces as an exception
        /// rather than a false result, and the finally block disposes the three commands and the
        /// adapter on both paths.
        /// </summary>
        public bool Save()
        {
            string sql = "";
            // The select is built differently per case. With textId 42 and NewRecord false, the
            // text is string 9626 followed by "42". A new record uses string 9564 with no ID
            // appended.
            if (newRecord)
            {
                sql = ResourceLocator.StringTable.GetString(9564);
            }
            else
            {
                sql = ResourceLocator.StringTable.GetString(9626) + textId.ToString();
            }
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(new System.Data.SQLite.SQLiteCommand(Client.App.ConnectionProject) { CommandText = sql });
            adapter.InsertCommand = new System.Data.SQLite.SQLiteCommand(ResourceLocator.StringTable.GetString(9716), Client.App.ConnectionProject);
            // Each parameter is given a name, type, size and source column. The source-column
            // strings are the same table entries used below as row column names, which is how
            // adapter.Update copies each row value into its parameter.
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10232), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10250));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(6648), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(6674));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10266), System.Data.DbType.String, 256, ResourceLocator.StringTable.GetString(10280));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10292), System.Data.DbType.String, 16, ResourceLocator.StringTable.GetString(10314));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10334), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(10356));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10376), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10402));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10426), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10448));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10468), System.Data.DbType.String, 16, ResourceLocator.StringTable.GetString(10484));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10498), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10522));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10544), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(10560));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(640), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(654));
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GetString(666), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(678));
            // The update command receives the same twelve parameters in the same order as the
            // insert command. A column added to one list should also be added to the other and to
            // the row assignments below.
            adapter.UpdateCommand = new System.Data.SQLite.SQLiteCommand(ResourceLocator.StringTable.GetString(10574), Client.App.ConnectionProject);
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10232), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10250));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(6648), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(6674));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10266), System.Data.DbType.String, 256, ResourceLocator.StringTable.GetString(10280));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10292), System.Data.DbType.String, 16, ResourceLocator.StringTable.GetString(10314));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10334), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(10356));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10376), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10402));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10426), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10448));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10468), System.Data.DbType.String, 16, ResourceLocator.StringTable.GetString(10484));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10498), System.Data.DbType.Int32, 4, ResourceLocator.StringTable.GetString(10522));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(10544), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(10560));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(640), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(654));
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GetString(666), System.Data.DbType.Double, 8, ResourceLocator.StringTable.GetString(678));
            try
            {
                System.Data.DataSet dataSet = new System.Data.DataSet(ResourceLocator.StringTable.GetString(11054));
                // Fill runs the select command and puts its result into the first table of the
                // DataSet, which the next line reads.
                adapter.Fill(dataSet);
                System.Data.DataTable table = dataSet.Tables[0];
                System.Data.DataRow row;
                // The adapter decides which command to run from the row state. A row added here is
                // in the Added state, so Update runs InsertCommand; an existing row whose values
                // are assigned becomes Modified, so Update runs UpdateCommand.
                if (newRecord)
                {
                    row = table.NewRow();
                    table.Rows.Add(row);
                    // Only a new row gets its ID written. An existing row keeps the ID it was
                    // fetched with.
                    row[ResourceLocator.StringTable.GetString(10250)] = textId;
                }
                else
                {
                    // When the select finds no row for textId, Rows[0] throws and nothing is
                    // written.
                    row = table.Rows[0];
                }
                row[ResourceLocator.StringTable.GetString(10280)] = text;
                row[ResourceLocator.StringTable.GetString(6674)] = passportId;
                row[ResourceLocator.StringTable.GetString(10314)] = fontName;
                row[ResourceLocator.StringTable.GetString(10356)] = fontSize;
                // The two bool fields go into the row as bools, while their parameters are
                // declared as Int32. ReadRecord turns the stored values back into bools by
                // comparing them with 1.
                row[ResourceLocator.StringTable.GetString(10402)] = fontItalic;
                row[ResourceLocator.StringTable.GetString(10448)] = fontBold;
                row[ResourceLocator.StringTable.GetString(10484)] = color;
                row[ResourceLocator.StringTable.GetString(10522)] = direction;
                row[ResourceLocator.StringTable.GetString(10560)] = angle;
                row[ResourceLocator.StringTable.GetString(654)] = left;
                row[ResourceLocator.StringTable.GetString(678)] = top;
                // A single call sends the one changed row through whichever command matches its
                // state.
                adapter.Update(dataSet);
                return true;
            }
            finally
            {
                adapter.SelectCommand.Dispose();
                adapter.InsertCommand.Dispose();
                adapter.UpdateCommand.Dispose();
                adapter.Dispose();
            }
        }
        /// <summary>
        /// Only opens the reader and reads no row. The SQL is string 11086, the ID and string 11184
        /// joined in that order; for id 7 that is string 11086, then "7", then string 11184. Call
        /// ReadRecord next.
        /// </summary>
        public void QueryById(int id)
        {
            string sql = ResourceLocator.StringTable.GetString(11086) + id.ToString() + ResourceLocator.StringTable.GetString(11184);
            System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(Client.App.ConnectionProject);
            command.CommandText = sql;
            // The reader stays open in the field until CloseReader runs.
            reader = command.ExecuteReader();
        }
        /// <summary>
        /// Moves the reader forward one row and overwrites every field from it. It returns false
        /// when no rows remain, and in that case the fields keep their previous values. NewRecord
        /// is left unchanged.
        /// </summary>
        public bool ReadRecord()
        {
            // Each column is found by name rather than position, so the column order of the query
            // does not matter. The names must match the ones Save uses.
            int ordinal = 0;
            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10250));
                textId = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(6674));
                passportId = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10280));
                text = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10314));
                fontName = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10356));
                fontSize = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10402));
                // Only a stored value of exactly 1 reads as true; 0 or any other number reads as
                // false.
                fontItalic = reader.GetInt16(ordinal) == 1;
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10448));
                fontBold = reader.GetInt16(ordinal) == 1;
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10484));
                color = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10522));
                direction = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(10560));
                angle = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(654));
                left = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(ResourceLocator.StringTable.GetString(678));
                top = reader.GetDouble(ordinal);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The IsClosed check lets this be called a second time without error.
        /// </summary>
        public void CloseReader()
        {
            if (!reader.IsClosed)
            {
                reader.Close();
            }
        }
        /// <summary>
        /// Appends the ID to string 7830 to form the statement; for id 5 that is string 7830
        /// followed by "5". It returns the affected-row count reported by ExecuteNonQuery, so 0
        /// means no row matched. The using block disposes the command even when execution throws.
        /// </summary>
        public int DeleteById(int id)
        {
            string sql = ResourceLocator.StringTable.GetString(7830) + id.ToString();
            using (System.Data.Common.DbCommand command = new System.Data.SQLite.SQLiteCommand(Client.App.ConnectionProject))
            {
                command.CommandText = sql;
                return command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Runs the fixed statement stored as string 8074, which takes no input from this
        /// instance's fields. It returns the affected-row count from ExecuteNonQuery, and the using
        /// block disposes the command afterwards.
        /// </summary>
        public int ExecuteStatement()
        {
            string sql = ResourceLocator.StringTable.GetString(8074);
            using (System.Data.Common.DbCommand command = new System.Data.SQLite.SQLiteCommand(Client.App.ConnectionProject))
            {
                command.CommandText = sql;
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The three strings start as empty instead of null, so Save writes empty text rather than
        /// null for any of them the caller never sets. The numeric fields start at zero and the
        /// bool fields at false.
        /// </summary>
        public TextElement()
        {
            text = string.Empty;
            fontName = string.Empty;
            color = string.Empty;
        }
    }
}
