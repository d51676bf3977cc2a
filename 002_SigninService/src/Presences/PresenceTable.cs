// Table PresenceTable. The schema that creates it is hidden (among the project's hidden strings):
// the table and column names here follow this class and its properties.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using App.Configuration;

namespace Presences
{
	/// <summary>
	/// Maps one PresenceTable row to these properties; PhotoFile, InkFile and WindowFile hold
	/// strings here, not bytes.
	/// </summary>
	internal class PresenceTable
	{
		/// <summary>
		/// Set through CreateRecord: true makes SaveRecord insert, false makes it update the stored
		/// row with this PresenceID.
		/// </summary>
		private bool bNewInsert;
		
		/// <summary>
		/// Reader shared by OpenTable, FetchRecord and FetchRecordByGuestID; FindRecord walks it
		/// and CloseRecord ends it, so close one before opening the next.
		/// </summary>
		DbDataReader dr = null;
		
		public int PresenceID { get; set; }
		/// <summary>
		/// Links the record to a guest; FetchRecordByGuestID selects on it.
		/// </summary>
		public int GuestID { get; set; }
		public string Field1 { get; set; }
		public string Field2 { get; set; }
		public string Field3 { get; set; }
		public string Field4 { get; set; }
		public string Field5 { get; set; }
		public string Field6 { get; set; }
		public string Field7 { get; set; }
		public string Field8 { get; set; }
		public string Field9 { get; set; }
		public string Field10 { get; set; }
		public string Barcode { get; set; }
		public string Seat { get; set; }
		public DateTime ClientTime { get; set; }
		public DateTime ServerTime { get; set; }
		public string UserName { get; set; }
		public string IP { get; set; }
		public string PhotoFile { get; set; }
		public string InkFile { get; set; }
		public string WindowFile { get; set; }
		
		public void CreateRecord(bool value)
		{
			this.bNewInsert = value;
		}
		
		public bool SaveRecord()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM PresenceTable WHERE PresenceID=@PresenceID", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@PresenceID", this.PresenceID);
			
			SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
			DataSet ds = new DataSet("PresenceTable");
			// Fill brings in the row with this PresenceID, if one is stored; an insert starts from
			// the empty result.
			sda.Fill(ds);
			
			// The adapter needs these commands only when Update runs, so setting them after Fill
			// works.
			sda.InsertCommand = Bind("INSERT INTO PresenceTable (PresenceID,GuestID,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Barcode,Seat,ClientTime,ServerTime,UserName,IP,PhotoFile,InkFile,WindowFile) VALUES (@PresenceID,@GuestID,@Field1,@Field2,@Field3,@Field4,@Field5,@Field6,@Field7,@Field8,@Field9,@Field10,@Barcode,@Seat,@ClientTime,@ServerTime,@UserName,@IP,@PhotoFile,@InkFile,@WindowFile)");
			sda.UpdateCommand = Bind("UPDATE PresenceTable SET GuestID=@GuestID,Field1=@Field1,Field2=@Field2,Field3=@Field3,Field4=@Field4,Field5=@Field5,Field6=@Field6,Field7=@Field7,Field8=@Field8,Field9=@Field9,Field10=@Field10,Barcode=@Barcode,Seat=@Seat,ClientTime=@ClientTime,ServerTime=@ServerTime,UserName=@UserName,IP=@IP,PhotoFile=@PhotoFile,InkFile=@InkFile,WindowFile=@WindowFile WHERE PresenceID=@PresenceID");
			
			DataTable dt = ds.Tables[0];
			DataRow row;
			
			if(bNewInsert)
			{
				row = dt.NewRow();
				dt.Rows.Add(row);
			}
			else
			{
				// Updating needs a stored row with this PresenceID; with none, Rows[0] throws.
				row = dt.Rows[0];
			}
			
			// PresenceID goes into the row on insert and, on update, only feeds the WHERE clause.
			row["PresenceID"] = this.PresenceID;
			// Unlike the other tables' updates, this one also rewrites GuestID, so a record can
			// move to another guest.
			row["GuestID"] = this.GuestID;
			row["Field1"] = this.Field1;
			row["Field2"] = this.Field2;
			row["Field3"] = this.Field3;
			row["Field4"] = this.Field4;
			row["Field5"] = this.Field5;
			row["Field6"] = this.Field6;
			row["Field7"] = this.Field7;
			row["Field8"] = this.Field8;
			row["Field9"] = this.Field9;
			row["Field10"] = this.Field10;
			row["Barcode"] = this.Barcode;
			row["Seat"] = this.Seat;
			row["ClientTime"] = this.ClientTime;
			row["ServerTime"] = this.ServerTime;
			row["UserName"] = this.UserName;
			row["IP"] = this.IP;
			row["PhotoFile"] = this.PhotoFile;
			row["InkFile"] = this.InkFile;
			row["WindowFile"] = this.WindowFile;
			
