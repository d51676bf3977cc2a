// Table ProjectSettings. The schema that creates it is hidden (among the project's hidden strings):
// the table and column names here follow this class and its properties.
// The table keeps one row.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using App.Configuration;

namespace Project
{
	/// <summary>
	/// Maps the single ProjectSettings row to these properties: reading uses the reader dr, saving
	/// uses the adapter and data set kept by FetchForUpdate.
	/// </summary>
	internal class ProjectSettings
	{
		/// <summary>
		/// Set through CreateRecord: true makes SaveRecord add a row, false makes it change the row
		/// loaded by FetchForUpdate.
		/// </summary>
		private bool bNewInsert;
		
		DbDataReader dr = null;
		/// <summary>
		/// sda and ds stay null until FetchForUpdate; SaveRecord uses both, so it must come after
		/// that call.
		/// </summary>
		SQLiteDataAdapter sda = null;
		DataSet ds = null;
		
		public string Password { get; set; }
		public string SaveFolder { get; set; }
		public int TcpPort { get; set; }
		public int ShowWindowLeft { get; set; }
		public int ShowWindowTop { get; set; }
		public int ShowWindowWidth { get; set; }
		public int ShowWindowHeight { get; set; }
		public double PrintTopPhoto { get; set; }
		public double PrintBottomPhoto { get; set; }
		public double PrintLeftPhoto { get; set; }
		public double PrintRightPhoto { get; set; }
		public double PrintTopWindow { get; set; }
		public double PrintBottomWindow { get; set; }
		public double PrintLeftWindow { get; set; }
		public double PrintRightWindow { get; set; }
		public double PrintTopInk { get; set; }
		public double PrintBottomInk { get; set; }
		public double PrintLeftInk { get; set; }
		public double PrintRightInk { get; set; }
		
		public void FetchForUpdate()
		{
			// Loads every row of the table into ds; SaveRecord then edits the first row or adds
			// one.
			sda = new SQLiteDataAdapter(new SQLiteCommand("SELECT * FROM ProjectSettings", AppConfig.Connection));
			ds = new DataSet("ProjectSettings");
			sda.Fill(ds);
		}
		
		/// <summary>
		/// Call before SaveRecord; bNewInsert starts false and keeps its value across later saves.
		/// </summary>
		public void CreateRecord(bool value)
		{
			this.bNewInsert = value;
		}
		
