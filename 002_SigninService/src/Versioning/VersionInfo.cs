// Table VersionInfo. The schema that creates it is hidden (among the project's hidden strings):
// the table and column names here follow this class and its properties.
// The table keeps one row.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using App.Configuration;

namespace Versioning
{
	internal class VersionInfo
	{
		private bool bNewInsert;
		
		DbDataReader dr = null;
		SQLiteDataAdapter sda = null;
		DataSet ds = null;
		
		public string Version { get; set; }
		
		public void FetchForUpdate()
		{
			sda = new SQLiteDataAdapter(new SQLiteCommand("SELECT * FROM VersionInfo", AppConfig.Connection));
			ds = new DataSet("VersionInfo");
			sda.Fill(ds);
		}
		
		public void CreateRecord(bool value)
		{
			this.bNewInsert = value;
		}
		
		// A new record replaces the one row the table keeps.
		public bool SaveRecord()
		{
			sda.InsertCommand = Bind("DELETE FROM VersionInfo; INSERT INTO VersionInfo (Version) VALUES (@Version)");
			sda.UpdateCommand = Bind("UPDATE VersionInfo SET Version=@Version");
			
			DataTable dt = ds.Tables[0];
			DataRow row;
			
			if(bNewInsert)
			{
				row = dt.NewRow();
				dt.Rows.Add(row);
			}
			else
			{
				row = dt.Rows[0];
			}
			
			row["Version"] = this.Version;
			
			sda.Update(ds);
			return true;
		}
		
		private SQLiteCommand Bind(string strSQL)
		{
			SQLiteCommand cmd = new SQLiteCommand(strSQL, AppConfig.Connection);
			cmd.Parameters.Add("@Version", DbType.String, 255, "Version");
			return cmd;
		}
		
		public void FetchRecord()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM VersionInfo", AppConfig.Connection);
			dr = cmd.ExecuteReader();
		}
		
		public bool FindRecord()
		{
			if(dr.Read())
			{
				this.Version = dr["Version"] as string;
				return true;
			}
			return false;
		}
		
		public void CloseRecord()
		{
			if(!dr.IsClosed)
			{
				dr.Close();
			}
		}
	}
}