			// Update runs InsertCommand for an added row and UpdateCommand for a changed one,
			// filling each parameter from the column it names in Bind.
			sda.Update(ds);
			return true;
		}
		
		private SQLiteCommand Bind(string strSQL)
		{
			SQLiteCommand cmd = new SQLiteCommand(strSQL, AppConfig.Connection);
			cmd.Parameters.Add("@PresenceID", DbType.Int32, 4, "PresenceID");
			cmd.Parameters.Add("@GuestID", DbType.Int32, 4, "GuestID");
			cmd.Parameters.Add("@Field1", DbType.String, 255, "Field1");
			cmd.Parameters.Add("@Field2", DbType.String, 255, "Field2");
			cmd.Parameters.Add("@Field3", DbType.String, 255, "Field3");
			cmd.Parameters.Add("@Field4", DbType.String, 255, "Field4");
			cmd.Parameters.Add("@Field5", DbType.String, 255, "Field5");
			cmd.Parameters.Add("@Field6", DbType.String, 255, "Field6");
			cmd.Parameters.Add("@Field7", DbType.String, 255, "Field7");
			cmd.Parameters.Add("@Field8", DbType.String, 255, "Field8");
			cmd.Parameters.Add("@Field9", DbType.String, 255, "Field9");
			cmd.Parameters.Add("@Field10", DbType.String, 255, "Field10");
			cmd.Parameters.Add("@Barcode", DbType.String, 255, "Barcode");
			cmd.Parameters.Add("@Seat", DbType.String, 255, "Seat");
			cmd.Parameters.Add("@ClientTime", DbType.DateTime, 8, "ClientTime");
			cmd.Parameters.Add("@ServerTime", DbType.DateTime, 8, "ServerTime");
			cmd.Parameters.Add("@UserName", DbType.String, 255, "UserName");
			cmd.Parameters.Add("@IP", DbType.String, 255, "IP");
			cmd.Parameters.Add("@PhotoFile", DbType.String, 255, "PhotoFile");
			cmd.Parameters.Add("@InkFile", DbType.String, 255, "InkFile");
			cmd.Parameters.Add("@WindowFile", DbType.String, 255, "WindowFile");
			return cmd;
		}
		
		/// <summary>
		/// Opens a reader over every presence record for FindRecord to walk.
		/// </summary>
		public void OpenTable()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM PresenceTable", AppConfig.Connection);
			dr = cmd.ExecuteReader();
		}
		
		/// <summary>
		/// Opens a reader on the record with this PresenceID; FindRecord then returns false if none
		/// is stored.
		/// </summary>
		public void FetchRecord(int p_nPresenceID)
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM PresenceTable WHERE PresenceID=@PresenceID", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@PresenceID", p_nPresenceID);
			dr = cmd.ExecuteReader();
		}
		
		/// <summary>
		/// One guest can have several records; FindRecord returns them one per call, and a guest
		/// with none gives false on the first call.
		/// </summary>
		public void FetchRecordByGuestID(int p_nGuestID)
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM PresenceTable WHERE GuestID=@GuestID", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@GuestID", p_nGuestID);
			dr = cmd.ExecuteReader();
		}
		
		public bool FindRecord()
		{
			// Reads the next row into the properties; false means no rows are left and the
			// properties keep earlier values.
			if(dr.Read())
			{
				this.PresenceID = Convert.ToInt32(dr["PresenceID"]);
				this.GuestID = Convert.ToInt32(dr["GuestID"]);
				this.Field1 = dr["Field1"] as string;
				this.Field2 = dr["Field2"] as string;
				this.Field3 = dr["Field3"] as string;
				this.Field4 = dr["Field4"] as string;
				this.Field5 = dr["Field5"] as string;
				this.Field6 = dr["Field6"] as string;
				this.Field7 = dr["Field7"] as string;
				this.Field8 = dr["Field8"] as string;
				this.Field9 = dr["Field9"] as string;
				this.Field10 = dr["Field10"] as string;
				this.Barcode = dr["Barcode"] as string;
				this.Seat = dr["Seat"] as string;
				// Convert.ToDateTime throws if a time column is NULL, as Convert.ToInt32 does for
				// the IDs.
				this.ClientTime = Convert.ToDateTime(dr["ClientTime"]);
				this.ServerTime = Convert.ToDateTime(dr["ServerTime"]);
				this.UserName = dr["UserName"] as string;
				this.IP = dr["IP"] as string;
				this.PhotoFile = dr["PhotoFile"] as string;
				this.InkFile = dr["InkFile"] as string;
				this.WindowFile = dr["WindowFile"] as string;
				return true;
			}
			return false;
		}
		
		public void CloseRecord()
		{
			// AddPresence closes after CountRecords, which opens no reader.
			if(dr != null && !dr.IsClosed)
			{
				dr.Close();
			}
		}
		
		/// <summary>
		/// An unknown ID deletes nothing and raises no error.
		/// </summary>
		public void DeleteRecord(int p_nPresenceID)
		{
			SQLiteCommand cmd = new SQLiteCommand("DELETE FROM PresenceTable WHERE PresenceID=@PresenceID", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@PresenceID", p_nPresenceID);
			cmd.ExecuteNonQuery();
		}
		
		public void DeleteTable()
		{
			// Clears every presence row; the table itself stays.
			SQLiteCommand cmd = new SQLiteCommand("DELETE FROM PresenceTable", AppConfig.Connection);
			cmd.ExecuteNonQuery();
		}
		
		// The highest PresenceID: the service numbers new records on from it.
		public int Get_Count()
		{
			// IFNULL turns the NULL that MAX gives on an empty table into 0: IDs 3 and 7 give 7,
			// no rows give 0.
			SQLiteCommand cmd = new SQLiteCommand("SELECT IFNULL(MAX(PresenceID),0) FROM PresenceTable", AppConfig.Connection);
			return Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Counts rows rather than IDs: IDs 3 and 7 give 2, not 7, so it differs from Get_Count
		/// whenever IDs have gaps.
		/// </summary>
		public int CountRecords()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM PresenceTable", AppConfig.Connection);
			return Convert.ToInt32(cmd.ExecuteScalar());
		}
	}
}
