/*
 * Keeps one scene's display settings in memory and copies them to and from a SQLite table over
 * AppConfig.Connection. OpenAll, OpenScene or OpenSceneAt puts a query result in the reader field,
 * and each Load call copies the next row into the properties, decoding image blobs and writing the
 * video blob to the temp folder; CloseReader ends that pass. Save goes the other way: it fills a
 * DataSet, adds a row or edits the first one according to the isNew flag, copies the properties in
 * and lets a data adapter send the insert or update. Command texts and column names come from
 * LookupTable.OxjQcXGjA1.
 */
using System;
using System.Text;

namespace SceneData
{
    using LookupTable = global::Resources.LookupTable;
    using AppConfig = global::App.Configuration.AppConfig;

    /// <summary>
    /// Names SigninLicenseProvider as the provider that LicenseManager consults when the static
    /// constructor below validates this type.
    /// </summary>
    [System.ComponentModel.LicenseProvider(typeof(global::Licensing2.SigninLicenseProvider))]
    internal class SceneRecord
    {
        /// <summary>
        /// Runs once, before the first use of the class. LicenseManager.Validate throws a
        /// LicenseException when no valid license is granted; thrown from a static constructor,
        /// that surfaces as a TypeInitializationException, and the type then stays unusable for the
        /// rest of the application domain, so no record can be created, loaded or saved.
        /// </summary>
        static SceneRecord()
        {
            System.ComponentModel.LicenseManager.Validate(typeof(SceneRecord));
        }

        #region "变量"

        /// <summary>
        /// The open cursor shared by the read methods. It is null until OpenAll, OpenScene,
        /// OpenSceneAt or ReadFirstId assigns it, so Load and CloseReader throw a
        /// NullReferenceException before then. Load reads from whatever reader is current, and
        /// ReadFirstId replaces it with a reader that it closes itself, so calling ReadFirstId
        /// between an Open call and the Load calls leaves Load with a closed reader.
        /// </summary>
        private System.Data.SQLite.SQLiteDataReader reader = null;
        /// <summary>
        /// Decides in Save whether a new row is added and inserted or the first filled row is
        /// edited and updated. It starts false and Load never changes it; only SetIsNew sets it.
        /// </summary>
        private bool isNew;
        private int sceneId;                           //场景ID
        private string sceneName;                      //场景名称
        /// <summary>
        /// The image fields hold decoded bitmaps. Save encodes each non-null one to PNG bytes for a
        /// blob parameter, and Load rebuilds them from the blob with BytesToImage, setting them to
        /// null when the column is DBNull.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage backPicture;             //场景背景图片
        private string backColor;                      //场景背景颜色
        /// <summary>
        /// Flag fields such as this one come from integer columns; Load counts only the value 1 as
        /// true, so 0, 2 or any other number reads back as false.
        /// </summary>
        private bool pictureEnabled;                   // PictureEnabled
        private int showMode;                          // ShowMode
        private int pictureType;                       // PictureType
        private int pictureLeft;                       // PictureLeft
        private int pictureTop;                        // PictureTop
        private int pictureWidth;                      // PictureWidth
        private int pictureHeight;                     // PictureHeight
        private double pictureAngle;                   // PictureAngle
        private double pictureOpacity;                 // PictureOpacity
        private bool pictureMaskEnabled;               // PictureMaskEnabled
        private System.Windows.Media.Imaging.BitmapImage pictureMaskPicture;             // PictureMaskPicture
        private bool frameEnabled;                     // FrameEnabled
        private System.Windows.Media.Imaging.BitmapImage framePicture;             // FramePicture
        private double frameOpacity;                   // FrameOpacity
        private int interval;                          // Interval
        private int transitionEffect;                  // TransitionEffect
        private bool timeEnabled;                      // TimeEnabled
        private string timeFormat;                     // TimeFormat
        private int timeLeft;                          // TimeLeft
        private int timeTop;                           // TimeTop
        private double timeAngle;                      // TimeAngle
        private string timeColor;                      // TimeColor
        private string timeFontName;                   // TimeFontName
        private double timeFontSize;                   // TimeFontSize
        private bool timeFontBold;                     // TimeFontBold
        private bool timeFontItalic;                   // TimeFontItalic
        private bool videoEnabled;                     // VideoEnabled
        /// <summary>
        /// Holds either a bare file name, which is what Load puts here and what Save stores in the
        /// row, or a full path set by a caller.
        /// </summary>
        private string videoFile;                      // VideoFile
        /// <summary>
        /// Not a column. Load sets it to the temp folder path plus VideoFile when it writes the
        /// video blob there, and it is null when the blob is DBNull or the write fails. Save
        /// rebuilds that same combination and compares it with this value to decide whether the
        /// bytes come from the temp copy.
        /// </summary>
        private string videoFilePath;                  // 视频的文件路径名
        private int videoLeft;                         // VideoLeft
        private int videoTop;                          // VideoTop
        private int videoWidth;                        // VideoWidth
        private int videoHeight;                       // VideoHeight
        private double videoAngle;                     // VideoAngle
        private double videoOpacity;                   // VideoOpacity
        private bool videoMaskEnabled;                 // VideoMaskEnabled
        private System.Windows.Media.Imaging.BitmapImage videoMaskPicture;             // VideoMaskPicture
        private bool ellipsePictureEnabled;            // EllipsePictureEnabled
        private int ellipsePictureType;                // EllipsePictureType
        private int ellipsePictureMaxWidth;            // EllipsePictureMaxWidth
        private int ellipsePictureMaxHeight;           // EllipsePictureMaxHeight
        private double circularSpeed;                  // CircularSpeed
        private double circularInterval;               // CircularInterval
        private int ellipsePictureEnlargeMode;         // EllipsePictureEnlargeMode
        private double ellipsePictureEnlargeScale;     // EllipsePictureEnlargeScale
        private double ellipsePictureEnlargeDuration;  // EllipsePictureEnlargeDuration
        private int circularEasingFunction;            // CircularEasingFunction
        private double enlargedEllipsePictureKeepDuration; // EnlargedEllipsePictureKeepDuration
        private double ellipsePictureEnlargeInterval;  // EllipsePictureEnlargeInterval
        private int ellipseCenterX;                    // EllipseCenterX
        private int ellipseCenterY;                    // EllipseCenterY
        private int ellipseDiameterX;                  // EllipseDiameterX
        private int ellipseDiameterY;                  // EllipseDiameterY
        private double ellipseAngle;                   // EllipseAngle
        private int ellipseOrientation;                // EllipseOrientation
        private int ellipsePictureCount;               // EllipsePictureCount