		// A new record replaces the one row the table keeps.
		public bool SaveRecord()
		{
			// Both statements run in this one command, so even when ds held an old row, only the
			// inserted row remains.
			sda.InsertCommand = Bind("DELETE FROM ProjectSettings; INSERT INTO ProjectSettings (Password,SaveFolder,TcpPort,ShowWindowLeft,ShowWindowTop,ShowWindowWidth,ShowWindowHeight,PrintTopPhoto,PrintBottomPhoto,PrintLeftPhoto,PrintRightPhoto,PrintTopWindow,PrintBottomWindow,PrintLeftWindow,PrintRightWindow,PrintTopInk,PrintBottomInk,PrintLeftInk,PrintRightInk) VALUES (@Password,@SaveFolder,@TcpPort,@ShowWindowLeft,@ShowWindowTop,@ShowWindowWidth,@ShowWindowHeight,@PrintTopPhoto,@PrintBottomPhoto,@PrintLeftPhoto,@PrintRightPhoto,@PrintTopWindow,@PrintBottomWindow,@PrintLeftWindow,@PrintRightWindow,@PrintTopInk,@PrintBottomInk,@PrintLeftInk,@PrintRightInk)");
			// With no WHERE clause this writes every row; the single row the table keeps is the
			// one changed.
			sda.UpdateCommand = Bind("UPDATE ProjectSettings SET Password=@Password,SaveFolder=@SaveFolder,TcpPort=@TcpPort,ShowWindowLeft=@ShowWindowLeft,ShowWindowTop=@ShowWindowTop,ShowWindowWidth=@ShowWindowWidth,ShowWindowHeight=@ShowWindowHeight,PrintTopPhoto=@PrintTopPhoto,PrintBottomPhoto=@PrintBottomPhoto,PrintLeftPhoto=@PrintLeftPhoto,PrintRightPhoto=@PrintRightPhoto,PrintTopWindow=@PrintTopWindow,PrintBottomWindow=@PrintBottomWindow,PrintLeftWindow=@PrintLeftWindow,PrintRightWindow=@PrintRightWindow,PrintTopInk=@PrintTopInk,PrintBottomInk=@PrintBottomInk,PrintLeftInk=@PrintLeftInk,PrintRightInk=@PrintRightInk");
			
			// ds.Tables[0] exists only after FetchForUpdate has filled ds.
			DataTable dt = ds.Tables[0];
			DataRow row;
			
			// With bNewInsert true and ds already holding the old row, the data set has two rows,
			// but only the added one is sent.
			if(bNewInsert)
			{
				row = dt.NewRow();
				dt.Rows.Add(row);
			}
			else
			{
				// Updating expects FetchForUpdate to have found a row; on an empty table Rows[0]
				// throws.
				row = dt.Rows[0];
			}
			
			// Every property is written, so a save rewrites all columns, not only changed ones.
			row["Password"] = this.Password;
			row["SaveFolder"] = this.SaveFolder;
			row["TcpPort"] = this.TcpPort;
			row["ShowWindowLeft"] = this.ShowWindowLeft;
			row["ShowWindowTop"] = this.ShowWindowTop;
			row["ShowWindowWidth"] = this.ShowWindowWidth;
			row["ShowWindowHeight"] = this.ShowWindowHeight;
			row["PrintTopPhoto"] = this.PrintTopPhoto;
			row["PrintBottomPhoto"] = this.PrintBottomPhoto;
			row["PrintLeftPhoto"] = this.PrintLeftPhoto;
			row["PrintRightPhoto"] = this.PrintRightPhoto;
			row["PrintTopWindow"] = this.PrintTopWindow;
			row["PrintBottomWindow"] = this.PrintBottomWindow;
			row["PrintLeftWindow"] = this.PrintLeftWindow;
			row["PrintRightWindow"] = this.PrintRightWindow;
			row["PrintTopInk"] = this.PrintTopInk;
			row["PrintBottomInk"] = this.PrintBottomInk;
			row["PrintLeftInk"] = this.PrintLeftInk;
			row["PrintRightInk"] = this.PrintRightInk;
			
			// Update sends the added row through InsertCommand or the changed one through
			// UpdateCommand, each parameter filled from the column named in Bind.
			sda.Update(ds);
			return true;
		}
		
