// Table FieldTable. The schema that creates it is hidden (among the project's hidden strings):
// the table and column names here follow this class and its properties.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using App.Configuration;

namespace Fields
{
	/// <summary>
	/// Maps one FieldTable row to these properties: reading goes through the reader held in dr,
	/// saving goes through a data adapter.
	/// </summary>
	internal class FieldTable
	{
		/// <summary>
		/// Set by CreateRecord: true makes SaveRecord add a row, false makes it change the stored
		/// row whose FieldID matches.
		/// </summary>
		private bool bNewInsert;
		
		/// <summary>
		/// The reader OpenTable or FetchRecord opens; FindRecord steps through it until CloseTable.
		/// </summary>
		DbDataReader dr = null;
		
		public int FieldID { get; set; }
		public string FieldName { get; set; }
		public bool Visible { get; set; }
		
		public void CreateRecord(bool value)
		{
			this.bNewInsert = value;
		}
		
		public bool SaveRecord()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM FieldTable WHERE FieldID=@FieldID", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@FieldID", this.FieldID);
			
			SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
			sda.InsertCommand = Bind("INSERT INTO FieldTable (FieldID,FieldName,Visible) VALUES (@FieldID,@FieldName,@Visible)");
			sda.UpdateCommand = Bind("UPDATE FieldTable SET FieldName=@FieldName,Visible=@Visible WHERE FieldID=@FieldID");
			
			DataSet ds = new DataSet("FieldTable");
			sda.Fill(ds);
			
			DataTable dt = ds.Tables[0];
			DataRow row;
			
			if(bNewInsert)
			{
				row = dt.NewRow();
				dt.Rows.Add(row);
			}
			else
			{
				// Updating needs a stored row with this FieldID; with none, Rows[0] throws.
				row = dt.Rows[0];
			}
			
			row["FieldID"] = this.FieldID;
			row["FieldName"] = this.FieldName;
			row["Visible"] = this.Visible;
			
			// Update runs InsertCommand for the added row or UpdateCommand for a changed one,
			// taking parameter values from the columns Bind names.
			sda.Update(ds);
			return true;
		}
		
		private SQLiteCommand Bind(string strSQL)
		{
			SQLiteCommand cmd = new SQLiteCommand(strSQL, AppConfig.Connection);
			cmd.Parameters.Add("@FieldID", DbType.Int32, 4, "FieldID");
			cmd.Parameters.Add("@FieldName", DbType.String, 255, "FieldName");
			cmd.Parameters.Add("@Visible", DbType.Boolean, 1, "Visible");
			return cmd;
		}
		
		public void OpenTable()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM FieldTable", AppConfig.Connection);
			dr = cmd.ExecuteReader();
		}
		
		public void FetchRecord(int p_nFieldID)
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM FieldTable WHERE FieldID=@FieldID", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@FieldID", p_nFieldID);
			dr = cmd.ExecuteReader();
		}
		
		public bool FindRecord()
		{
			// Each call copies the next row into the properties and returns false when rows run
			// out; a NULL FieldID or Visible throws, since Convert cannot cast DBNull.
			if(dr.Read())
			{
				this.FieldID = Convert.ToInt32(dr["FieldID"]);
				this.FieldName = dr["FieldName"] as string;
				this.Visible = Convert.ToBoolean(dr["Visible"]);
				return true;
			}
			return false;
		}
		
		public void CloseTable()
		{
			if(!dr.IsClosed)
			{
				dr.Close();
			}
		}
		
		/// <summary>
		/// Removes every row; the table itself stays.
		/// </summary>
		public void DeleteTable()
		{
			SQLiteCommand cmd = new SQLiteCommand("DELETE FROM FieldTable", AppConfig.Connection);
			cmd.ExecuteNonQuery();
		}
	}
}