        #endregion


        #region "属性"

        public bool GetIsNew()
        {
            return isNew;
        }

        /// <summary>
        /// Must be called with true before Save for a scene that has no row yet; with the default
        /// false, Save edits the first row that its query returns.
        /// </summary>
        public void SetIsNew(bool e)
        {
            isNew = e;
        }

        /// <summary>
        /// Written to its column in Save like any other value and read with GetInt32 in Load; the
        /// row that Save edits is picked by position, not by this value.
        /// </summary>
        public int SceneID
        {
            get
            {
                return sceneId;
            }
            set
            {
                sceneId = value;
            }
        }

        public string SceneName
        {
            get
            {
                return sceneName;
            }
            set
            {
                sceneName = value;
            }
        }

        /// <summary>
        /// A null value means no background picture: Save then leaves the blob parameter null, and
        /// Load sets the property back to null when the column holds DBNull.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage BackPicture
        {
            get
            {
                return backPicture;
            }
            set
            {
                backPicture = value;
            }
        }

        
        /// <summary>
        /// Bound in Save as a string parameter of size 16, the same size used for TimeColor.
        /// </summary>
        public string BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }

        
        public bool PictureEnabled
        {
            get
            {
                return pictureEnabled;
            }
            set
            {
                pictureEnabled = value;
            }
        }

        
        public int ShowMode
        {
            get
            {
                return showMode;
            }
            set
            {
                showMode = value;
            }
        }

        
        public int PictureType
        {
            get
            {
                return pictureType;
            }
            set
            {
                pictureType = value;
            }
        }

        
        public int PictureLeft
        {
            get
            {
                return pictureLeft;
            }
            set
            {
                pictureLeft = value;
            }
        }

        
        public int PictureTop
        {
            get
            {
                return pictureTop;
            }
            set
            {
                pictureTop = value;
            }
        }

        
        public int PictureWidth
        {
            get
            {
                return pictureWidth;
            }
            set
            {
                pictureWidth = value;
            }
        }

        
        public int PictureHeight
        {
            get
            {
                return pictureHeight;
            }
            set
            {
                pictureHeight = value;
            }
        }

        
        public double PictureAngle
        {
            get
            {
                return pictureAngle;
            }
            set
            {
                pictureAngle = value;
            }
        }

        
        public double PictureOpacity
        {
            get
            {
                return pictureOpacity;
            }
            set
            {
                pictureOpacity = value;
            }
        }

        
        public bool PictureMaskEnabled
        {
            get
            {
                return pictureMaskEnabled;
            }
            set
            {
                pictureMaskEnabled = value;
            }
        }

        
        /// <summary>
        /// Its flag, PictureMaskEnabled, is a separate column; Save encodes and stores this image
        /// whether or not that flag is set.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage PictureMaskPicture
        {
            get
            {
                return pictureMaskPicture;
            }
            set
            {
                pictureMaskPicture = value;
            }
        }

        
        public bool FrameEnabled
        {
            get
            {
                return frameEnabled;
            }
            set
            {
                frameEnabled = value;
            }
        }

        
        /// <summary>
        /// Like the other images, it is saved whenever it is non-null, independent of FrameEnabled.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage FramePicture
        {
            get
            {
                return framePicture;
            }
            set
            {
                framePicture = value;
            }
        }

        
        public double FrameOpacity
        {
            get
            {
                return frameOpacity;
            }
            set
            {
                frameOpacity = value;
            }
        }

        
        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }

        
        public int TransitionEffect
        {
            get
            {
                return transitionEffect;
            }
            set
            {
                transitionEffect = value;
            }
        }

        
        public bool TimeEnabled
        {
            get
            {
                return timeEnabled;
            }
            set
            {
                timeEnabled = value;
            }
        }

        
        /// <summary>
        /// Load reads this with GetString and no DBNull check, as it does for SceneName, BackColor,
        /// TimeColor, TimeFontName and VideoFile.
        /// </summary>
        public string TimeFormat
        {
            get
            {
                return timeFormat;
            }
            set
            {
                timeFormat = value;
            }
        }

        
        public int TimeLeft
        {
            get
            {
                return timeLeft;
            }
            set
            {
                timeLeft = value;
            }
        }

        
        public int TimeTop
        {
            get
            {
                return timeTop;
            }
            set
            {
                timeTop = value;
            }
        }

        
        public double TimeAngle
        {
            get
            {
                return timeAngle;
            }
            set
            {
                timeAngle = value;
            }
        }

        
        public string TimeColor
        {
            get
            {
                return timeColor;
            }
            set
            {
                timeColor = value;
            }
        }

        
        public string TimeFontName
        {
            get
            {
                return timeFontName;
            }
            set
            {
                timeFontName = value;
            }
        }

        
        public double TimeFontSize
        {
            get
            {
                return timeFontSize;
            }
            set
            {
                timeFontSize = value;
            }
        }

        
        public bool TimeFontBold
        {
            get
            {
                return timeFontBold;
            }
            set
            {
                timeFontBold = value;
            }
        }

        
        public bool TimeFontItalic
        {
            get
            {
                return timeFontItalic;
            }
            set
            {
                timeFontItalic = value;
            }
        }

        
        public bool VideoEnabled
        {
            get
            {
                return videoEnabled;
            }
            set
            {
                videoEnabled = value;
            }
        }

        
        /// <summary>
        /// Setting this to a full path before Save makes Save read the video bytes from that path;
        /// after Load it is only a name, and the bytes sit in the temp folder under that name.
        /// </summary>
        public string VideoFile
        {
            get
            {
                return videoFile;
            }
            set
            {
                videoFile = value;
            }
        }

        
        /// <summary>
        /// Null until Load has written a video to the temp folder; also null after a Load whose
        /// video blob is DBNull or whose write failed.
        /// </summary>
        public string GetVideoFilePath()
        {
            return videoFilePath;
        }

        /// <summary>
        /// Takes the value as given; WriteVideoToTemp sets it before it writes, and Load clears it
        /// before each blob check.
        /// </summary>
        public void SetVideoFilePath(string e)
        {
            videoFilePath = e;
        }

        
        public int VideoLeft
        {
            get
            {
                return videoLeft;
            }
            set
            {
                videoLeft = value;
            }
        }

        
        public int VideoTop
        {
            get
            {
                return videoTop;
            }
            set
            {
                videoTop = value;
            }
        }

        
        public int VideoWidth
        {
            get
            {
                return videoWidth;
            }
            set
            {
                videoWidth = value;
            }
        }

        
        public int VideoHeight
        {
            get
            {
                return videoHeight;
            }
            set
            {
                videoHeight = value;
            }
        }

        
        public double VideoAngle
        {
            get
            {
                return videoAngle;
            }
            set
            {
                videoAngle = value;
            }
        }

        
        public double VideoOpacity
        {
            get
            {
                return videoOpacity;
            }
            set
            {
                videoOpacity = value;
            }
        }

        
        public bool VideoMaskEnabled
        {
            get
            {
                return videoMaskEnabled;
            }
            set
            {
                videoMaskEnabled = value;
            }
        }

        
        /// <summary>
        /// Stored and restored through the same PNG round trip as the other three images.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage VideoMaskPicture
        {
            get
            {
                return videoMaskPicture;
            }
            set
            {
                videoMaskPicture = value;
            }
        }

        
        /// <summary>
        /// Save writes this flag as 1 or 0, and Load reads it back with GetInt32.
        /// </summary>
        public bool EllipsePictureEnabled
        {
            get
            {
                return ellipsePictureEnabled;
            }
            set
            {
                ellipsePictureEnabled = value;
            }
        }

        
        public int EllipsePictureType
        {
            get
            {
                return ellipsePictureType;
            }
            set
            {
                ellipsePictureType = value;
            }
        }

        
        public int EllipsePictureMaxWidth
        {
            get
            {
                return ellipsePictureMaxWidth;
            }
            set
            {
                ellipsePictureMaxWidth = value;
            }
        }

        
        public int EllipsePictureMaxHeight
        {
            get
            {
                return ellipsePictureMaxHeight;
            }
            set
            {
                ellipsePictureMaxHeight = value;
            }
        }

        
        public double CircularSpeed
        {
            get
            {
                return circularSpeed;
            }
            set
            {
                circularSpeed = value;
            }
        }

        
        public double CircularInterval
        {
            get
            {
                return circularInterval;
            }
            set
            {
                circularInterval = value;
            }
        }

        
        public int EllipsePictureEnlargeMode
        {
            get
            {
                return ellipsePictureEnlargeMode;
            }
            set
            {
                ellipsePictureEnlargeMode = value;
            }
        }

        
        public double EllipsePictureEnlargeScale
        {
            get
            {
                return ellipsePictureEnlargeScale;
            }
            set
            {
                ellipsePictureEnlargeScale = value;
            }
        }

        
        public double EllipsePictureEnlargeDuration
        {
            get
            {
                return ellipsePictureEnlargeDuration;
            }
            set
            {
                ellipsePictureEnlargeDuration = value;
            }
        }

        
        public int CircularEasingFunction
        {
            get
            {
                return circularEasingFunction;
            }
            set
            {
                circularEasingFunction = value;
            }
        }

        
        public double EnlargedEllipsePictureKeepDuration
        {
            get
            {
                return enlargedEllipsePictureKeepDuration;
            }
            set
            {
                enlargedEllipsePictureKeepDuration = value;
            }
        }

        
        public double EllipsePictureEnlargeInterval
        {
            get
            {
                return ellipsePictureEnlargeInterval;
            }
            set
            {
                ellipsePictureEnlargeInterval = value;
            }
        }

        
        public int EllipseCenterX
        {
            get
            {
                return ellipseCenterX;
            }
            set
            {
                ellipseCenterX = value;
            }
        }

        
        public int EllipseCenterY
        {
            get
            {
                return ellipseCenterY;
            }
            set
            {
                ellipseCenterY = value;
            }
        }

        
        public int EllipseDiameterX
        {
            get
            {
                return ellipseDiameterX;
            }
            set
            {
                ellipseDiameterX = value;
            }
        }

        
        public int EllipseDiameterY
        {
            get
            {
                return ellipseDiameterY;
            }
            set
            {
                ellipseDiameterY = value;
            }
        }

        
        public double EllipseAngle
        {
            get
            {
                return ellipseAngle;
            }
            set
            {
                ellipseAngle = value;
            }
        }

        
        public int EllipseOrientation
        {
            get
            {
                return ellipseOrientation;
            }
            set
            {
                ellipseOrientation = value;
            }
        }

        
        /// <summary>
        /// The last of the mapped scalar columns. Adding a column means adding a parameter to both
        /// adapter commands, a row assignment in Save and a read in Load, all keyed by the same
        /// lookup values.
        /// </summary>
        public int EllipsePictureCount
        {
            get
            {
                return ellipsePictureCount;
            }
            set
            {
                ellipsePictureCount = value;
            }
        }
        #endregion

        #region "实体方法"
        #region 转换
        /// <summary>
        /// Encodes the image as a single PNG frame into a memory stream and returns the stream's
        /// buffer. Save calls it only for non-null images, and BytesToImage reverses it in Load.
        /// </summary>
        private byte[] ImageToBytes(System.Windows.Media.Imaging.BitmapImage e)
        {
            System.IO.MemoryStream msSignature = new System.IO.MemoryStream();
            System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(e));
            encoder.Save(msSignature);
            return msSignature.GetBuffer();
        }

        /// <summary>
        /// Wraps the bytes in a memory stream and decodes them between BeginInit and EndInit, where
        /// StreamSource must be set. The stream is not disposed, so the image can keep it as its
        /// source. Bytes that are not an image make the decoding throw, and Load lets that
        /// exception through.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage BytesToImage(byte[] e)
        {

            System.IO.MemoryStream msSignature = new System.IO.MemoryStream(e);
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();

            image.BeginInit();
            image.StreamSource = msSignature;
            image.EndInit();

            return image;
        }

        /// <summary>
        /// Returns the whole file as bytes, or null for an empty path. A null path throws at the
        /// Length check and a missing file throws from the FileStream constructor; neither is
        /// caught here. FileShare.ReadWrite lets the file be read while another handle has it open
        /// for writing. Save uses it to put the video file into its blob parameter.
        /// </summary>
        public static byte[] ReadFileBytes(string e)
        {
            byte[] data = null;
            if (e.Length > 0)
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(e, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    try
                    {
                        //定义一个与目标文件相等的字节数据
                        int fLength = (int)fs.Length;
                        // The array is sized to the whole file once, before reading, so the loop
                        // below only fills it.
                        data = new byte[fLength];
                        int b;
                        int readLength = 0;
                        // Read may return fewer bytes than asked, so the loop keeps asking for the
                        // rest until Read returns 0. For a 10-byte file read as 6 and then 4
                        // bytes, readLength goes 0, 6, 10; the next call asks for 0 bytes and
                        // returns 0, ending the loop. An empty file gives a zero-length array, not
                        // null.
                        while ((b = fs.Read(data, readLength, fLength - readLength)) > 0)
                        {
                            readLength = readLength + b;
                        }
                    }
                    finally
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Sets the temp path before writing and clears it again if the write fails, so
        /// GetVideoFilePath never points to a missing or partial file. An existing file with the
        /// same name is overwritten.
        /// </summary>
        private void WriteVideoToTemp(byte[] e)
        {
            // GetTempPath ends with a directory separator, so joining it to a bare name such as
            // a.mp4 gives a file directly in the temp folder; Save later rebuilds the same string
            // to recognize this copy.
            SetVideoFilePath(System.IO.Path.GetTempPath() + VideoFile);
            try
            {
                // FileShare.ReadWrite lets other handles open the file while these bytes are being
                // written.
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Open(GetVideoFilePath(), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite)))
                {
                    writer.Write(e);
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch
            {
                // The catch takes every exception, so a failed write never reaches Load; Load
                // still returns true, with only the video path left null.
                SetVideoFilePath(null);
            }
        }
        #endregion

        /// <summary>
        /// Writes the current property values to the table through a data adapter and returns true;
        /// any failure comes out as an exception rather than false. The steps depend on their
        /// order: the five blob parameters get their values first, both commands are built with the
        /// same column mappings, the select fills a DataSet, the row is chosen by isNew and filled
        /// from the properties, and only then does Update send it.
        /// </summary>
        public bool Save()
        {
            //数据适配器
            string qry = LookupTable.OxjQcXGjA1(6282);
            // This select command is the one Fill runs; it uses the same command text as OpenAll,
            // so Save works on the same rows that a load pass would read.
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = qry;
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(cmd);

	    // The five blob parameters get a fixed Value instead of a source column, so their bytes
	    // come from the properties at this point and not from the DataRow; the same parameter
	    // objects are added to both the insert and the update command.
	    System.Data.SQLite.SQLiteParameter sqlParam_BackPicture = new System.Data.SQLite.SQLiteParameter(LookupTable.OxjQcXGjA1(6338)); //新建个SQLiteParameter对象
            byte[] ip_BackPicture = null;
	    // A null image is not encoded, and the parameter value stays null.
	    if (BackPicture != null) {
	        ip_BackPicture = ImageToBytes(BackPicture);
	    }
            sqlParam_BackPicture.Value = ip_BackPicture;

	    System.Data.SQLite.SQLiteParameter sqlParam_FramePicture = new System.Data.SQLite.SQLiteParameter(LookupTable.OxjQcXGjA1(6366)); //新建个SQLiteParameter对象
            byte[] ip_FramePicture = null;
	    if (FramePicture != null) {
	        ip_FramePicture = ImageToBytes(FramePicture);
	    }
            sqlParam_FramePicture.Value = ip_FramePicture;

	    System.Data.SQLite.SQLiteParameter sqlParam_PictureMaskPicture = new System.Data.SQLite.SQLiteParameter(LookupTable.OxjQcXGjA1(6396)); //新建个SQLiteParameter对象
            byte[] ip_PictureMaskPicture = null;
	    if (PictureMaskPicture != null) {
	        ip_PictureMaskPicture = ImageToBytes(PictureMaskPicture);
	    }
            sqlParam_PictureMaskPicture.Value = ip_PictureMaskPicture;

	    System.Data.SQLite.SQLiteParameter sqlParam_VideoMaskPicture = new System.Data.SQLite.SQLiteParameter(LookupTable.OxjQcXGjA1(6438)); //新建个SQLiteParameter对象
            byte[] ip_VideoMaskPicture = null;
	    if (VideoMaskPicture != null) {
	        ip_VideoMaskPicture = ImageToBytes(VideoMaskPicture);
	    }
            sqlParam_VideoMaskPicture.Value = ip_VideoMaskPicture;

	    System.Data.SQLite.SQLiteParameter sqlParam_VideoFile = new System.Data.SQLite.SQLiteParameter(LookupTable.OxjQcXGjA1(6476)); //新建个SQLiteParameter对象
            byte[] ip_VideoFile = null;
	    // VideoFile is read here as a full path on disk, while the row below keeps only its file
	    // name. A bare name that Load wrote to the temp folder is read from there; otherwise the
	    // property must point to a readable file. An empty string yields null bytes, and a missing
	    // file makes the FileStream throw.
	    if (VideoFile != null) {
	        // For example, after Load wrote the blob for a VideoFile of a.mp4, the path equals the
	        // temp folder plus a.mp4 and that temp file is read; for a VideoFile that is a full
	        // path elsewhere, the comparison fails and the path itself is read.
	        ip_VideoFile = ReadFileBytes(VideoFile.Length > 0 && GetVideoFilePath() == System.IO.Path.GetTempPath() + VideoFile ? GetVideoFilePath() : VideoFile);
	    }
            sqlParam_VideoFile.Value = ip_VideoFile;

            //数据适配器初始化命令
            adapter.InsertCommand = new System.Data.SQLite.SQLiteCommand(LookupTable.OxjQcXGjA1(6492), AppConfig.Connection);
            // Each Add ties a named parameter to a DataTable column through its last argument, so
            // Update takes the value from the row. The same lookup values name those columns in
            // the row assignments and in Load, so all three places must stay in step when a column
            // is added or renamed. Type and size follow the property: Int32 with size 4, Double
            // with size 8, String with 16 or 255.
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10544), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10564));          // SceneID
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10582), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(10606)); // SceneName
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10628), System.Data.DbType.String, 16, LookupTable.OxjQcXGjA1(10652));   // BackColor		
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10674), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10708));     // PictureEnabled
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10740), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10762));     // ShowMode
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10782), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10810));     // PictureType
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10836), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10864));     // PictureLeft
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10890), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10916));     // PictureTop
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10940), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10970));	    // PictureWidth
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10998), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11030));	    // PictureHeight
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11060), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11090));    // PictureAngle
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11118), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11152));    // PictureOpacity	
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11184), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11226));      // PictureMaskEnabled	
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11266), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11296));      // FrameEnabled
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11324), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11354));     // FrameOpacity
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11382), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11404));       // Interval	
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11424), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11462));       // TransitionEffect		
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11498), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11526));       // TimeEnabled
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11552), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(11578));  // TimeFormat
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11602), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11624));      // TimeLeft
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11644), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11664));      // TimeTop
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11682), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11706));     // TimeAngle
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11728), System.Data.DbType.String, 16, LookupTable.OxjQcXGjA1(11752));   // TimeColor
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11774), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(11804)); // TimeFontName
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11832), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11862));    // TimeFontSize	
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11890), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11920));      // TimeFontBold
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11948), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11982));      // TimeFontItalic	
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12014), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12044));      // VideoEnabled
            // The row holds only the name returned by GetFileName, so this size of 255 applies to
            // the name, not to a full path.
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12072), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(12096));   // VideoFile		
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12118), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12142));     // VideoLeft
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12164), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12186));     // VideoTop
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12206), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12232));     // VideoWidth
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12256), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12284));     // VideoHeight	
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12310), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12336));    // VideoAngle
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12360), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12390));	// VideoOpacity
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12418), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12456));      // VideoMaskEnabled			
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12492), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12540));       // EllipsePictureEnabled
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12586), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12628));       // EllipsePictureType
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12668), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12718)); // EllipsePictureMaxWidth
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12766), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12818));       // EllipsePictureMaxHeight
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12868), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12900));      // CircularSpeed
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12930), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12968));      // CircularInterval
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13004), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13060));             // EllipsePictureEnlargeMode
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13114), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13172));            // EllipsePictureEnlargeScale
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13228), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13292));        // EllipsePictureEnlargeDuration
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13354), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13404));       // CircularEasingFunction
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13452), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13526));       // EnlargedEllipsePictureKeepDuration
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13598), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13662));       // EllipsePictureEnlargeInterval
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13724), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13758));             // EllipseCenterX
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13790), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13824));             // EllipseCenterY
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13856), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13894));             // EllipseDiameterX
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13930), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13968));             // EllipseDiameterY
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(14004), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(14034));            // EllipseAngle
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(14062), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(14104));          // EllipseOrientation
            adapter.InsertCommand.Parameters.Add(LookupTable.OxjQcXGjA1(14144), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(14188));          // EllipsePictureCount
	    // Appended after the mapped parameters; these do not read from the row, so changing the
	    // row's columns does not change what they send.
	    adapter.InsertCommand.Parameters.Add(sqlParam_BackPicture);                                             
            adapter.InsertCommand.Parameters.Add(sqlParam_FramePicture);                                             
            adapter.InsertCommand.Parameters.Add(sqlParam_PictureMaskPicture);                                             
            adapter.InsertCommand.Parameters.Add(sqlParam_VideoMaskPicture);                                             
            adapter.InsertCommand.Parameters.Add(sqlParam_VideoFile);                                             


            //数据适配器更新命令
            adapter.UpdateCommand = new System.Data.SQLite.SQLiteCommand(LookupTable.OxjQcXGjA1(14230), AppConfig.Connection);
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10544), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10564));          // SceneID
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10582), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(10606)); // SceneName
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10628), System.Data.DbType.String, 16, LookupTable.OxjQcXGjA1(10652));   // BackColor		
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10674), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10708));     // PictureEnabled
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10740), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10762));     // ShowMode
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10782), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10810));     // PictureType
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10836), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10864));     // PictureLeft
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10890), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10916));     // PictureTop
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11728), System.Data.DbType.String, 16, LookupTable.OxjQcXGjA1(11752));   // TimeColor
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10940), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(10970));	    // PictureWidth
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(10998), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11030));	    // PictureHeight
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11060), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11090));    // PictureAngle
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11118), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11152));    // PictureOpacity	
            // These two mappings appear only on the update command, and no property or row
            // assignment in Save writes their source columns, so an update sends back whatever
            // values the filled row already holds for them.
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(18152), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(18202));
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(18250), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(18302));
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11184), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11226));      // PictureMaskEnabled	
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11266), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11296));      // FrameEnabled
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11324), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11354));     // FrameOpacity
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11382), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11404));       // Interval	
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11424), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11462));       // TransitionEffect		
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11498), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11526));       // TimeEnabled
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11552), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(11578));  // TimeFormat
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11602), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11624));      // TimeLeft
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11644), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11664));      // TimeTop
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11682), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11706));     // TimeAngle
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11774), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(11804)); // TimeFontName
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11832), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(11862));    // TimeFontSize	
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11890), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11920));      // TimeFontBold
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(11948), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(11982));      // TimeFontItalic	
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12014), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12044));      // VideoEnabled
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12072), System.Data.DbType.String, 255, LookupTable.OxjQcXGjA1(12096));   // VideoFile		
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12118), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12142));     // VideoLeft
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12164), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12186));     // VideoTop
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12206), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12232));     // VideoWidth
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12256), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12284));     // VideoHeight	
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12310), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12336));    // VideoAngle
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12360), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12390));	// VideoOpacity
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12418), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12456));      // VideoMaskEnabled			
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12492), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12540));       // EllipsePictureEnabled
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12586), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12628));       // EllipsePictureType
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12668), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12718)); // EllipsePictureMaxWidth
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12766), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(12818));       // EllipsePictureMaxHeight
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12868), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12900));      // CircularSpeed
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(12930), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(12968));      // CircularInterval
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13004), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13060));             // EllipsePictureEnlargeMode
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13114), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13172));            // EllipsePictureEnlargeScale
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13228), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13292));        // EllipsePictureEnlargeDuration
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13354), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13404));       // CircularEasingFunction
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13452), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13526));       // EnlargedEllipsePictureKeepDuration
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13598), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(13662));       // EllipsePictureEnlargeInterval
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13724), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13758));             // EllipseCenterX
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13790), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13824));             // EllipseCenterY
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13856), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13894));             // EllipseDiameterX
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(13930), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(13968));             // EllipseDiameterY
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(14004), System.Data.DbType.Double, 8, LookupTable.OxjQcXGjA1(14034));            // EllipseAngle
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(14062), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(14104));          // EllipseOrientation
            adapter.UpdateCommand.Parameters.Add(LookupTable.OxjQcXGjA1(14144), System.Data.DbType.Int32, 4, LookupTable.OxjQcXGjA1(14188));          // EllipsePictureCount
	    adapter.UpdateCommand.Parameters.Add(sqlParam_BackPicture);                                             
            adapter.UpdateCommand.Parameters.Add(sqlParam_FramePicture);                                             
            adapter.UpdateCommand.Parameters.Add(sqlParam_PictureMaskPicture);                                             
            adapter.UpdateCommand.Parameters.Add(sqlParam_VideoMaskPicture);                                             
            adapter.UpdateCommand.Parameters.Add(sqlParam_VideoFile);                                             

            //数据集
            System.Data.DataSet ds = new System.Data.DataSet(LookupTable.OxjQcXGjA1(18352));
            adapter.Fill(ds);

            //数据表
            System.Data.DataTable dt = ds.Tables[0];

            System.Data.DataRow row;
	    // A row added with NewRow and Rows.Add is in the Added state, so Update runs the insert
	    // command for it; an existing row becomes Modified once its values are set, so Update runs
	    // the update command. When isNew is false, the fill must return at least one row, or
	    // Rows[0] throws.
	    if (GetIsNew()) {
                row = dt.NewRow();
                // The new row has to be in the table, because the adapter only sends rows that the
                // DataSet holds.
                dt.Rows.Add(row);
	    } else {
                // The row is taken by position, so when several rows are filled, only the first
                // one changes.
                row = dt.Rows[0];	    
	    }

            row[LookupTable.OxjQcXGjA1(10564)] = SceneID;
            row[LookupTable.OxjQcXGjA1(10606)] = SceneName;
            row[LookupTable.OxjQcXGjA1(10652)] = BackColor;
            // Goes in as 1 or 0, the value that Load compares against when it reads the flag back.
            row[LookupTable.OxjQcXGjA1(10708)] = (PictureEnabled ? 1 : 0);
            row[LookupTable.OxjQcXGjA1(10762)] = ShowMode;
            row[LookupTable.OxjQcXGjA1(10810)] = PictureType;
            row[LookupTable.OxjQcXGjA1(10864)] = PictureLeft;
            row[LookupTable.OxjQcXGjA1(10916)] = PictureTop;
            row[LookupTable.OxjQcXGjA1(10970)] = PictureWidth;
            row[LookupTable.OxjQcXGjA1(11030)] = PictureHeight;
            row[LookupTable.OxjQcXGjA1(11090)] = PictureAngle;
            row[LookupTable.OxjQcXGjA1(11152)] = PictureOpacity;
            row[LookupTable.OxjQcXGjA1(11226)] = (PictureMaskEnabled ? 1 : 0);
            row[LookupTable.OxjQcXGjA1(11296)] = FrameEnabled;
            row[LookupTable.OxjQcXGjA1(11354)] = FrameOpacity;
            row[LookupTable.OxjQcXGjA1(11404)] = Interval;
            row[LookupTable.OxjQcXGjA1(11462)] = TransitionEffect;
            row[LookupTable.OxjQcXGjA1(11526)] = TimeEnabled;
            row[LookupTable.OxjQcXGjA1(11578)] = TimeFormat;
            row[LookupTable.OxjQcXGjA1(11624)] = TimeLeft;
            row[LookupTable.OxjQcXGjA1(11664)] = TimeTop;
            row[LookupTable.OxjQcXGjA1(11706)] = TimeAngle;
            row[LookupTable.OxjQcXGjA1(11752)] = TimeColor;
            row[LookupTable.OxjQcXGjA1(11804)] = TimeFontName;
            row[LookupTable.OxjQcXGjA1(11862)] = TimeFontSize;
            row[LookupTable.OxjQcXGjA1(11920)] = TimeFontBold;
            row[LookupTable.OxjQcXGjA1(11982)] = TimeFontItalic;
            row[LookupTable.OxjQcXGjA1(12044)] = VideoEnabled;
            // Only the name after the last separator is stored. For example, a VideoFile value
            // with a folder part and the name "a.mp4" is stored as "a.mp4", a bare name is stored
            // as it is, and a null value is stored as an empty string.
            row[LookupTable.OxjQcXGjA1(12096)] = GetFileName(VideoFile);
            row[LookupTable.OxjQcXGjA1(12142)] = VideoLeft;
            row[LookupTable.OxjQcXGjA1(12186)] = VideoTop;
            row[LookupTable.OxjQcXGjA1(12232)] = VideoWidth;
            row[LookupTable.OxjQcXGjA1(12284)] = VideoHeight;
            row[LookupTable.OxjQcXGjA1(12336)] = VideoAngle;
            row[LookupTable.OxjQcXGjA1(12390)] = VideoOpacity;
            row[LookupTable.OxjQcXGjA1(12456)] = (VideoMaskEnabled ? 1 : 0);
            row[LookupTable.OxjQcXGjA1(12540)] = (EllipsePictureEnabled ? 1 : 0);
            row[LookupTable.OxjQcXGjA1(12628)] = EllipsePictureType;
            row[LookupTable.OxjQcXGjA1(12718)] = EllipsePictureMaxWidth;
            row[LookupTable.OxjQcXGjA1(12818)] = EllipsePictureMaxHeight;
            row[LookupTable.OxjQcXGjA1(12900)] = CircularSpeed;
            row[LookupTable.OxjQcXGjA1(12968)] = CircularInterval;
            row[LookupTable.OxjQcXGjA1(13060)] = EllipsePictureEnlargeMode;
            row[LookupTable.OxjQcXGjA1(13172)] = EllipsePictureEnlargeScale;
            row[LookupTable.OxjQcXGjA1(13292)] = EllipsePictureEnlargeDuration;
            row[LookupTable.OxjQcXGjA1(13404)] = CircularEasingFunction;
            row[LookupTable.OxjQcXGjA1(13526)] = EnlargedEllipsePictureKeepDuration;
            row[LookupTable.OxjQcXGjA1(13662)] = EllipsePictureEnlargeInterval;
            row[LookupTable.OxjQcXGjA1(13758)] = EllipseCenterX;
            row[LookupTable.OxjQcXGjA1(13824)] = EllipseCenterY;
            row[LookupTable.OxjQcXGjA1(13894)] = EllipseDiameterX;
            row[LookupTable.OxjQcXGjA1(13968)] = EllipseDiameterY;
            row[LookupTable.OxjQcXGjA1(14034)] = EllipseAngle;
            row[LookupTable.OxjQcXGjA1(14104)] = EllipseOrientation;
            row[LookupTable.OxjQcXGjA1(14188)] = EllipsePictureCount;

            // Update runs the insert or update command for the one changed row. Its count is not
            // checked, and a command that affects no rows makes Update throw a
            // DBConcurrencyException, so Save either returns true or throws.
            adapter.Update(ds);
            return true;
        }

	/// <summary>
	/// Returns the text after the last separator. It returns an empty string when the input is
	/// null, and the input itself when no separator is found.
	/// </summary>
	private string GetFileName(string e)
        {
            if (e == null)
		return "";
	    string filename = e;
            // LastIndexOf finds the last separator, and index+1 skips it: for text whose last
            // separator is at index 5, Substring(6) returns everything after it, and text that
            // ends with the separator gives an empty string.
            int index = e.LastIndexOf(LookupTable.OxjQcXGjA1(10));
            if (index >= 0) {
	        filename = e.Substring(index+1);
            }
	    return filename;
	}

        /// <summary>
        /// Advances the current reader by one row and copies it into the properties, returning
        /// false when no row is left, so callers can loop on it after an Open call and finish with
        /// CloseReader. Columns are found by name through GetOrdinal, so their order in the query
        /// does not matter. Scalar columns are read with typed getters and no DBNull checks, unlike
        /// the blob columns further down. isNew is left untouched.
        /// </summary>
        public bool Load()
        {
            int ordinal = 0;
	    if (reader.Read())
            {
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10564));
                SceneID = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10606));
                SceneName = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10652));
                BackColor = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10708));
                // Only 1 counts as true; 0 and any other number give false. The same test is used
                // for every flag column below.
                PictureEnabled = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10762));
                ShowMode = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10810));
                PictureType = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10864));
                PictureLeft = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10916));
                PictureTop = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(10970));
                PictureWidth = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11030));
                PictureHeight = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11090));
                PictureAngle = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11152));
                PictureOpacity = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11226));
                PictureMaskEnabled = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11296));
                FrameEnabled = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11354));
                FrameOpacity = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11404));
                Interval = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11462));
                TransitionEffect = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11526));
                TimeEnabled = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11578));
                TimeFormat = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11624));
                TimeLeft = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11664));
                TimeTop = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11706));
                TimeAngle = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11752));
                TimeColor = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11804));
                TimeFontName = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11862));
                TimeFontSize = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11920));
                TimeFontBold = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(11982));
                TimeFontItalic = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12044));
                VideoEnabled = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12096));
                // Gets the stored name only, which is what Save wrote with GetFileName;
                // WriteVideoToTemp then uses it to build the temp file path.
                VideoFile = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12142));
                VideoLeft = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12186));
                VideoTop = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12232));
                VideoWidth = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12284));
                VideoHeight = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12336));
                VideoAngle = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12390));
                VideoOpacity = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12456));
                VideoMaskEnabled = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12540));
                EllipsePictureEnabled = (reader.GetInt32(ordinal) == 1);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12628));
                EllipsePictureType = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12718));
                EllipsePictureMaxWidth = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12818));
                EllipsePictureMaxHeight = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12900));
                CircularSpeed = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(12968));
                CircularInterval = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13060));
                EllipsePictureEnlargeMode = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13172));
                EllipsePictureEnlargeScale = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13292));
                EllipsePictureEnlargeDuration = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13404));
                CircularEasingFunction = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13526));
                EnlargedEllipsePictureKeepDuration = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13662));
                EllipsePictureEnlargeInterval = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13758));
                EllipseCenterX = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13824));
                EllipseCenterY = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13894));
                EllipseDiameterX = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(13968));
                EllipseDiameterY = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(14034));
                EllipseAngle = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(14104));
                EllipseOrientation = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(14188));
                EllipsePictureCount = reader.GetInt32(ordinal);

                // For each blob column, DBNull sets the property (or the video path) to null, so a
                // reused instance keeps no picture or video from an earlier row.
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(18378));
                BackPicture = null;
		// GetValue is read twice, once for the DBNull check and once for the cast; a blob column
		// that is not null yields a byte array.
		if (reader.GetValue(ordinal) != DBNull.Value) {
                    byte[] myBytes = (byte[])reader.GetValue(ordinal);
                    BackPicture = BytesToImage(myBytes);
		}

                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(18404));
                FramePicture = null;
		if (reader.GetValue(ordinal) != DBNull.Value) {
                    byte[] myBytes = (byte[])reader.GetValue(ordinal);
                    FramePicture = BytesToImage(myBytes);
		}

                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(18432));
                PictureMaskPicture = null;
		if (reader.GetValue(ordinal) != DBNull.Value) {
                    byte[] myBytes = (byte[])reader.GetValue(ordinal);
                    PictureMaskPicture = BytesToImage(myBytes);
		}

                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(18472));
                VideoMaskPicture = null;
		if (reader.GetValue(ordinal) != DBNull.Value) {
                    byte[] myBytes = (byte[])reader.GetValue(ordinal);
                    VideoMaskPicture = BytesToImage(myBytes);
		}

                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(18508));
                // Cleared before the check so that, when this row has no video blob, the path left
                // by an earlier row does not remain; VideoFile itself still holds this row's
                // stored name.
                SetVideoFilePath(null);
		if (reader.GetValue(ordinal) != DBNull.Value) {
                    byte[] myBytes = (byte[])reader.GetValue(ordinal);
                    // Writes the bytes under the temp folder and sets the video path; a failed
                    // write leaves the path null instead of ending the load.
                    WriteVideoToTemp(myBytes);
		}
		// True means one row was copied, even when the video write failed.
		return true;
        	}
	    return false;
	}

        /// <summary>
        /// Closes the current reader if it is still open. The field keeps the closed reader, so
        /// Load cannot read again until an Open method runs. Throws a NullReferenceException if no
        /// reader was ever opened.
        /// </summary>
        public void CloseReader()
        {
	    if (!reader.IsClosed)
                reader.Close();
        }

        /// <summary>
        /// Starts a pass over the rows returned by the same command text that Save fills from.
        /// ExecuteReader needs AppConfig.Connection to be open already. The new reader replaces the
        /// field, and an earlier reader is then no longer reachable through CloseReader.
        /// </summary>
        public void OpenAll()
        {
	    string qry = LookupTable.OxjQcXGjA1(6282);
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = qry;
            reader = cmd.ExecuteReader();
        }

        /// <summary>
        /// Appends the decimal text of ordinal to a fixed command text, so 12 adds "12" and -3 adds
        /// "-3"; since it is an int, it can add only digits and a minus sign. Load consumes the
        /// resulting reader in the same way as the one from OpenAll.
        /// </summary>
        public void OpenScene(int ordinal)
        {
	    string qry = LookupTable.OxjQcXGjA1(18522) + ordinal.ToString();
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = qry;
            reader = cmd.ExecuteReader();
        }

        /// <summary>
        /// Runs a fixed command text with no parameters and no use of the properties, and returns
        /// the number of rows that ExecuteNonQuery reports as affected. It does not touch the
        /// reader field.
        /// </summary>
        public int Delete()
        {
	    string qry = LookupTable.OxjQcXGjA1(18608);
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = qry;
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Works like OpenScene with a different command prefix; the number is appended the same
        /// way, so 0 adds "0".
        /// </summary>
        public void OpenSceneAt(int ordinal)
        {
	    string qry = LookupTable.OxjQcXGjA1(18660) + ordinal.ToString();
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = qry;
            reader = cmd.ExecuteReader();
        }

        /// <summary>
        /// Runs its own query, reads one named column from the first row, closes the reader and
        /// returns the value. It returns 0 when there is no row or the value is NULL, so a stored
        /// id of 0 cannot be told apart from no row. The reader field is overwritten and left
        /// closed.
        /// </summary>
        public int ReadFirstId()
        {
	    int ReVal=0;
            int ordinal = 0;

	    string qry = LookupTable.OxjQcXGjA1(18742);
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
	    cmd.CommandText = qry;
            reader = cmd.ExecuteReader();
	    // Only the first row is looked at; any further rows stay unread when the reader closes.
	    if (reader.Read()) {
                ordinal = reader.GetOrdinal(LookupTable.OxjQcXGjA1(18838));
                // GetInt32 is called only after IsDBNull, so a NULL value leaves ReVal at 0.
                if (!reader.IsDBNull(ordinal)) {
                    ReVal = reader.GetInt32(ordinal);
        	}
	    }
	    // Closed here, so the field does not keep an open reader after this call.
	    reader.Close();
	    return ReVal;
        }
        #endregion
    }
}