		/// <summary>
		/// Builds a command whose parameters take their values from the matching row columns when
		/// the adapter runs it; insert and update share this list.
		/// </summary>
		private SQLiteCommand Bind(string strSQL)
		{
			SQLiteCommand cmd = new SQLiteCommand(strSQL, AppConfig.Connection);
			cmd.Parameters.Add("@Password", DbType.String, 255, "Password");
			cmd.Parameters.Add("@SaveFolder", DbType.String, 255, "SaveFolder");
			// The port and window values bind as 4-byte Int32s and every print value as an 8-byte
			// Double.
			cmd.Parameters.Add("@TcpPort", DbType.Int32, 4, "TcpPort");
			cmd.Parameters.Add("@ShowWindowLeft", DbType.Int32, 4, "ShowWindowLeft");
			cmd.Parameters.Add("@ShowWindowTop", DbType.Int32, 4, "ShowWindowTop");
			cmd.Parameters.Add("@ShowWindowWidth", DbType.Int32, 4, "ShowWindowWidth");
			cmd.Parameters.Add("@ShowWindowHeight", DbType.Int32, 4, "ShowWindowHeight");
			cmd.Parameters.Add("@PrintTopPhoto", DbType.Double, 8, "PrintTopPhoto");
			cmd.Parameters.Add("@PrintBottomPhoto", DbType.Double, 8, "PrintBottomPhoto");
			cmd.Parameters.Add("@PrintLeftPhoto", DbType.Double, 8, "PrintLeftPhoto");
			cmd.Parameters.Add("@PrintRightPhoto", DbType.Double, 8, "PrintRightPhoto");
			cmd.Parameters.Add("@PrintTopWindow", DbType.Double, 8, "PrintTopWindow");
			cmd.Parameters.Add("@PrintBottomWindow", DbType.Double, 8, "PrintBottomWindow");
			cmd.Parameters.Add("@PrintLeftWindow", DbType.Double, 8, "PrintLeftWindow");
			cmd.Parameters.Add("@PrintRightWindow", DbType.Double, 8, "PrintRightWindow");
			cmd.Parameters.Add("@PrintTopInk", DbType.Double, 8, "PrintTopInk");
			cmd.Parameters.Add("@PrintBottomInk", DbType.Double, 8, "PrintBottomInk");
			cmd.Parameters.Add("@PrintLeftInk", DbType.Double, 8, "PrintLeftInk");
			cmd.Parameters.Add("@PrintRightInk", DbType.Double, 8, "PrintRightInk");
			return cmd;
		}
		
		/// <summary>
		/// Opens a reader over the table; FindRecord then reads the row, and CloseRecord must
		/// follow before the next reader.
		/// </summary>
		public void FetchRecord()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM ProjectSettings", AppConfig.Connection);
			dr = cmd.ExecuteReader();
		}
		
		public bool FindRecord()
		{
			// Returns false on an empty table, leaving every property at its earlier value; with a
			// row, the first call fills them all.
			if(dr.Read())
			{
				this.Password = dr["Password"] as string;
				this.SaveFolder = dr["SaveFolder"] as string;
				// Convert throws on a NULL number column, while NULL text columns become null
				// through as string.
				this.TcpPort = Convert.ToInt32(dr["TcpPort"]);
				this.ShowWindowLeft = Convert.ToInt32(dr["ShowWindowLeft"]);
				this.ShowWindowTop = Convert.ToInt32(dr["ShowWindowTop"]);
				this.ShowWindowWidth = Convert.ToInt32(dr["ShowWindowWidth"]);
				this.ShowWindowHeight = Convert.ToInt32(dr["ShowWindowHeight"]);
				this.PrintTopPhoto = Convert.ToDouble(dr["PrintTopPhoto"]);
				this.PrintBottomPhoto = Convert.ToDouble(dr["PrintBottomPhoto"]);
				this.PrintLeftPhoto = Convert.ToDouble(dr["PrintLeftPhoto"]);
				this.PrintRightPhoto = Convert.ToDouble(dr["PrintRightPhoto"]);
				this.PrintTopWindow = Convert.ToDouble(dr["PrintTopWindow"]);
				this.PrintBottomWindow = Convert.ToDouble(dr["PrintBottomWindow"]);
				this.PrintLeftWindow = Convert.ToDouble(dr["PrintLeftWindow"]);
				this.PrintRightWindow = Convert.ToDouble(dr["PrintRightWindow"]);
				this.PrintTopInk = Convert.ToDouble(dr["PrintTopInk"]);
				this.PrintBottomInk = Convert.ToDouble(dr["PrintBottomInk"]);
				this.PrintLeftInk = Convert.ToDouble(dr["PrintLeftInk"]);
				this.PrintRightInk = Convert.ToDouble(dr["PrintRightInk"]);
				return true;
			}
			return false;
		}
		
		public void CloseRecord()
		{
			// Needs FetchRecord first; dr is null until then.
			if(!dr.IsClosed)
			{
				dr.Close();
			}
		}
	}
}
