/*
 * Keeps one version string for the SQLite project database reached through
 * Client.App.ConnectionProject. To read, a caller runs OpenVersionReader or OpenRecordReader to
 * set the shared reader field, calls Load for each row, and then calls CloseReader; Load and
 * CloseReader need one of the Open methods to have run first. To write, Save fills a DataSet with
 * the same query that OpenVersionReader uses. It then adds a row or edits the first one, depending
 * on NewRecord, and lets the adapter issue the matching insert or update.
 */
namespace VersionStore
{
    internal class VersionRecord
    {
        /// <summary>
        /// Stays false unless set, so by default Save edits an existing row.
        /// </summary>
        private bool isNewRecord;
        private string version;
        private System.Data.SQLite.SQLiteDataReader reader;
        public bool NewRecord
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return isNewRecord;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                isNewRecord = value;
            }
        }

        public string Version
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return version;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                version = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Save()
        {
            // This is the same query as OpenVersionReader, so Save sees the rows that Load would
            // read.
            string sql = ResourceLocator.StringTable.GWICHCfgOF(23848);
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(new System.Data.SQLite.SQLiteCommand(Client.App.ConnectionProject)
            {
                CommandText = sql
            });
            adapter.InsertCommand = new System.Data.SQLite.SQLiteCommand(ResourceLocator.StringTable.GWICHCfgOF(23914), Client.App.ConnectionProject);
            // The parameter is bound to the same column that Load reads and the row is given
            // below. During Update, the adapter copies each changed row's value into the
            // parameter.
            adapter.InsertCommand.Parameters.Add(ResourceLocator.StringTable.GWICHCfgOF(24032), System.Data.DbType.String, 255, ResourceLocator.StringTable.GWICHCfgOF(24052));
            adapter.UpdateCommand = new System.Data.SQLite.SQLiteCommand(ResourceLocator.StringTable.GWICHCfgOF(24070), Client.App.ConnectionProject);
            adapter.UpdateCommand.Parameters.Add(ResourceLocator.StringTable.GWICHCfgOF(24032), System.Data.DbType.String, 255, ResourceLocator.StringTable.GWICHCfgOF(24052));
            try
            {
                System.Data.DataSet dataSet = new System.Data.DataSet(ResourceLocator.StringTable.GWICHCfgOF(24164));
                ((System.Data.Common.DataAdapter)adapter).Fill(dataSet);
                System.Data.DataTable table = dataSet.Tables[0];
                System.Data.DataRow row;
                if (isNewRecord)
                {
                    row = table.NewRow();
                    table.Rows.Add(row);
                }
                else
                {
                    // With NewRecord false, the query must return at least one row, and only the
                    // first row is changed.
                    row = table.Rows[0];
                }
                row[ResourceLocator.StringTable.GWICHCfgOF(24052)] = (object)version;
                ((System.Data.Common.DataAdapter)adapter).Update(dataSet);
                // Errors from Fill or Update propagate as exceptions, so Save returns only true.
                return true;
            }
            finally
            {
                // The finally block disposes the commands and the adapter whether or not Fill or
                // Update threw.
                adapter.SelectCommand.Dispose();
                adapter.InsertCommand.Dispose();
                adapter.UpdateCommand.Dispose();
                adapter.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Load()
        {
            int ordinal = 0;
            // Each call advances one row. At the end it returns false and leaves Version as it
            // was.
            if (((System.Data.Common.DbDataReader)reader).Read())
            {
                ordinal = ((System.Data.Common.DbDataReader)reader).GetOrdinal(ResourceLocator.StringTable.GWICHCfgOF(24052));
                version = ((System.Data.Common.DbDataReader)reader).GetString(ordinal);
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseReader()
        {
            // The IsClosed check lets CloseReader be called more than once without error.
            if (!((System.Data.Common.DbDataReader)reader).IsClosed)
            {
                ((System.Data.Common.DbDataReader)reader).Close();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenVersionReader()
        {
            string sql = ResourceLocator.StringTable.GWICHCfgOF(23848);
            System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(Client.App.ConnectionProject);
            ((System.Data.Common.DbCommand)command).CommandText = sql;
            // The reader stays open in the field until CloseReader, and Load reads from it row by
            // row.
            reader = command.ExecuteReader();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenRecordReader()
        {
            // This uses a different query from OpenVersionReader, but Load still reads the same
            // column, so the query must return it.
            string sql = ResourceLocator.StringTable.GWICHCfgOF(24200);
            System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(Client.App.ConnectionProject);
            ((System.Data.Common.DbCommand)command).CommandText = sql;
            reader = command.ExecuteReader();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VersionRecord()
        {
            // Starting from an empty string means Save without a set Version writes "" rather than
            // null.
            version = "";
        }
    }
}
