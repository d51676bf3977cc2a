/*
 * Maps rows of the SQLite User table onto one object's fields, using the shared
 * AppConfig.Connection. A Load method opens a reader into dr, then each LoadNext call copies the
 * next row into the fields, and CloseReader ends the read. SaveRecord works apart from dr: it
 * fetches the row for nUserID through a data adapter, then inserts or updates it according to the
 * new-record flag.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using App.Configuration;

namespace UserRecords
{
	internal class UserRecord
	{
		/// <summary>
		/// Picks insert over update in SaveRecord. It starts false, so callers must call
		/// SetIsNew(true) before saving a new user.
		/// </summary>
		private bool bNewInsert;
		//---------------------------------------------------------
		// Field Variable
		private int nUserID;
		private string sUserName;
		private string sPassword;
		private string sMemo;
		
		/// <summary>
		/// Null until one of the Load methods runs, so LoadNext or CloseReader called first throws
		/// NullReferenceException.
		/// </summary>
		DbDataReader dr = null;
		
		public bool GetIsNew()
		{
			return this.bNewInsert;
		}
		
		public void SetIsNew(bool value)
		{
			this.bNewInsert = value;
		}
		
		/// <summary>
		/// 아이디
		/// </summary>
		public int UserID
		{
			set { this.nUserID = value; }
			get { return this.nUserID; }
		}
		
		/// <summary>
		/// 관리자명
		/// </summary>
		/// <value>최대 Length = 0x00FF-</value>
		public string UserName
		{
			set { this.sUserName = value; }
			get { return this.sUserName; }
		}
		
		/// <summary>
		/// 관리자비밀번호
		/// </summary>
		/// <value>최대 Length = 0x00FF-</value>
		public string Password
		{
			set { this.sPassword = value; }
			get { return this.sPassword; }
		}
		
		/// <value>최대 Length = 0x00FF-</value>
		public string Memo
		{
			set { this.sMemo = value; }
			get { return this.sMemo; }
		}
		
		public UserRecord()
		{
			bNewInsert = false;
			nUserID = 0;
			sUserName = "";
			sPassword = "";
			sMemo = "";
		}
		
		public bool SaveRecord()
		{
			// The fill gives the adapter both the table schema and any existing row for this ID.
			string strSQL = "SELECT * FROM User WHERE UserID=@UserID";
			
			SQLiteCommand cmd = new SQLiteCommand(AppConfig.Connection);
			cmd.CommandText = strSQL;
			cmd.Parameters.AddWithValue("@UserID", this.nUserID);
			
			SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
			
			// Parameters are bound by source column name, so Update takes their values from the
			// DataRow. The trailing SELECT returns the table's sqlite_sequence value aliased as
			// UserID.
			sda.InsertCommand = new SQLiteCommand("INSERT INTO User (UserID,UserName,Password,Memo ) VALUES (@UserID,@UserName,@Password,@Memo); SELECT seq AS UserID FROM sqlite_sequence WHERE name='User';", AppConfig.Connection);
			sda.InsertCommand.Parameters.Add("@UserID", DbType.Int32, 4, "UserID");
			sda.InsertCommand.Parameters.Add("@UserName", DbType.String, 255, "UserName");
			sda.InsertCommand.Parameters.Add("@Password", DbType.String, 255, "Password");
			sda.InsertCommand.Parameters.Add("@Memo", DbType.String, 255, "Memo");
			
			sda.UpdateCommand = new SQLiteCommand("UPDATE User SET UserID=@UserID,UserName=@UserName,Password=@Password,Memo=@Memo WHERE UserID=@UserID;",AppConfig.Connection);
			sda.UpdateCommand.Parameters.Add("@UserID", DbType.Int32, 4, "UserID");
			sda.UpdateCommand.Parameters.Add("@UserName", DbType.String, 255, "UserName");
			sda.UpdateCommand.Parameters.Add("@Password", DbType.String, 255, "Password");
			sda.UpdateCommand.Parameters.Add("@Memo", DbType.String, 255, "Memo");
			
			DataSet ds = new DataSet("User");
			sda.Fill(ds);
			
			DataTable dt = ds.Tables[0];
			DataRow dr;
			
			// A new row added to the table gets the Added state, so Update runs InsertCommand with
			// the UserID from the field.
			if(bNewInsert)
			{
				dr = dt.NewRow();
				dt.Rows.Add(dr);
				dr["UserID"] = this.nUserID;
			}
			else
			{
				// Edits the first fetched row. If no row has this ID, Rows[0] throws
				// IndexOutOfRangeException.
				dr = dt.Rows[0];
			}
			
			dr["UserName"] = this.sUserName;
			dr["Password"] = this.sPassword;
			dr["Memo"] = this.sMemo;
			
			// Runs the insert or update command for each changed row. The method returns true
			// whenever no exception is thrown.
			sda.Update(ds);
			
			
			return true;
		}
		
		public bool LoadNext()
		{
			int nOrdinal = 0;
			
			// Each call moves one row. For example, with three matching rows, three calls return
			// true and the fourth returns false.
			if(dr.Read())
			{
				nOrdinal = dr.GetOrdinal("UserID");
				this.nUserID = dr.GetInt32(nOrdinal);
				nOrdinal = dr.GetOrdinal("UserName");
				this.sUserName = dr.GetString(nOrdinal);
				nOrdinal = dr.GetOrdinal("Password");
				this.sPassword = dr.GetString(nOrdinal);
				nOrdinal = dr.GetOrdinal("Memo");
				this.sMemo = dr.GetString(nOrdinal);
				
				
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public void CloseReader()
		{
			// The IsClosed check makes a second call do nothing.
			if(!dr.IsClosed)
			{
				dr.Close();
			}
		}
		
		/// <summary>
		/// Only opens the reader. The fields stay unchanged until LoadNext reads a row.
		/// </summary>
		public void LoadById(int p_nUserID)
		{
			string strSQL = "Select * FROM User WHERE UserID=@UserID";
			SQLiteCommand cmd = new SQLiteCommand(AppConfig.Connection);
			cmd.CommandText = strSQL;
			cmd.Parameters.AddWithValue("@UserID", p_nUserID);
			
			dr = cmd.ExecuteReader();
		}
		
		/// <summary>
		/// This is an exact match on UserName. Several rows may match, and LoadNext reads them in
		/// turn.
		/// </summary>
		public void LoadByName(string p_sUserName)
		{
			string strSQL = "Select * FROM User WHERE UserName=@UserName";
			SQLiteCommand cmd = new SQLiteCommand(AppConfig.Connection);
			cmd.CommandText = strSQL;
			cmd.Parameters.AddWithValue("@UserName", p_sUserName);
			
			dr = cmd.ExecuteReader();
		}
		
		public void LoadAll()
		{
			string strSQL = "Select * FROM User ";
			SQLiteCommand cmd = new SQLiteCommand(AppConfig.Connection);
			cmd.CommandText = strSQL;
			
			dr = cmd.ExecuteReader();
		}
		
		public void LoadSorted()
		{
			// Ascending by UserID, whereas LoadAll has no ORDER BY and so no set order.
			string strSQL = "Select * FROM User ORDER BY UserID";
			SQLiteCommand cmd = new SQLiteCommand(AppConfig.Connection);
			cmd.CommandText = strSQL;
			
			dr = cmd.ExecuteReader();
		}
		
		/// <summary>
		/// Removes every row, whatever the fields or the new-record flag hold.
		/// </summary>
		public void DeleteAll()
		{
			SQLiteCommand cmd = new SQLiteCommand(AppConfig.Connection);
			cmd.CommandText = "DELETE FROM User";
			cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Returns a disconnected copy of the whole table, apart from dr and the fields.
		/// </summary>
		public DataTable QueryTable()
		{
			
			SQLiteCommand cmd = new SQLiteCommand(AppConfig.Connection);
			cmd.CommandText = "SELECT * FROM User";
			
 			SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
			DataTable dt = new DataTable("User");
			sda.Fill(dt);
			
			return dt;
		}
	}
}
