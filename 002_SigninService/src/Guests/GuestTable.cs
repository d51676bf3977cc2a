// Table GuestTable. The schema that creates it is hidden (among the project's hidden strings):
// the table and column names here follow this class and its properties. Photo is kept as PNG bytes.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using App.Configuration;

namespace Guests
{
	/// <summary>
	/// Maps one GuestTable row, photo included, to these properties; reading goes through the
	/// reader in dr and saving through a data adapter.
	/// </summary>
	internal class GuestTable
	{
		/// <summary>
		/// Set by CreateRecord: true makes SaveRecord add a new row, false makes it rewrite the
		/// stored row with this GuestID.
		/// </summary>
		private bool bNewInsert;
		
		/// <summary>
		/// Holds the reader FetchTable or FetchRecord opened; FindRecord reads it row by row and
		/// CloseTable closes it, so open a new one only after closing.
		/// </summary>
		DbDataReader dr = null;
		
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
		/// <summary>
		/// Kept in memory as a WPF image and stored as PNG bytes; null means no photo.
		/// </summary>
		public System.Windows.Media.Imaging.BitmapImage Photo { get; set; }
		public string PhotoFile { get; set; }
		
		public void CreateRecord(bool value)
		{
			this.bNewInsert = value;
		}
		
		public bool SaveRecord()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM GuestTable WHERE GuestID=@GuestID", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@GuestID", this.GuestID);
			
			SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
			sda.InsertCommand = Bind("INSERT INTO GuestTable (GuestID,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Barcode,Seat,Photo,PhotoFile) VALUES (@GuestID,@Field1,@Field2,@Field3,@Field4,@Field5,@Field6,@Field7,@Field8,@Field9,@Field10,@Barcode,@Seat,@Photo,@PhotoFile)");
			sda.UpdateCommand = Bind("UPDATE GuestTable SET Field1=@Field1,Field2=@Field2,Field3=@Field3,Field4=@Field4,Field5=@Field5,Field6=@Field6,Field7=@Field7,Field8=@Field8,Field9=@Field9,Field10=@Field10,Barcode=@Barcode,Seat=@Seat,Photo=@Photo,PhotoFile=@PhotoFile WHERE GuestID=@GuestID");
			
			DataSet ds = new DataSet("GuestTable");
			// Fill loads the stored row for this GuestID, if any, so the adapter can tell an added
			// row from a changed one.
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
				// Without a stored row for this GuestID, Rows[0] throws.
				row = dt.Rows[0];
			}
			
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
			// A null photo is stored as NULL, which FindRecord turns back into null.
			row["Photo"] = this.Photo == null ? (object)DBNull.Value : ImageToBytes(this.Photo);
			row["PhotoFile"] = this.PhotoFile;
			
			// Update sends InsertCommand for the added row or UpdateCommand for the changed one;
			// each parameter takes its value from the column named last in Bind.
			sda.Update(ds);
			return true;
		}
		
		private SQLiteCommand Bind(string strSQL)
		{
			SQLiteCommand cmd = new SQLiteCommand(strSQL, AppConfig.Connection);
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
			// Size 0 sets no fixed length for the PNG bytes.
			cmd.Parameters.Add("@Photo", DbType.Binary, 0, "Photo");
			cmd.Parameters.Add("@PhotoFile", DbType.String, 255, "PhotoFile");
			return cmd;
		}
		
		/// <summary>
		/// Encodes the image as a single-frame PNG into a memory stream and returns its bytes.
		/// </summary>
		private byte[] ImageToBytes(System.Windows.Media.Imaging.BitmapImage e)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
			encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(e));
			encoder.Save(ms);
			return ms.ToArray();
		}
		
		/// <summary>
		/// Builds an image that decodes the stored PNG bytes from a memory stream; StreamSource has
		/// to be set between BeginInit and EndInit.
		/// </summary>
		private System.Windows.Media.Imaging.BitmapImage BytesToImage(byte[] e)
		{
			System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
			image.BeginInit();
			image.StreamSource = new System.IO.MemoryStream(e);
			image.EndInit();
			return image;
		}
		
		/// <summary>
		/// Opens a reader over all guests; step through it with FindRecord.
		/// </summary>
		public void FetchTable()
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM GuestTable", AppConfig.Connection);
			dr = cmd.ExecuteReader();
		}
		
		/// <summary>
		/// Several guests may share a barcode; FindRecord then returns them one per call.
		/// </summary>
		public void FetchRecord(string p_sBarcode)
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM GuestTable WHERE Barcode=@Barcode", AppConfig.Connection);
			cmd.Parameters.AddWithValue("@Barcode", p_sBarcode);
			dr = cmd.ExecuteReader();
		}
		
		// The service passes 0 for its own lists and 1 for a client's; what else it meant is not in these sources.
		public bool FindRecord(int nCaller)
		{
			// Returns false once the reader has no more rows, leaving the properties as the last
			// row set them.
			if(dr.Read())
			{
				this.GuestID = Convert.ToInt32(dr["GuestID"]);
				// as string gives null for a NULL column instead of throwing.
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
				// NULL gives no photo; any other value must be the bytes of an image.
				this.Photo = dr["Photo"] == DBNull.Value ? null : BytesToImage((byte[])dr["Photo"]);
				this.PhotoFile = dr["PhotoFile"] as string;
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
		/// Removes every guest row but keeps the table.
		/// </summary>
		public void DeleteTable()
		{
			SQLiteCommand cmd = new SQLiteCommand("DELETE FROM GuestTable", AppConfig.Connection);
			cmd.ExecuteNonQuery();
		}
	}
}
