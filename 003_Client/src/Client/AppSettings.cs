/*
 * The sign-in window's settings, read and written by ColumnRecord through reflection: each public
 * property is a column of the same name in table AppSettings. GetConfig opens the reader and fills
 * the properties from the first row. Save inserts or updates that row, as NewRecord says. Pictures
 * go through ButtonRecord's PNG conversion both ways, and other values through Convert.ChangeType.
 */
using System.Windows.Media.Imaging;

namespace Client
{
    /// <summary>
    /// The project's settings of the sign-in window: one record in table AppSettings.
    /// </summary>
    internal class AppSettings : ColumnRecord
    {
        /// <summary>
        /// A null key means the table holds one record: OpenReader adds no WHERE, so the id it
        /// binds is ignored, and SaveRecord's UPDATE has no WHERE either, so it rewrites every row.
        /// </summary>
        public AppSettings() : base("AppSettings", null)
        {
        }

        /// <summary>
        /// Each property name must match a column, since Read indexes the row by name and
        /// SaveRecord builds its SQL from the names; a new public property needs a new column.
        /// </summary>
        public string Password { get; set; }
        public string SaveFolder { get; set; }
        public string BackColor { get; set; }
        /// <summary>
        /// Stored as PNG bytes; Read decodes them through ButtonRecord.GetBitmapImageFromBytes, and
        /// a NULL column leaves the image null.
        /// </summary>
        public BitmapImage BackPicture { get; set; }
        /// <summary>
        /// A stored integer becomes a bool through Convert.ChangeType: 1, or any nonzero value,
        /// gives true and 0 gives false.
        /// </summary>
        public bool FullScreen { get; set; }
        public int WindowLeft { get; set; }
        public int WindowTop { get; set; }
        public int WindowWidth { get; set; }
        public int WindowHeight { get; set; }
        public bool WebcamEnabled { get; set; }
        public int WebcamIndex { get; set; }
        public int ResolutionWidth { get; set; }
        public int ResolutionHeight { get; set; }
        public int ResolutionIndex { get; set; }
        public int PhotoLeft { get; set; }
        public int PhotoTop { get; set; }
        public int PhotoWidth { get; set; }
        public int PhotoHeight { get; set; }
        /// <summary>
        /// Doubles pass through Convert.ChangeType as well, so a column holding an integer such as
        /// 45 reads as 45.0.
        /// </summary>
        public double PhotoAngle { get; set; }
        public double PhotoOpacity { get; set; }
        public bool PhotoRotationEnabled { get; set; }
        public double PhotoRotationMaxAngle { get; set; }
        public bool PhotoMaskEnabled { get; set; }
        public BitmapImage PhotoMaskPicture { get; set; }
        public bool FrameEnabled { get; set; }
        public BitmapImage FramePicture { get; set; }
        public double FrameOpacity { get; set; }
        public bool TimeEnabled { get; set; }
        public string TimeFormat { get; set; }
        public string TimeColor { get; set; }
        public string TimeFontName { get; set; }
        public double TimeFontSize { get; set; }
        public bool TimeFontBold { get; set; }
        public bool TimeFontItalic { get; set; }
        public int TimeLeft { get; set; }
        public int TimeTop { get; set; }
        public double TimeAngle { get; set; }
        public bool SelectThemeEnabled { get; set; }
        public string ThemeFile { get; set; }
        public bool VideoEnabled { get; set; }
        public string VideoFile { get; set; }
        public int VideoLeft { get; set; }
        public int VideoTop { get; set; }
        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }
        public double VideoAngle { get; set; }
        public double VideoOpacity { get; set; }
        public bool VideoMaskEnabled { get; set; }
        public BitmapImage VideoMaskPicture { get; set; }
        public bool WriteEnabled { get; set; }
        public int WriteWidth { get; set; }
        public int WriteHeight { get; set; }
        public int StylusTip { get; set; }
        public string WriteColor1 { get; set; }
        public string WriteColor2 { get; set; }
        public string WriteColor3 { get; set; }
        public string WriteColor4 { get; set; }
        public string WriteColor5 { get; set; }
        public string WriteColor6 { get; set; }
        public string WriteColor7 { get; set; }
        public string WriteColor8 { get; set; }
        public int DefaultWriteColorIndex { get; set; }
        public bool SeatGuideEnabled { get; set; }
        public int PhotoJpegQuality { get; set; }
        public int WindowJpegQuality { get; set; }
        public bool PhotoFileRequired { get; set; }
        public bool WindowFileRequired { get; set; }
        public bool InkFileRequired { get; set; }
        public int InputMode { get; set; }
        public bool SaveSuccessfullMessage { get; set; }
        public bool PassportPhotoEnabled { get; set; }

        /// <summary>
        /// Reads the stored record. With none stored, every setting keeps its default.
        /// </summary>
        public void GetConfig()
        {
            // 0 is only a placeholder, since with a null key no WHERE uses it.
            OpenReader(0);
            // With no stored row Read returns false and every property keeps its default. The
            // reader stays open until Close or Dispose.
            Read();
        }

        /// <summary>
        /// The window and element sizes are columns of the same record, so GetConfig has read
        /// them already.
        /// </summary>
        public void GetConfigDimension()
        {
        }

        public string GetVideoFile()
        {
            // The value GetConfig read, or null if the column was NULL and nothing has set it
            // since.
            return VideoFile;
        }

        public void Save()
        {
            // When NewRecord is false, the UPDATE writes every property to every row; a null
            // property is written as NULL.
            SaveRecord();
        }
    }
}
