/*
 * Reads command-line arguments into shared static settings, holds one project SQLite connection
 * and a service proxy in static fields, upgrades the project schema, and renders and prints a
 * passport card. Startup fills ProjectFile, ServerIP, UserName and Password from up to four
 * positional arguments before the main window opens. The schema helpers all run against
 * ConnectionProject, so it has to be open before DoAlterTables or the existence checks are called.
 * DoPrintPassport loads a passport's layout through PassportDataAccess, PictureStorage and
 * TextLayers. It draws pictures, the photo and text at millimetre positions converted to
 * device-independent pixels, adds a watermark when the server reports no license, and sends the
 * result to the printer.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Printing;
using System.Data.Common;
using System.Data.SQLite;
using Client.SigninService;
using System.Collections.Generic;

namespace Client 
{
    public partial class App : Application 
    {
        /// <summary>
        /// Used as the caption of the warning box and as the print job description in
        /// DoPrintPassport.
        /// </summary>
        public static string Title = "Client";
        public static string Theme = "";
        /// <summary>
        /// Shared by every schema helper below; it starts null and is neither opened nor closed in
        /// this class, so it must hold an open connection before any of them runs.
        /// </summary>
        public static SQLiteConnection ConnectionProject = null;
        /// <summary>
        /// Stays empty unless the first startup argument passes the checks in App_Startup.
        /// </summary>
        public static string ProjectFile = "";
        public static string DefaultProjectFile = "Project" + AD.AC.strProjectExt;
        /// <summary>
        /// The locals named reader in DoTableExist and DoColumnExist shadow this field, so those
        /// methods never touch it.
        /// </summary>
        internal static Properties.ResourceReader reader = new Properties.ResourceReader();
        
        /// <summary>
        /// DoPrintPassport calls IsServerLicensed on this proxy on every print, so it has to be
        /// assigned first.
        /// </summary>
        public static SigninServiceClient ClientProxy = null;
        public static InstanceContext ClientContext = null;
        /// <summary>
        /// These three values stay empty when fewer than four arguments are given.
        /// </summary>
        public static string UserName = "";
        public static string Password = "";
        public static string ServerIP = "";

        /// <summary>
        /// These IDs, modes and field numbers are public static fields rather than constants, so
        /// any code can reassign them.
        /// </summary>
        public static int CaptureButtonID = 1;
        public static int RecaptureButtonID = 2;
        public static int WriteColorButtonID = 3;
        public static int RewriteButtonID = 4;
        public static int SaveButtonID = 5;
        public static int QueryButtonID = 6;

        public static int INPUTMODE_QUERY = 0;
        public static int INPUTMODE_FREE = 1;

        /// <summary>
        /// Ordinary text fields use 1 to 10, and the barcode, seat and photo fields start at 101,
        /// so they never overlap that range.
        /// </summary>
        public static int FieldID1 = 1;
        public static int FieldID2 = 2;
        public static int FieldID3 = 3;
        public static int FieldID4 = 4;
        public static int FieldID5 = 5;
        public static int FieldID6 = 6;
        public static int FieldID7 = 7;
        public static int FieldID8 = 8;
        public static int FieldID9 = 9;
        public static int FieldID10 = 10;
        public static int FIELD_BARCODE_ID = 101;
        public static int FIELD_SEAT_ID = 102;
        public static int FIELD_PHOTO_ID = 103;

        /// <summary>
        /// Equals 25.4 / 96, the millimetres in one WPF device-independent pixel of 1/96 inch.
        /// Dividing a millimetre value by it gives pixels: 54 mm / 0.264583 ≈ 204.1 px.
        /// </summary>
        public static double MMperPixel = 0.26458333333333334;

        public static bool EnableContextMenu = true;
        /// <summary>
        /// Millimetre offsets added to every left and top before conversion, shifting pictures,
        /// photo, text and the watermark alike.
        /// </summary>
        public static double PassportOffsetX = 0;
        public static double PassportOffsetY = 0;

        /// <summary>
        /// Arguments are positional, so a later one is read only when all earlier positions are
        /// present. A password therefore needs a project, server and user argument before it. A
        /// project argument that fails the checks still occupies position 0.
        /// </summary>
        void App_Startup(object sender, StartupEventArgs e)
        {
            if(e.Args.Length > 0)
            {
                string fileName = e.Args[0];
                // Only an existing file whose last four characters are ".PPF" in any case is taken
                // as the project.
                if((File.Exists(fileName)) && (fileName.ToUpper().EndsWith(".PPF", StringComparison.Ordinal)))
                {
                    ProjectFile = fileName;
                }
            }
            if(e.Args.Length > 1)
            {
                ServerIP = e.Args[1].Trim();
            }
            
            if(e.Args.Length > 2)
            {
                UserName = e.Args[2].Trim();
            }
            
            if(e.Args.Length > 3)
            {
                Password = e.Args[3].Trim();
            }
            // The window opens whether or not any argument was given or accepted.
            MainWindow mainWindow = new MainWindow();
            mainWindow.Show();
        }
        /// <summary>
        /// Returns Licensed unconditionally; no check is made here.
        /// </summary>
        public static LicenseType License()
        {
            return LicenseType.Licensed;
        }
        /// <summary>
        /// Puts a line break after every character, so "AB" becomes "A", newline, "B", newline,
        /// with a trailing break, and an empty string stays empty. Taking one UTF-16 unit at a time
        /// splits a surrogate pair across two lines.
        /// </summary>
        public static string DoVerticalText(string txtSrc)
        {
            string strResult = "";
            for(int i=0;i<txtSrc.Length;i++)
            {
                strResult += $"{txtSrc.Substring(i, 1)}{Environment.NewLine}";
            }
            return strResult;
        }

        /// <summary>
        /// SQLITE_MASTER lists every schema object, so an index, view or trigger with this exact
        /// name also yields true. The reader is closed on both paths before returning.
        /// </summary>
        public static bool DoTableExist(string tableName)
        {
            SQLiteCommand command = new SQLiteCommand(ConnectionProject);
            command.CommandText = "select * from SQLITE_MASTER where name = @name";
            command.Parameters.AddWithValue("@name", tableName);
            SQLiteDataReader reader = command.ExecuteReader();
            if(reader.HasRows)
            {
                reader.Close();
                reader = null;
                
                return true;
            }
            else
            {
                reader.Close();
                reader = null;
                
                return false;
            }
        }

        /// <summary>
        /// Matches the stored CREATE TABLE text against "%column type%" with a single space. For
        /// example, ("T_PASSPORT_FIELD", "DEFAULT_VALUE", "TEXT") looks for "%DEFAULT_VALUE TEXT%".
        /// SQLite LIKE ignores ASCII case, but a column declared with other spacing or another type
        /// name is not found.
        /// </summary>
        public static bool DoColumnExist(string tableName, string columnName, string dataType)
        {
            SQLiteCommand command = new SQLiteCommand(ConnectionProject);
            command.CommandText = "select * from SQLITE_MASTER where type = 'table' and name = @table and sql like @column";
            command.Parameters.AddWithValue("@table", tableName);
            command.Parameters.AddWithValue("@column", "%" + columnName + " " + dataType + "%");

            SQLiteDataReader reader = command.ExecuteReader();
            if(reader.HasRows)
            {
                reader.Close();
                reader = null;
                
                return true;
            }
            else
            {
                reader.Close();
                reader = null;
                
                return false;
            }
        }

        /// <summary>
        /// Each upgrade step is guarded by an existence check, so a second run finds the column and
        /// table and does nothing. The column step runs first and is unguarded for the table
        /// itself, so T_PASSPORT_FIELD must already exist.
        /// </summary>
        public static void DoAlterTables()
        {
            if(!DoColumnExist("T_PASSPORT_FIELD", "DEFAULT_VALUE", "TEXT"))
            {
                DbCommand command1 = new SQLiteCommand(ConnectionProject);
                // SQLite appends the new column at the end of the table, and existing rows get
                // NULL in it.
                command1.CommandText = "ALTER TABLE T_PASSPORT_FIELD ADD DEFAULT_VALUE TEXT";
                command1.ExecuteNonQuery();

                // Seeds sample content into the row with PASSPORT_ID 1, and only in the run that
                // adds the column. If no such row exists, the update changes nothing.
                DbCommand command = new SQLiteCommand(ConnectionProject);
                command.CommandText = "UPDATE T_PASSPORT_FIELD " +
                                      "SET DEFAULT_VALUE = 'Kèm theo: 01 giấy phép lái xe hạng B2 mang tên Trần Minh Khoa (số 0123456789012) đã thi hết môn', " +
                                      "" +
                                      "FIELD1_CONTENT = 'Kim', " +
                                      "FIELD2_CONTENT = 'Minjun', " +
                                      "FIELD3_CONTENT = '', " +
                                      "FIELD4_CONTENT = '17/03/2000', " +
                                      "FIELD5_CONTENT = 'Nam', " +
                                      "FIELD6_CONTENT = 'Đống Đa, Hà Nội', " +
                                      "FIELD7_CONTENT = 'Hàn', " +
                                      "FIELD8_CONTENT = 'Thổ Kỳ, Hàn Quốc', " +
                                      "FIELD9_CONTENT = '01/04/2020', " +
                                      "FIELD10_CONTENT = '01/04/2025'" +
                                      " WHERE PASSPORT_ID = 1";
                command.ExecuteNonQuery();
            }
            
            // All three passport tables and both templates are created together, keyed on
            // T_PASSPORT_CONTENT alone. If another of those tables already existed without it, its
            // CREATE TABLE would fail.
            if(!DoTableExist("T_PASSPORT_CONTENT"))
            {
                DoCreatePassportTables();
                DoCreate2PassportTempaltes();
            }
        }

        /// <summary>
        /// T_PASSPORT_CONTENT and T_PASSPORT_TEXT use the composite key (PASSPORT_ID, ELEMENT_ID),
        /// so each element ID occurs once per passport. T_PASSPORT_LIST numbers passports with
        /// AUTOINCREMENT.
        /// </summary>
        public static void DoCreatePassportTables()
        {
            string strSQL = "CREATE TABLE 'T_PASSPORT_CONTENT' (" +
                            "'PASSPORT_ID'    INTEGER NOT NULL," +
                            "'ELEMENT_ID'    INTEGER NOT NULL," +
                            "'Data'    BLOB," +
                            "'PictureName'    TEXT," +
                            "'Width'    REAL," +
                            "'Height'    REAL DEFAULT 0," +
                            "'Left'    REAL," +
                            "'Top'    REAL," +
                            "'Stretch'    INTEGER," +
                            "PRIMARY KEY(PASSPORT_ID, ELEMENT_ID)" +
                            ")";
            DbCommand command = new SQLiteCommand(ConnectionProject);
            command.CommandText = strSQL;
            command.ExecuteNonQuery();
            
            strSQL = "CREATE TABLE 'T_PASSPORT_LIST' (" +
                     "'PASSPORT_ID'    INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT," +
                     "'PASSPORT_NAME'    TEXT," +
                     "'PASSPORT_WIDTH'    REAL," +
                     "'PASSPORT_HEIGHT'    REAL," +
                     "'PHOTO_WIDTH'    REAL," +
                     "'PHOTO_HEIGHT'    REAL," +
                     "'PHOTO_LEFT'    REAL," +
                     "'PHOTO_TOP'    REAL," +
                     "'USE_PHOTO'    INTEGER DEFAULT 1" +
                     ")";
            DbCommand command1 = new SQLiteCommand(ConnectionProject);
            command1.CommandText = strSQL;
            command1.ExecuteNonQuery();
            
            strSQL = "CREATE TABLE 'T_PASSPORT_TEXT' (" +
                                    "'PASSPORT_ID'    INTEGER NOT NULL," +
                                    "'ELEMENT_ID'    INTEGER NOT NULL," +
                                    "'ELEMENT_TEXT'    TEXT," +
                                    "'FONT_NAME'    TEXT," +
                                    "'FONT_SIZE'    REAL DEFAULT 11," +
                                    "'FONT_BOLD'    INTEGER DEFAULT 0," +
                                    "'FONT_ITALIC'    INTEGER DEFAULT 0," +
                                    "'FONT_COLOR'    TEXT," +
                                    "'Left'    REAL," +
                                    "'Top'    REAL," +
                                    "'Direction'    INTEGER DEFAULT 0," +
                                    "'Angle'    INTEGER DEFAULT 0," +
                                    "PRIMARY KEY(PASSPORT_ID, ELEMENT_ID)" +
                                    ")";
            DbCommand command2 = new SQLiteCommand(ConnectionProject);
            command2.CommandText = strSQL;
            command2.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Both templates get explicit IDs 1 and 2 and identical sizes: a 54 × 85.6 mm card with a
        /// 40 × 60 mm photo at (7, 18). The photo therefore ends 47 mm across and 78 mm down,
        /// inside the card. Only the name differs.
        /// </summary>
        public static void DoCreate2PassportTempaltes()
        {
            PassportDataAccess passport1 = new PassportDataAccess();
            PassportDataAccess passport2 = new PassportDataAccess();

            passport1.NewRecord = true;
            passport1.PassportID = 1;
            passport1.PassportName = "Passport 1";
            passport1.PassportWidth = 54.0D;
            passport1.PassportHeight = 85.6D;
            passport1.PhotoWidth = 40.0D;
            passport1.PhotoHeight = 60.0D;
            passport1.PhotoLeft = 7.0D;
            passport1.PhotoTop = 18.0D;
            passport1.Insert();
            
            passport2.NewRecord = true;
            passport2.PassportID = 2;
            passport2.PassportName = "Passport 2";
            passport2.PassportWidth = 54.0D;
            passport2.PassportHeight = 85.6D;
            passport2.PhotoWidth = 40.0D;
            passport2.PhotoHeight = 60.0D;
            passport2.PhotoLeft = 7.0D;
            passport2.PhotoTop = 18.0D;
            passport2.Insert();
        }
        
        /// <summary>
        /// Unspecified fields default to empty strings, so their macros print as nothing. An ID
        /// below 1 returns silently, and an ID without a list row shows a warning and returns. A
        /// null photo skips only the photo; the photo box is still read.
        /// </summary>
        public static void DoPrintPassport(int intPassportID, string strField1 = "", string strField2 = "",
            string strField3 = "", string strField4 = "", string strField5 = "", string strField6 = "",
            string strField7 = "", string strField8 = "", string strField9 = "", string strField10 = "",
            string strFieldSeat = "", byte[] passportPhoto = null)
        {
            List<PassportPictureData> listPictureData = new List<PassportPictureData>();
            List<PassportTextData> listTextData = new List<PassportTextData>();
            
            double X = 0;
            double Y = 0;
            double W = 0;
            double H = 0;
            double PW = 0;
            double PH = 0;
            
            if(intPassportID < 1)
            {
                return;
            }
            
            // The data access object is closed on both the found and the not-found path.
            PassportDataAccess passport = new PassportDataAccess();
            passport.Find(intPassportID);
            if(passport.Read())
            {
                X = passport.PhotoLeft;
                Y = passport.PhotoTop;
                W = passport.PhotoWidth;
                H = passport.PhotoHeight;
                
                PW = passport.PassportWidth;
                PH = passport.PassportHeight;
                
                passport.Close();
            }
            else
            {
                System.Windows.MessageBox.Show("No passport data!", Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                passport.Close();
                return;
            }
            
            PictureStorage.PictureRecord pic = new PictureStorage.PictureRecord();
            pic.OpenRecordReader(intPassportID);
            while(pic.ReadNext())
            {
                listPictureData.Add(new PassportPictureData { PictureID = pic.PictureID,
                                                              Picture = pic.Picture,
                                                              PictureFileName = pic.PictureName,
                                                              Width = pic.Width,
                                                              Height = pic.Height,
                                                              Left = pic.Left,
                                                              Top = pic.Top
                                                            });
            }
            pic.CloseReader();
            
            TextLayers.TextElement txt = new TextLayers.TextElement();
            txt.QueryById(intPassportID);
            while(txt.ReadRecord())
            {
                // DirectionText is only a label. Drawing checks Direction == 1 separately, so a
                // value other than 0 or 1 gets the second label but is drawn horizontally.
                listTextData.Add(new PassportTextData { TextID = txt.TextID,
                                                        Text = txt.Text,
                                                        FontName = txt.FontName,
                                                        FontSize = txt.FontSize,
                                                        FontItalic = txt.FontItalic,
                                                        FontBold = txt.FontBold,
                                                        Color = txt.Color,
                                                        Left = txt.Left,
                                                        Top = txt.Top,
                                                        Direction = txt.Direction,
                                                        Angle = txt.Angle,
                                                        DirectionText = txt.Direction == 0 ? "Trái -> Phải" : "Trên xuống dưới"
                                                      });
            }
            txt.CloseReader();
            
            // Everything goes into one DrawingVisual, and drawing order is stacking order:
            // pictures, then the photo, then text, then the watermark.
            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
            {
                // The loop runs backwards, so the element at index 0 is drawn last and ends on
                // top. A picture at Left 7 mm with zero offset lands at x ≈ 26.46 px.
                for (int i = listPictureData.Count - 1; i >= 0; i--)
                {

                    dc.DrawImage(listPictureData[i].Picture, new Rect(((listPictureData[i].Left  + PassportOffsetX) / MMperPixel),
                                                                      ((listPictureData[i].Top +   PassportOffsetY) / MMperPixel), 
                                                                       (listPictureData[i].Width /  MMperPixel),
                                                                       (listPictureData[i].Height / MMperPixel)));
                }
                
                // The photo uses the box from the passport list row. It sits above every picture
                // and below all text.
                if(passportPhoto != null)
                {
                    dc.DrawImage(ImageFromBuffer(passportPhoto), 
                                 new Rect(((X + PassportOffsetX) / MMperPixel), 
                                          ((Y + PassportOffsetY) / MMperPixel), 
                                          (W / MMperPixel), 
                                          (H / MMperPixel)));
                }
                for (int i = listTextData.Count - 1; i >= 0; i--)
                {
                    // Each macro token present in the stored text is replaced by its parameter,
                    // and text without tokens passes unchanged. Replacement runs in parameter
                    // order, so an inserted value that contains a later token is itself replaced.
                    string strText = listTextData[i].Text;
                    strText = strText.Replace(GUI.MacroTable.FIELD1_CONTENT, strField1);
                    strText = strText.Replace(GUI.MacroTable.FIELD2_CONTENT, strField2);
                    strText = strText.Replace(GUI.MacroTable.FIELD3_CONTENT, strField3);
                    strText = strText.Replace(GUI.MacroTable.FIELD4_CONTENT, strField4);
                    strText = strText.Replace(GUI.MacroTable.FIELD5_CONTENT, strField5);
                    strText = strText.Replace(GUI.MacroTable.FIELD6_CONTENT, strField6);
                    strText = strText.Replace(GUI.MacroTable.FIELD7_CONTENT, strField7);
                    strText = strText.Replace(GUI.MacroTable.FIELD8_CONTENT, strField8);
                    strText = strText.Replace(GUI.MacroTable.FIELD9_CONTENT, strField9);
                    strText = strText.Replace(GUI.MacroTable.FIELD10_CONTENT, strField10);
                    strText = strText.Replace(GUI.MacroTable.FIELD_SEAT_CONTENT, strFieldSeat);

                    // Direction 1 stacks the text one character per line through DoVerticalText.
                    if(listTextData[i].Direction == 1)
                    {
                        strText = DoVerticalText(strText);
                    }
                    // The 32.0 size is a placeholder that SetFontSize overrides for the whole
                    // text. The colour string goes through ColorConverter, so forms such as
                    // "#RRGGBB" or a named colour are accepted.
                    FormattedText txtText = new FormattedText(strText, 
                                                              System.Globalization.CultureInfo.GetCultureInfo("en-us"), 
                                                              FlowDirection.LeftToRight, 
                                                              new Typeface(listTextData[i].FontName),
                                                              32.0, 
                                                              new SolidColorBrush((Color)ColorConverter.ConvertFromString(listTextData[i].Color)));
                    txtText.SetFontSize(listTextData[i].FontSize);
                    if(listTextData[i].FontBold)
                    {
                        txtText.SetFontWeight(FontWeights.Bold);
                    }
                    if(listTextData[i].FontItalic)
                    {
                        txtText.SetFontStyle(FontStyles.Italic);
                    }
                    // The rotation pivots on the text origin, offsets included.
                    RotateTransform rotate = new RotateTransform(listTextData[i].Angle, ((listTextData[i].Left + PassportOffsetX) / MMperPixel), ((listTextData[i].Top + PassportOffsetY) / MMperPixel));
                    // The Push/Pop pair confines the rotation to this one text element. WPF angles
                    // are in degrees, clockwise.
                    dc.PushTransform(rotate);
                    dc.DrawText(txtText, new Point(((listTextData[i].Left + PassportOffsetX) / MMperPixel), ((listTextData[i].Top + PassportOffsetY) / MMperPixel)));
                    dc.Pop();
                }
                
                // Asks the server on every print, and the watermark is drawn only when it answers
                // false.
                if(! ClientProxy.IsServerLicensed())
                {
                    Brush aBrush = null;
                    
                    // Next(100) yields 0 to 99, so % 3 gives 0 for 34 values and 1 or 2 for 33
                    // each, choosing one of three fixed brushes.
                    int ID = new Random().Next(100) % 3;
                    switch(ID)
                    {
                        case 0:
                            aBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#fe5300"));
                            break;
                        case 1:
                            aBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#9623ff"));
                            break;
                        default:
                            aBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000096"));
                            break;
                            
                    }
                    // Worked through for a 54 mm card: 54 / 0.264583 ≈ 204.09 px, times 0.7 ≈
                    // 142.87, cast to 142, then integer-divided by 3 gives a font size of 47.
                    int txtSize = (int)((PW / MMperPixel) * 0.7) / 3;
                    
                    FormattedText txtText = new FormattedText("DEMO VERSION", 
                                                              System.Globalization.CultureInfo.GetCultureInfo("en-us"), 
                                                              FlowDirection.LeftToRight, 
                                                              new Typeface(new FontFamily("Arial"),
                                                                           FontStyles.Normal, 
                                                                           FontWeights.Bold,
                                                                           FontStretches.Normal),
                                                              txtSize,
                                                              aBrush);
                    // Centres the text by halving the leftover space: x = ((PW + offset) in pixels
                    // − text width) / 2, and the same with PH and the text height for y.
                    dc.DrawText(txtText, new Point((((PW + PassportOffsetX) / MMperPixel - txtText.WidthIncludingTrailingWhitespace) / 2.0), (((PH + PassportOffsetY) / MMperPixel - txtText.Height) / 2.0)));
                }
            }
            // Drawing is null when nothing was rendered. Freezing the content makes it
            // unmodifiable before it is handed to printing.
            if(dv.Drawing != null)
            {
                dv.Drawing.Freeze();
            }
            // PrintVisual is called without ShowDialog, so the job goes to the dialog's default
            // print queue and the user is never prompted.
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            printDialog.PrintVisual(dv, Title);
        }
        /// <summary>
        /// Decodes encoded image bytes through any WPF bitmap decoder. The MemoryStream is not
        /// disposed here and stays referenced as the image's StreamSource.
        /// </summary>
        public static BitmapImage ImageFromBuffer(Byte[] buffer)
        {
            MemoryStream stream = new MemoryStream(buffer);
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();
            return image;
        }
    }
}
