/*
 * Implements a single-instance WCF sign-in service over a SQLite project file whose connection
 * lives in AppConfig.Connection. It creates, opens, upgrades and closes that file, and reads and
 * replaces its settings, users, field layout, guests, presence records and show scenes. A project
 * must be created or opened before the other data calls, because the transactions and commands
 * here run on that shared connection, and AddPresence depends on AppConfig.ProjectFile and the
 * in-memory presence counter AppConfig.RetryCount that open and create set. Client sessions live
 * in a static list: Login prunes entries whose heartbeat is older than 180 seconds, enforces
 * per-license limits and records the caller, Heartbeat refreshes entries and Logout removes them.
 * Logins, logouts and new presences are reported through events, and subscribed clients get an
 * OnServiceStop callback when SendServiceStopNotification runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using App.Configuration;
using App.Hardware;
using Resources;
using Project;
using Versioning;
using UserRecords;
using Fields;
using Guests;
using Presences;
using SceneData;
using Verification;

namespace SigninService
{
    /// <summary>
    /// One service object serves every client and WCF dispatches its calls one at a time, so the
    /// static lists and AppConfig state are touched by one operation at a time; the parallel loop
    /// in NotifyAllClient is the only place here that runs work concurrently.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    public class SigninService : ISigninService
    {
        /// <summary>
        /// Raised by AddPresence after a presence row is saved, with the new presence ID taken from
        /// AppConfig.RetryCount.
        /// </summary>
        public event NewPresenceRecievedDelegate NewPresenceRecieved; //觸發伺服端簽到人員儲存時的代理程式

        /// <summary>
        /// Raised by Login after the caller's session has been added to or refreshed in LoginUsers,
        /// with the user name.
        /// </summary>
        public event UserLoginDelegate UserLogin; //觸發使用者登入時的代理程式
        /// <summary>
        /// Raised by Login for each session it prunes as expired and by Logout when a listed name
        /// is removed, with the user name.
        /// </summary>
        public event UserLogoutDelegate UserLogout; //觸發使用者登出時的代理程式

        /// <summary>
        /// Static, so it is shared by every call; SubscribeToServiceStopEvent adds the caller's
        /// callback, UnsubscribeFromServiceStopEvent removes it, and NotifyAllClient drops any
        /// channel that is no longer open.
        /// </summary>
        private static List<ISigninServiceCallback> CallbackChannels = new List<ISigninServiceCallback>();
        /// <summary>
        /// Login keeps at most one entry per user name by refreshing an existing entry instead of
        /// adding another; Heartbeat moves HeartbeatTime forward and SendServiceStopNotification
        /// empties the whole list.
        /// </summary>
        private static List<LoginUser> LoginUsers = new List<LoginUser>(); //儲存登入本系統的使用者資訊清單

        //--------------------------------
        //新增專案檔
        public bool CreateProjectFile(string strFile)
        {
             
            // Under the Hire license the configuration is reloaded before the new file is opened,
            // so the license fields checked later by Login and IsServerLicensed reflect the stored
            // config.
            if (AppConfig.GetLicenseType() == LicenseType.Hire)
            {
                AppConfig.LoadConfig();
            }

            bool result = true;
            // The connection string is a looked-up prefix followed by the file path; the new
            // connection replaces AppConfig.Connection and every command and transaction in this
            // class runs on it.
            AppConfig.Connection = new System.Data.SQLite.SQLiteConnection(LookupTable.GetString(26800) + strFile);
            AppConfig.Connection.Open();
            // These setup statements run first, on the freshly opened connection, so what they
            // create is in place before the field and user records below are saved.
            InsertDefaultUserData();

            FieldTable objBasicSetting = null;

            //照片結構
            for (int i = 0; i < 10; i++)
            {
                objBasicSetting = new FieldTable();
                objBasicSetting.CreateRecord(true);
                // The loop writes IDs 1 through 10; the name is a looked-up prefix plus the same
                // number, so i = 0 gives ID 1 and a name ending in "1".
                objBasicSetting.FieldID = i + 1;
                objBasicSetting.FieldName = LookupTable.GetString(26828) + (i + 1).ToString();
                // Only the first five of these ten records (IDs 1 to 5) start visible; IDs 6 to 10
                // are saved hidden.
                if (i < 5)
                {
                    objBasicSetting.Visible = true;
                }
                else
                {
                    objBasicSetting.Visible = false;
                }
                objBasicSetting.SaveRecord();
                // Each record is saved through its own new FieldTable object rather than reusing
                // one.
                objBasicSetting = null;
            }
            //窗體結構
            objBasicSetting = new FieldTable();
            objBasicSetting.CreateRecord(true);
            // ID 101 gets a fixed looked-up name and is visible.
            objBasicSetting.FieldID = 101;
            objBasicSetting.FieldName = LookupTable.GetString(26836);
            objBasicSetting.Visible = true;
            objBasicSetting.SaveRecord();
            objBasicSetting = null;
            //創簡章結構
            objBasicSetting = new FieldTable();
            objBasicSetting.CreateRecord(true);
            // ID 102 gets its own looked-up name and is visible.
            objBasicSetting.FieldID = 102;
            objBasicSetting.FieldName = LookupTable.GetString(26846);
            objBasicSetting.Visible = true;
            objBasicSetting.SaveRecord();
            objBasicSetting = null;
            //條碼資料結構
            objBasicSetting = new FieldTable();
            // This record repeats ID 101 and its name but passes false to CreateRecord, the only
            // field record in this method that does.
            objBasicSetting.CreateRecord(false);
            objBasicSetting.FieldID = 101;
            objBasicSetting.FieldName = LookupTable.GetString(26836);
            objBasicSetting.Visible = true;
            objBasicSetting.SaveRecord();
            objBasicSetting = null;
            //座位資料結構
            objBasicSetting = new FieldTable();
            objBasicSetting.CreateRecord(true);
            // ID 103 is created visible here; OpenProjectFile adds the same ID hidden only when a
            // file lacks it.
            objBasicSetting.FieldID = 103;
            objBasicSetting.FieldName = LookupTable.GetString(26854);
            objBasicSetting.Visible = true;
            objBasicSetting.SaveRecord();
            objBasicSetting = null;

            //系統管理員帳號
            UserRecord objUser = new UserRecord();
            // SetIsNew(true) makes SaveRecord insert a new user; name, password and memo all come
            // from fixed looked-up strings.
            objUser.SetIsNew(true);
            objUser.UserName = LookupTable.GetString(26866);
            objUser.Password = LookupTable.GetString(26880);
            objUser.Memo = LookupTable.GetString(26890);
            objUser.SaveRecord();
            objUser = null;

            // RetryCount is the in-memory source of presence IDs; AddPresence increments it before
            // use, so after this reset the first sign-in in the new project gets ID 1.
            AppConfig.RetryCount = 0;
            // SaveFolderPath derives the photo, ink and window folders from this path, so
            // AddPresence needs it set.
            AppConfig.ProjectFile = strFile;

            // The result is always true; a failure to open the file or run a statement surfaces as
            // an exception, not as false.
            return result;
        }
        /// <summary>
        /// Builds a query from two looked-up pieces around the table name and reports true when it
        /// returns at least one row.
        /// </summary>
        private bool chkIndex(string sTableName)
        {

            System.Data.SQLite.SQLiteCommand sqlCommand = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            sqlCommand.CommandText = LookupTable.GetString(26900) + sTableName + LookupTable.GetString(26610);
            //查詢table是否存在
            System.Data.SQLite.SQLiteDataReader dataReader = sqlCommand.ExecuteReader();
            // The reader is closed on both branches before returning, so no open reader is left on
            // the shared connection.
            if (dataReader.HasRows)
            {
                dataReader.Close();
                dataReader = null;
                return true;
            }
            else
            {
                dataReader.Close();
                dataReader = null;
                return false;
            }
        }
        /// <summary>
        /// Builds a query from the table name, column name and column type joined by looked-up
        /// pieces, and reports true when any row comes back; CreateTableFromFile uses it as a
        /// guard.
        /// </summary>
        private bool chkColumn(string sTableName, string sColumnName, string sColumnType)
        {

            System.Data.SQLite.SQLiteCommand sqlCommand = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            sqlCommand.CommandText = LookupTable.GetString(26990) + sTableName + LookupTable.GetString(27078) + sColumnName + LookupTable.GetString(27116) + sColumnType + LookupTable.GetString(22788);
            //查詢table是否存在
            System.Data.SQLite.SQLiteDataReader dataReader = sqlCommand.ExecuteReader();
            // Only the presence of rows matters; no values are read from the result.
            if (dataReader.HasRows)
            {
                dataReader.Close();
                dataReader = null;
                return true;
            }
            else
            {
                dataReader.Close();
                dataReader = null;
                return false;
            }
        }
        /// <summary>
        /// Runs three batches of looked-up statements, each only when its chkColumn probe finds no
        /// row, so a file that already passes a probe skips that batch when it is reopened.
        /// </summary>
        private void CreateTableFromFile()
        {
            System.Data.SQLite.SQLiteCommand sqlCommand = null;
            // First guard: when this table/column/type probe returns nothing, the twelve
            // statements below run in order.
            if (!chkColumn(LookupTable.GetString(27122), LookupTable.GetString(3512), LookupTable.GetString(27146)))
            {
                // The statements share one command object and run without a transaction, so an
                // exception stops the batch partway and propagates out of OpenProjectFile.
                sqlCommand = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
                sqlCommand.CommandText = LookupTable.GetString(27158);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(27304);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(27456);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(27604);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(27754);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(27902);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(28056);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(28206);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(28358);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(28500);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(28648);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(28792);
                sqlCommand.ExecuteNonQuery();
            }
            // Second guard, with its own probe and a single statement.
            if (!chkColumn(LookupTable.GetString(21310), LookupTable.GetString(22602), LookupTable.GetString(28938)))
            {
                sqlCommand = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
                sqlCommand.CommandText = LookupTable.GetString(28950);
                sqlCommand.ExecuteNonQuery();
            }
            // Third guard: when its probe returns nothing, the twenty statements below run in
            // sequence on one command.
            if (!chkColumn(LookupTable.GetString(29038), LookupTable.GetString(12540), LookupTable.GetString(29066)))
            {
                sqlCommand = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
                sqlCommand.CommandText = LookupTable.GetString(29084);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(29256);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(29422);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(29592);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(29760);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(29938);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(30116);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(30268);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(30428);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(30608);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(30786);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(30968);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(31142);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(31334);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(31516);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(31678);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(31840);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(32006);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(32172);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(32320);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.CommandText = LookupTable.GetString(32486);
                sqlCommand.ExecuteNonQuery();
            }
        }
        //開啟專案檔
        public bool OpenProjectFile(string value)
        {
            // The Hire license reloads the configuration here as well, matching CreateProjectFile.
            if (AppConfig.GetLicenseType() == LicenseType.Hire)
            {
                AppConfig.LoadConfig();
            }

            bool result = true;

            // Opens the existing file with the same looked-up prefix as CreateProjectFile and
            // makes it the shared connection.
            AppConfig.Connection = new System.Data.SQLite.SQLiteConnection(LookupTable.GetString(26800) + value);
            AppConfig.Connection.Open();
            // ProjectFile is set before the upgrade step and before any sign-in can call
            // SaveFolderPath.
            AppConfig.ProjectFile = value;
            // The presence counter is seeded from the current row count, so a file holding 5
            // presence rows gives the next AddPresence the ID 6.
            AppConfig.RetryCount = GetPresenceCount();
            // Schema batches run after the connection is open and before the field table is
            // queried below.
            CreateTableFromFile();
            //如條碼資料為前台檢視，則修改為後台檢視
            FieldTable objBasicSetting = new FieldTable();
            // Looks up field ID 103; when the file has none, a hidden record with that ID and the
            // looked-up name is added.
            objBasicSetting.FetchRecord(103);
            if (!objBasicSetting.FindRecord())
            {
                // The lookup is closed before CreateRecord starts the insert on the same object.
                objBasicSetting.CloseTable();
                objBasicSetting.CreateRecord(true);
                objBasicSetting.FieldID = 103;
                objBasicSetting.FieldName = LookupTable.GetString(26854);
                objBasicSetting.Visible = false;
                objBasicSetting.SaveRecord();
            }
            // Closed on both paths, whether or not a record was added.
            objBasicSetting.CloseTable();
            objBasicSetting = null;
            return result;
        }
        //關閉專案檔
        public bool CloseProjectFile()
        {
            bool result = true;
            // With no connection there is nothing to close, and the call still reports success.
            if (AppConfig.Connection == null)
            {
                return true;
            }
            // Only an open connection is closed; a connection in any other state stays assigned
            // and ProjectFile keeps its value.
            if (AppConfig.Connection.State == System.Data.ConnectionState.Open)
            {
                using (System.Data.SQLite.SQLiteCommand sqlCommand = AppConfig.Connection.CreateCommand())
                {
                    try
                    {
                        // A looked-up statement runs before closing; any exception from it is
                        // swallowed so the close, dispose and reset below still happen.
                        sqlCommand.CommandText = LookupTable.GetString(32654);
                        sqlCommand.ExecuteNonQuery();
                    }
                    catch { }
                }
                AppConfig.Connection.Close();
                AppConfig.Connection.Dispose();
                // Clearing the reference makes a second call take the early return above.
                AppConfig.Connection = null;
                AppConfig.ProjectFile = "";
            }
            return result;
        }
        //取出專案檔主檔資料表
        public ProjectData GetProject()
        {
            // When no settings row exists the caller receives a ProjectData with default values,
            // never null.
            ProjectData pd = new ProjectData();
            ProjectSettings objProject = new ProjectSettings();
            // Reads the single settings record; only when FindRecord succeeds are the print
            // margins, TCP port and window position copied.
            objProject.FetchRecord();
            if (objProject.FindRecord())
            {
                pd.Password = objProject.Password;
                pd.PrintTopPhoto = objProject.PrintTopPhoto;
                pd.PrintBottomPhoto = objProject.PrintBottomPhoto;
                pd.PrintLeftPhoto = objProject.PrintLeftPhoto;
                pd.PrintRightPhoto = objProject.PrintRightPhoto;
                pd.PrintTopWindow = objProject.PrintTopWindow;
                pd.PrintBottomWindow = objProject.PrintBottomWindow;
                pd.PrintLeftWindow = objProject.PrintLeftWindow;
                pd.PrintRightWindow = objProject.PrintRightWindow;
                pd.PrintTopInk = objProject.PrintTopInk;
                pd.PrintBottomInk = objProject.PrintBottomInk;
                pd.PrintLeftInk = objProject.PrintLeftInk;
                pd.PrintRightInk = objProject.PrintRightInk;
                pd.TcpPort = objProject.TcpPort;
                pd.ShowWindowLeft = objProject.ShowWindowLeft;
                pd.ShowWindowTop = objProject.ShowWindowTop;
                pd.ShowWindowWidth = objProject.ShowWindowWidth;
                pd.ShowWindowHeight = objProject.ShowWindowHeight;
            }
            objProject.CloseRecord();
            objProject = null;
            return pd;
        }
        //存入專案檔主檔資料表
        public bool SaveProject(ProjectData pd)
        {
            ProjectSettings objProject = new ProjectSettings();
            // FetchForUpdate followed by CreateRecord(true) writes the one settings record from
            // the passed object; SaveFolder is always stored as an empty string.
            objProject.FetchForUpdate();
            objProject.CreateRecord(true);
            objProject.Password = pd.Password;
            objProject.ShowWindowLeft = pd.ShowWindowLeft;
            objProject.ShowWindowTop = pd.ShowWindowTop;
            objProject.ShowWindowWidth = pd.ShowWindowWidth;
            objProject.ShowWindowHeight = pd.ShowWindowHeight;
            objProject.PrintTopPhoto = pd.PrintTopPhoto;
            objProject.PrintBottomPhoto = pd.PrintBottomPhoto;
            objProject.PrintLeftPhoto = pd.PrintLeftPhoto;
            objProject.PrintRightPhoto = pd.PrintRightPhoto;
            objProject.PrintTopWindow = pd.PrintTopWindow;
            objProject.PrintBottomWindow = pd.PrintBottomWindow;
            objProject.PrintLeftWindow = pd.PrintLeftWindow;
            objProject.PrintRightWindow = pd.PrintRightWindow;
            objProject.PrintTopInk = pd.PrintTopInk;
            objProject.PrintBottomInk = pd.PrintBottomInk;
            objProject.PrintLeftInk = pd.PrintLeftInk;
            objProject.PrintRightInk = pd.PrintRightInk;

            objProject.TcpPort = pd.TcpPort;
            objProject.SaveFolder = "";
            objProject.SaveRecord();
            objProject = null;
            // Always returns true; failures surface as exceptions.
            return true;
        }
        //取得專案檔版本
        public string GetProjectVersion()
        {
            // An empty string is returned when the file has no version record.
            string result = "";
            VersionInfo objProjectVersion = new VersionInfo();
            objProjectVersion.FetchRecord();
            if (objProjectVersion.FindRecord())
            {
                result = objProjectVersion.Version;
            }
            objProjectVersion.CloseRecord();
            objProjectVersion = null;
            return result;
        }
        //存入專案檔版本
        public bool SaveProjectVersion(string version)
        {
            bool result = true;
            VersionInfo objProjectVersion = new VersionInfo();
            // Same fetch-then-create pattern as SaveProject, storing only the version text.
            objProjectVersion.FetchForUpdate();
            objProjectVersion.CreateRecord(true);
            objProjectVersion.Version = version;
            objProjectVersion.SaveRecord();
            objProjectVersion = null;
            return result;
        }
        //取出使用者資料
        public List<UserData> GetUsers()
        {
            List<UserData> users = new List<UserData>();
            UserRecord objUser = new UserRecord();
            // LoadAll opens a reader over every user and LoadNext advances it; the password is
            // copied into the returned data along with the other fields.
            objUser.LoadAll();
            while (objUser.LoadNext())
            {
               
                users.Add(new UserData()
                {
                    UserID=objUser.UserID,
                    UserName=objUser.UserName,
                    Password=objUser.Password,
                    Memo=objUser.Memo
                });
            }
            // The reader is closed after the loop ends, and an empty list is returned when there
            // are no users.
            objUser.CloseReader();
            return users;
        }
        //存入使用者資料
        public bool SaveUsers(List<UserData> userList)
        {
            bool result = true;
            // The delete and every insert share one transaction, committed only after the last
            // record is saved.
            System.Data.SQLite.SQLiteTransaction sqlTransaction = AppConfig.Connection.BeginTransaction();
            UserRecord objUser = new UserRecord();

            // Every existing user is removed first, so the passed list becomes the whole table; an
            // empty list leaves no users.
            objUser.DeleteAll();

            objUser = null;
            for (int i = 0; i < userList.Count; i++)
            {
                objUser = new UserRecord();
                objUser.SetIsNew(true);
                // IDs are reassigned from list position, not taken from the passed data: a list of
                // three users is stored as IDs 1, 2 and 3.
                objUser.UserID = i + 1;
                objUser.UserName = userList[i].UserName;
                objUser.Password = userList[i].Password;
                objUser.Memo = userList[i].Memo;
                objUser.SaveRecord();
            }
            objUser = null;
            sqlTransaction.Commit();
            sqlTransaction.Dispose();
            return result;
        }
        //取出使用者備註
        public string GetUserMemo(string userName)
        {
            string result = "";
            UserRecord objUser = new UserRecord();
            // Each matching row overwrites the result, so with several rows of that name the memo
            // of the last one read is returned; with none, an empty string.
            objUser.LoadByName(userName);
            while (objUser.LoadNext())
            {
                result = objUser.Memo;
            }
            objUser.CloseReader();
            return result;
        }
        //取出欄位清單
        public List<FieldData> GetFields()
        {
            List<FieldData> fields = new List<FieldData>();
            FieldTable objBasicSetting = new FieldTable();
            // OpenTable starts a scan and each FindRecord call moves to the next row, ending the
            // loop when rows run out.
            objBasicSetting.OpenTable();
            while (objBasicSetting.FindRecord())
            {
                
                fields.Add(new FieldData()
                {
                    FieldID=objBasicSetting.FieldID,
                    FieldName=objBasicSetting.FieldName,
                    Visible=objBasicSetting.Visible
                });
            }
            objBasicSetting.CloseTable();
            return fields;
        }
        //儲存欄位清單
        public bool SaveFields(List<FieldData> fieldList)
        {
            bool result = true;
            // Same replace-everything pattern as SaveUsers: delete the table and reinsert inside
            // one transaction.
            System.Data.SQLite.SQLiteTransaction sqlTransaction = AppConfig.Connection.BeginTransaction();
            FieldTable objBasicSetting = new FieldTable();
            objBasicSetting.DeleteTable();
            objBasicSetting = null;
            for (int i = 0; i < fieldList.Count; i++)
            {
                objBasicSetting = new FieldTable();
                objBasicSetting.CreateRecord(true);
                // Unlike SaveUsers, the caller's FieldID is kept, so the list decides the IDs.
                objBasicSetting.FieldID = fieldList[i].FieldID;
                objBasicSetting.FieldName = fieldList[i].FieldName;
                objBasicSetting.Visible = fieldList[i].Visible;
                objBasicSetting.SaveRecord();
            }
            objBasicSetting = null;
            sqlTransaction.Commit();
            sqlTransaction.Dispose();
            return result;
        }
        //服務端取得全部嘉賓清單
        public List<ServerGuestData> ServerGetGuests()
        {
            List<ServerGuestData> guests = new List<ServerGuestData>();
            GuestTable objGuest = new GuestTable();
            // FetchTable opens every guest row, and FindRecord(0) reads them in turn;
            // ClientGetGuest passes 1 instead.
            objGuest.FetchTable();
            while (objGuest.FindRecord(0))
            {
                System.Windows.Media.Imaging.BitmapImage img = null;
                // When a stored photo exists, the returned Photo is a new image loaded from a
                // fixed looked-up URI, not the stored bitmap; the file name still comes through
                // PhotoFile.
                if (objGuest.Photo != null)
                {
                    img = new System.Windows.Media.Imaging.BitmapImage(new Uri(LookupTable.GetString(22616)));
                }
                guests.Add(new ServerGuestData()
                {
                    GuestID=objGuest.GuestID,
                    Detail1=objGuest.Field1,
                    Detail2=objGuest.Field2,
                    Detail3=objGuest.Field3,
                    Detail4=objGuest.Field4,
                    Detail5=objGuest.Field5,
                    Detail6=objGuest.Field6,
                    Detail7=objGuest.Field7,
                    Detail8=objGuest.Field8,
                    Detail9=objGuest.Field9,
                    Detail10=objGuest.Field10,
                    Barcode=objGuest.Barcode,
                    Seat=objGuest.Seat,
                    Photo=img,
                    PhotoFile=objGuest.PhotoFile
                });
            }
            objGuest.CloseTable();
            return guests;
        }
        //服務端依條碼取得嘉賓資料
        public List<ServerGuestData> ServerGetGuest(string barcode)
        {
            List<ServerGuestData> guests = new List<ServerGuestData>();
            GuestTable objGuest = new GuestTable();
            // Looks up guests by barcode; every matching row is returned, so the list holds zero,
            // one or several guests.
            objGuest.FetchRecord(barcode);
            while (objGuest.FindRecord(0))
            {
                guests.Add(new ServerGuestData()
                {
                    GuestID=objGuest.GuestID,                   
                    Detail1=objGuest.Field1,
                    Detail2=objGuest.Field2,
                    Detail3=objGuest.Field3,
                    Detail4=objGuest.Field4,
                    Detail5=objGuest.Field5,
                    Detail6=objGuest.Field6,
                    Detail7=objGuest.Field7,
                    Detail8=objGuest.Field8,
                    Detail9=objGuest.Field9,
                    Detail10=objGuest.Field10,
                    Barcode=objGuest.Barcode,
                    Seat=objGuest.Seat,
                    Photo=objGuest.Photo,
                    PhotoFile=objGuest.PhotoFile
                });
            }
            objGuest.CloseTable();
            return guests;
        }
        //轉換BitmapImage BitmapSource為byte[]
        private byte[] GetByteFromBI(System.Windows.Media.Imaging.BitmapImage bi)
        {
            // Encodes the bitmap as a single PNG frame into a memory stream and returns the
            // stream's internal buffer.
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bi));
            encoder.Save(stream);
            return stream.GetBuffer();
        }
        //客戶端依條碼取得嘉賓資料
        public List<ClientGuestData> ClientGetGuest(string barcode)
        {
            List<ClientGuestData> guests = new List<ClientGuestData>();
            GuestTable objGuest = new GuestTable();
            objGuest.FetchRecord(barcode);
            // Reads the barcode match with FindRecord(1), the mode ServerGetGuest does not use.
            while (objGuest.FindRecord(1))
            {
                guests.Add(new ClientGuestData()
                {
                    GuestID=objGuest.GuestID,
                    Field1=objGuest.Field1,
                    Field2=objGuest.Field2,
                    Field3=objGuest.Field3,
                    Field4=objGuest.Field4,
                    Field5=objGuest.Field5,
                    Field6=objGuest.Field6,
                    Field7=objGuest.Field7,
                    Field8=objGuest.Field8,
                    Field9=objGuest.Field9,
                    Field10=objGuest.Field10,
                    Barcode=objGuest.Barcode,
                    Seat=objGuest.Seat,
                    Photo= objGuest.Photo == null ? null : GetByteFromBI(objGuest.Photo)
                });
            }
            objGuest.CloseTable();
            return guests;
        }

        //儲存嘉賓清單
        public bool SaveGuests(List<ServerGuestData> guestList)
        {
            bool result = true;
            // Same replace-everything pattern: the guest table is cleared and refilled inside one
            // transaction.
            System.Data.SQLite.SQLiteTransaction sqlTransaction = AppConfig.Connection.BeginTransaction();
            GuestTable objGuest = new GuestTable();
            objGuest.DeleteTable();
            objGuest = null;
            for (int i = 0; i < guestList.Count; i++)
            {
                objGuest = new GuestTable();
                objGuest.CreateRecord(true);
                // The caller's GuestID is kept; Detail1 to Detail10 are stored into Field1 to
                // Field10.
                objGuest.GuestID = guestList[i].GuestID;
                objGuest.Field1 = guestList[i].Detail1;
                objGuest.Field2 = guestList[i].Detail2;
                objGuest.Field3 = guestList[i].Detail3;
                objGuest.Field4 = guestList[i].Detail4;
                objGuest.Field5 = guestList[i].Detail5;
                objGuest.Field6 = guestList[i].Detail6;
                objGuest.Field7 = guestList[i].Detail7;
                objGuest.Field8 = guestList[i].Detail8;
                objGuest.Field9 = guestList[i].Detail9;
                objGuest.Field10 = guestList[i].Detail10;
                objGuest.Barcode = guestList[i].Barcode;
                objGuest.Seat = guestList[i].Seat;
                objGuest.Photo = guestList[i].Photo;
                objGuest.PhotoFile = guestList[i].PhotoFile;
                objGuest.SaveRecord();
            }
            objGuest = null;
            sqlTransaction.Commit();
            sqlTransaction.Dispose();
            return result;
        }
        //取得簽到人員清單
        public List<ServerPresenceData> GetPresences()
        {
            List<ServerPresenceData> presences = new List<ServerPresenceData>();
            PresenceTable objPresence = new PresenceTable();
            // Reads every presence row and maps Field1 to Field10 onto CustomField1 to
            // CustomField10 of the returned data.
            objPresence.OpenTable();
            while (objPresence.FindRecord())
            {
                presences.Add(new ServerPresenceData()
                {
                    PresenceID=objPresence.PresenceID,
                    GuestID=objPresence.GuestID,
                    CustomField1=objPresence.Field1,
                    CustomField2=objPresence.Field2,
                    CustomField3=objPresence.Field3,
                    CustomField4=objPresence.Field4,
                    CustomField5=objPresence.Field5,
                    CustomField6=objPresence.Field6,
                    CustomField7=objPresence.Field7,
                    CustomField8=objPresence.Field8,
                    CustomField9=objPresence.Field9,
                    CustomField10=objPresence.Field10,
                    Barcode=objPresence.Barcode,
                    Seat=objPresence.Seat,
                    ClientTime=objPresence.ClientTime,
                    ServerTime=objPresence.ServerTime,
                    UserName=objPresence.UserName,
                    IP=objPresence.IP,
                    PhotoFile=objPresence.PhotoFile,
                    InkFile=objPresence.InkFile,
                    WindowFile=objPresence.WindowFile
                });
            }
            objPresence.CloseRecord();
            return presences;
        }
        //依ID取得簽到人員資料
        public ServerPresenceData GetPresence(int presenceID)
        {
            // Stays null when no presence has that ID.
            ServerPresenceData pd = null;
            PresenceTable objPresence = new PresenceTable();
            objPresence.FetchRecord(presenceID);
            if (objPresence.FindRecord())
            {
                pd = new ServerPresenceData()
                {
                    PresenceID=objPresence.PresenceID,
                    GuestID=objPresence.GuestID,                   
                    CustomField1=objPresence.Field1,                    
                    CustomField2=objPresence.Field2,                   
                    CustomField3=objPresence.Field3,                 
                    CustomField4=objPresence.Field4,                    
                    CustomField5=objPresence.Field5,                    
                    CustomField6=objPresence.Field6,                   
                    CustomField7=objPresence.Field7,                    
                    CustomField8=objPresence.Field8,                
                    CustomField9=objPresence.Field9,                    
                    CustomField10=objPresence.Field10,
                    Barcode=objPresence.Barcode,
                    Seat=objPresence.Seat,
                    ClientTime=objPresence.ClientTime,
                    ServerTime=objPresence.ServerTime,
                    UserName=objPresence.UserName,
                    IP=objPresence.IP,
                    PhotoFile=objPresence.PhotoFile,
                    WindowFile=objPresence.WindowFile,
                    InkFile=objPresence.InkFile
                };
            }
            objPresence.CloseRecord();
            objPresence = null;
            return pd;
        }
        //依GuestID檢查嘉賓是否已簽到
        public bool GuestPresenceExist(int guestID)
        {
            bool result = false;
            PresenceTable objPresence = new PresenceTable();
            // True when at least one presence row carries this guest ID.
            objPresence.FetchRecordByGuestID(guestID);
            if (objPresence.FindRecord())
            {
                result = true;
            }
            objPresence.CloseRecord();
            objPresence = null;
            return result;
        }
        //刪除簽到記錄
        public bool DeletePresence(int presenceID)
        {
            PresenceTable objPresence = new PresenceTable();
            // Always reports true, and the presence counter is not lowered, so the next sign-in
            // still takes the next higher ID.
            objPresence.DeleteRecord(presenceID);
            return true;
        }
        public bool DeleteAllPresence()
        {
            PresenceTable objPresence = new PresenceTable();
            // Clears all presence rows and reports true; RetryCount keeps its value until
            // OpenProjectFile reseeds it from the row count.
            objPresence.DeleteTable();
            return true;
        }
        //取出展示情境清單
        public List<ShowSceneBriefData> GetShowScenes()
        {
            List<ShowSceneBriefData> result = new List<ShowSceneBriefData>();
            SceneRecord objMain = new SceneRecord();
            // OpenAll starts a reader over all scenes and each Load moves to the next one; only ID
            // and name are returned.
            objMain.OpenAll();
            while (objMain.Load())
            {
                result.Add(new ShowSceneBriefData()
                {
                    SceneID=objMain.SceneID,
                    SceneName=objMain.SceneName
                });
            }
            objMain.CloseReader();
            objMain = null;
            return result;
        }
        //依展示情境ID取情境內容
        public ShowSceneData GetShowScene(int sceneID)
        {
            // Stays null when no scene has that ID.
            ShowSceneData result = null;
            SceneRecord objMain = new SceneRecord();
            objMain.OpenScene(sceneID);
            if (objMain.Load())
            {
                result = new ShowSceneData();
                result.SceneID = objMain.SceneID;
                result.SceneName = objMain.SceneName;
                result.BackPicture = objMain.BackPicture;
                result.BackColor = objMain.BackColor;
                result.PictureEnabled = objMain.PictureEnabled;
                result.ShowMode = objMain.ShowMode;
                result.PictureType = objMain.PictureType;
                result.PictureLeft = objMain.PictureLeft;
                result.PictureTop = objMain.PictureTop;
                result.PictureWidth = objMain.PictureWidth;
                result.PictureHeight = objMain.PictureHeight;
                result.PictureAngle = objMain.PictureAngle;
                result.PictureOpacity = objMain.PictureOpacity;
                result.FrameEnabled = objMain.FrameEnabled;
                result.FramePicture = objMain.FramePicture;
                result.FrameOpacity = objMain.FrameOpacity;
                result.PictureMaskEnabled = objMain.PictureMaskEnabled;
                result.PictureMaskPicture = objMain.PictureMaskPicture;
                result.Interval = objMain.Interval;
                result.TransitionEffect = objMain.TransitionEffect;
                result.VideoEnabled = objMain.VideoEnabled;
                // The video path comes from GetVideoFilePath rather than the raw VideoFile value
                // that SaveShowScene writes.
                result.VideoFile = objMain.GetVideoFilePath();
                result.VideoLeft = objMain.VideoLeft;
                result.VideoTop = objMain.VideoTop;
                result.VideoWidth = objMain.VideoWidth;
                result.VideoHeight = objMain.VideoHeight;
                result.VideoAngle = objMain.VideoAngle;
                result.VideoOpacity = objMain.VideoOpacity;
                result.VideoMaskEnabled = objMain.VideoMaskEnabled;
                result.VideoMaskPicture = objMain.VideoMaskPicture;
                result.TimeEnabled = objMain.TimeEnabled;
                result.TimeFormat = objMain.TimeFormat;
                result.TimeLeft = objMain.TimeLeft;
                result.TimeTop = objMain.TimeTop;
                result.TimeAngle = objMain.TimeAngle;
                result.TimeColor = objMain.TimeColor;
                result.TimeFontName = objMain.TimeFontName;
                result.TimeFontSize = objMain.TimeFontSize;
                result.TimeFontBold = objMain.TimeFontBold;
                result.TimeFontItalic = objMain.TimeFontItalic;
                result.EllipsePictureEnabled = objMain.EllipsePictureEnabled;
                result.EllipsePictureType = objMain.EllipsePictureType;
                result.EllipsePictureMaxWidth = objMain.EllipsePictureMaxWidth;
                result.EllipsePictureMaxHeight = objMain.EllipsePictureMaxHeight;
                result.CircularSpeed = objMain.CircularSpeed;
                result.CircularInterval = objMain.CircularInterval;
                result.EllipsePictureEnlargeMode = objMain.EllipsePictureEnlargeMode;
                result.EllipsePictureEnlargeScale = objMain.EllipsePictureEnlargeScale;
                result.EllipsePictureEnlargeDuration = objMain.EllipsePictureEnlargeDuration;
                result.CircularEasingFunction = objMain.CircularEasingFunction;
                result.EnlargedEllipsePictureKeepDuration = objMain.EnlargedEllipsePictureKeepDuration;
                result.EllipsePictureEnlargeInterval = objMain.EllipsePictureEnlargeInterval;
                result.EllipseCenterX = objMain.EllipseCenterX;
                result.EllipseCenterY = objMain.EllipseCenterY;
                result.EllipseDiameterX = objMain.EllipseDiameterX;
                result.EllipseDiameterY = objMain.EllipseDiameterY;
                result.EllipseAngle = objMain.EllipseAngle;
                result.EllipseOrientation = objMain.EllipseOrientation;
                result.EllipsePictureCount = objMain.EllipsePictureCount;
            }
            objMain.CloseReader();
            objMain = null;
            return result;
        }
        //刪除展示情境
        public bool DeleteShowScene(int sceneID)
        {
            SceneRecord objMain = new SceneRecord();
            // Calls OpenSceneAt with the ID and reports true regardless of what it found.
            objMain.OpenSceneAt(sceneID);
            objMain = null;
            return true;
        }
        //儲存展示情境
        public int SaveShowScene(ShowSceneData ssd)
        {
            int result = 0;
            SceneRecord objMain = new SceneRecord();
            // The NewRecord flag decides both insert versus update and where the ID comes from.
            objMain.SetIsNew(ssd.NewRecord);
            if (ssd.NewRecord)
            {
                // A new scene's ID is one above the value ReadFirstId returns: if it returns 7 the
                // scene is saved as 8.
                result = objMain.ReadFirstId() + 1;
            }
            else
            {
                // An existing scene keeps the ID the caller sent.
                result = ssd.SceneID;
            }
            objMain.SceneID = result;
            objMain.SceneName = ssd.SceneName;
            objMain.BackPicture = ssd.BackPicture;
            objMain.BackColor = ssd.BackColor;
            objMain.PictureEnabled = ssd.PictureEnabled;
            objMain.ShowMode = ssd.ShowMode;
            objMain.PictureType = ssd.PictureType;
            objMain.PictureLeft = ssd.PictureLeft;
            objMain.PictureTop = ssd.PictureTop;
            objMain.PictureWidth = ssd.PictureWidth;
            objMain.PictureHeight = ssd.PictureHeight;
            objMain.PictureAngle = ssd.PictureAngle;
            objMain.PictureOpacity = ssd.PictureOpacity;
            objMain.FrameEnabled = ssd.FrameEnabled;
            objMain.FramePicture = ssd.FramePicture;
            objMain.FrameOpacity = ssd.FrameOpacity;
            objMain.PictureMaskEnabled = ssd.PictureMaskEnabled;
            objMain.PictureMaskPicture = ssd.PictureMaskPicture;
            objMain.Interval = ssd.Interval;
            objMain.TransitionEffect = ssd.TransitionEffect;
            objMain.VideoEnabled = ssd.VideoEnabled;
            objMain.VideoFile = ssd.VideoFile;
            objMain.VideoLeft = ssd.VideoLeft;
            objMain.VideoTop = ssd.VideoTop;
            objMain.VideoWidth = ssd.VideoWidth;
            objMain.VideoHeight = ssd.VideoHeight;
            objMain.VideoAngle = ssd.VideoAngle;
            objMain.VideoOpacity = ssd.VideoOpacity;
            objMain.VideoMaskEnabled = ssd.VideoMaskEnabled;
            objMain.VideoMaskPicture = ssd.VideoMaskPicture;
            objMain.TimeEnabled = ssd.TimeEnabled;
            objMain.TimeFormat = ssd.TimeFormat;
            objMain.TimeLeft = ssd.TimeLeft;
            objMain.TimeTop = ssd.TimeTop;
            objMain.TimeAngle = ssd.TimeAngle;
            objMain.TimeColor = ssd.TimeColor;
            objMain.TimeFontName = ssd.TimeFontName;
            objMain.TimeFontSize = ssd.TimeFontSize;
            objMain.TimeFontBold = ssd.TimeFontBold;
            objMain.TimeFontItalic = ssd.TimeFontItalic;
            objMain.EllipsePictureEnabled = ssd.EllipsePictureEnabled;
            objMain.EllipsePictureType = ssd.EllipsePictureType;
            objMain.EllipsePictureMaxWidth = ssd.EllipsePictureMaxWidth;
            objMain.EllipsePictureMaxHeight = ssd.EllipsePictureMaxHeight;
            objMain.CircularSpeed = ssd.CircularSpeed;
            objMain.CircularInterval = ssd.CircularInterval;
            objMain.EllipsePictureEnlargeMode = ssd.EllipsePictureEnlargeMode;
            objMain.EllipsePictureEnlargeScale = ssd.EllipsePictureEnlargeScale;
            objMain.EllipsePictureEnlargeDuration = ssd.EllipsePictureEnlargeDuration;
            objMain.CircularEasingFunction = ssd.CircularEasingFunction;
            objMain.EnlargedEllipsePictureKeepDuration = ssd.EnlargedEllipsePictureKeepDuration;
            objMain.EllipsePictureEnlargeInterval = ssd.EllipsePictureEnlargeInterval;
            objMain.EllipseCenterX = ssd.EllipseCenterX;
            objMain.EllipseCenterY = ssd.EllipseCenterY;
            objMain.EllipseDiameterX = ssd.EllipseDiameterX;
            objMain.EllipseDiameterY = ssd.EllipseDiameterY;
            objMain.EllipseAngle = ssd.EllipseAngle;
            objMain.EllipseOrientation = ssd.EllipseOrientation;
            objMain.EllipsePictureCount = ssd.EllipsePictureCount;
            objMain.Save();
            // Returns the ID the scene was saved under, so the caller learns the ID of a new
            // scene.
            return result;
        }
        private int GetPresenceCount()
        {
            int result = 0;
            PresenceTable objPresence = new PresenceTable();
            // Used only by OpenProjectFile to seed the presence counter.
            result = objPresence.Get_Count();
            objPresence = null;
            return result;
        }
        public bool SendServiceStopNotification()
        {
            // Clients are told first and then every session is forgotten, so every later Login
            // starts from an empty list; subscriptions stay until removed.
            NotifyAllClient();
            LoginUsers.Clear();
            return true;
        }
        private void NotifyAllClient()
        {
            // ToList takes a snapshot so channels can be removed from the live list while the
            // snapshot is walked; the parallel ForAll runs the callbacks concurrently, which is
            // why the removal below takes a lock.
            CallbackChannels.ToList().AsParallel().ForAll((c) =>
            {
                if (((ICommunicationObject)c).State == CommunicationState.Opened)
                {
                    try
                    {
                        // Any exception from an open channel's callback is swallowed so one
                        // failing client does not stop the others.
                        c.OnServiceStop();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Channels not in the Opened state are dropped from the subscription list
                    // instead of being called.
                    lock (CallbackChannels)
                    {
                        CallbackChannels.Remove(c);
                    }
                }
            });
        }
        private void InsertDefaultUserData()
        {
            // Seven looked-up statements run one after another, each on a new command and without
            // a transaction; CreateProjectFile calls this right after opening a new file.
            string cmdText = LookupTable.GetString(32672);
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = cmdText;
            cmd.ExecuteNonQuery();
            cmdText = LookupTable.GetString(34108);
            cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = cmdText;
            cmd.ExecuteNonQuery();
            cmdText = LookupTable.GetString(34238);
            cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = cmdText;
            cmd.ExecuteNonQuery();
            cmdText = LookupTable.GetString(34518);
            cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = cmdText;
            cmd.ExecuteNonQuery();
            cmdText = LookupTable.GetString(34734);
            cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = cmdText;
            cmd.ExecuteNonQuery();
            cmdText = LookupTable.GetString(35576);
            cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = cmdText;
            cmd.ExecuteNonQuery();
            cmdText = LookupTable.GetString(36886);
            cmd = new System.Data.SQLite.SQLiteCommand(AppConfig.Connection);
            cmd.CommandText = cmdText;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Login procedure , 
        /// <para>Check if the number of login reaches the limitation</para>
        /// <para>Check if the current time is later than session expired time</para>
        /// <para>Check if username / password is valid</para>
        /// <para>Add user into "LoginUsers" list if "Login" function succeed</para>
        /// </summary>
        public string Login(string userName, string password)
        {
           
            string result = "";
            // Expired sessions are pruned first so they do not count against the limits below;
            // after RemoveAt, i is stepped back so the entry that slid into slot i is checked:
            // with [A, B] and A expired, A is removed, i goes to -1 then 0, and B is examined.
            for (int i = 0; i < LoginUsers.Count; i++)
            {
                if (!Heartbeated(LoginUsers[i].UserName))
                {
                    string expiredUserName = LoginUsers[i].UserName;
                    LoginUsers.RemoveAt(i);
                    UserLogout (expiredUserName);
                    i--;
                }
            }

            // Trial allows two sessions at once; a third caller gets the looked-up refusal.
            if (AppConfig.GetLicenseType() == LicenseType.Trial)
            {
                if (LoginUsers.Count >= 2)
                {
                    result = LookupTable.GetString(40648);
                    return result;
                }
            }


            // For the HASP license the dongle byte read at offset 27 must equal 83, and the byte
            // at offset 28 is the session cap.
            if (AppConfig.GetLicenseType() == LicenseType.HASP)
            {
                HaspDongle hkm = new HaspDongle();
                byte bStatus = hkm.ReadConfigByte(27);
                if (bStatus - 83 != 0)
                {
                    result = LookupTable.GetString(40724);
                    hkm = null;
                    return result;
                }

                byte cAllClient = hkm.ReadConfigByte(28);
                // The cap counts every listed session, including one already held by this user:
                // with a cap of 2 and A and B listed, A logging in again is refused here.
                if (LoginUsers.Count >= cAllClient)
                {
                    // The refusal message puts the cap value into the looked-up text twice.
                    result = LookupTable.GetString(40780) + cAllClient.ToString() + LookupTable.GetString(40790) + cAllClient.ToString() + LookupTable.GetString(40850);
                    hkm = null;
                    return result;
                }
            }

            if (AppConfig.GetLicenseType() == LicenseType.Hire)
            {
                int wMinutesTrial = LicenseVerifier.GetHireMinutes();
                int wClientTrial = LicenseVerifier.GetHireClients();

                // A product key shorter than 33 characters is refused before the character check
                // below reads index 28.
                if (AppConfig.ProductKey.Length < 33)
                {
                    result = LookupTable.GetString(40724);
                    return result;
                }

                // Refused unless the 29th key character matches a looked-up value, the stored
                // activation code matches the recomputed one, and the hire client count is nonzero
                // and not above the hire minutes.
                if (AppConfig.ProductKey.Substring(28, 1) != LookupTable.GetString(40856) || AppConfig.ActivationCode != LicenseVerifier.ComputeActivationCode(true, true, false, false) || wClientTrial == 0 || wClientTrial > wMinutesTrial)
                {
                    result = LookupTable.GetString(40724);
                    return result;
                }
                // ProductCode serves as the session cap for Hire, with the same message layout as
                // the dongle cap.
                if (LoginUsers.Count >= AppConfig.ProductCode)
                {
                    result = LookupTable.GetString(40780) + AppConfig.ProductCode.ToString() + LookupTable.GetString(40790) + AppConfig.ProductCode.ToString() + LookupTable.GetString(40850);
                    return result;
                }
            }
            string ip = LookupTable.GetString(40862);

            OperationContext context = OperationContext.Current;
            MessageProperties prop = context.IncomingMessageProperties;

            RemoteEndpointMessageProperty endpoint = prop[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;

            // The looked-up default is overwritten with the caller's address from the WCF remote
            // endpoint property.
            ip = endpoint.Address;
            int iProtocol = 0;
            System.Net.IPAddress ipa;
            // 0 marks IPv4, 1 IPv6 and -1 any other family; text that does not parse leaves 0.
            if (System.Net.IPAddress.TryParse(ip, out ipa))
            {
                switch (ipa.AddressFamily)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork: iProtocol = 0; break;
                    case System.Net.Sockets.AddressFamily.InterNetworkV6: iProtocol = 1; break;
                    default: iProtocol = -1; break;
                }

            }

            // For an IPv6 caller a reverse DNS lookup is tried and the last IPv4 address in the
            // result replaces the text; when there is none, the IPv6 text stays.
            if (iProtocol == 1)
            {
                System.Net.IPAddress ad2 = System.Net.IPAddress.Parse(ip);
                try
                {
                    System.Net.IPHostEntry ad = System.Net.Dns.GetHostEntry(ad2);
                    foreach (var a in ad.AddressList)
                    {
                        if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            ip = a.ToString();
                        }
                    }
                }
                catch (System.Net.Sockets.SocketException)
                {
                    // No reverse DNS entry: keep the IPv6 address text.
                }
            }
            // Holds the IP of this user's existing session, or the looked-up default when the name
            // is not listed; it only feeds the already-logged-in message.
            string sUserIP = LookupTable.GetString(40862);
            for (int i = 0; i < LoginUsers.Count; i++)
            {
                if (LoginUsers[i].UserName == userName)
                {
                    sUserIP = LoginUsers[i].IP;
                    break;
                }
            }
            //db
            UserRecord objUser = new UserRecord();
            objUser.LoadByName(userName);
            // Only the first user row with this name is checked.
            if (objUser.LoadNext())
            {
                if (objUser.Password == password)
                {
                    // After the pruning above every listed session is fresh, so this is true
                    // exactly when the name already has a session; that caller gets a message with
                    // the old IP, the name and the time left, and no session is recorded.
                    if (Heartbeated(userName))
                    {
                        result = LookupTable.GetString(40880) + sUserIP + LookupTable.GetString(40908) + userName + LookupTable.GetString(40926) + CountSessTime(userName) + LookupTable.GetString(40978);
                    }
                    else
                    {
                        // This looked-up string is the success value; the branch below and callers
                        // tell outcomes apart only by the returned text.
                        result = LookupTable.GetString(40998);
                    }
                }
                else
                {
                    // A wrong password and an unknown user name return different looked-up
                    // messages.
                    result = LookupTable.GetString(41006);
                }
            }
            else
            {
                result = LookupTable.GetString(41020);
            }
            objUser.CloseReader();
            objUser = null;
            // Only the success result records a session; every refusal returns earlier or leaves
            // LoginUsers unchanged.
            if (result == LookupTable.GetString(40998))
            {
                bool bUserexist = false;
                for (int i = 0; i < LoginUsers.Count; i++)
                {
                    if (LoginUsers[i].UserName == userName)
                    {
                        // An existing entry for the name is refreshed with the new IP and time
                        // instead of being duplicated.
                        LoginUsers[i].IP = ip;
                        LoginUsers[i].HeartbeatTime = DateTime.Now;
                        bUserexist = true;
                        break;
                    }
                }
                if (!bUserexist)
                {
                    LoginUsers.Add(new LoginUser()
                    {
                        UserName = userName,
                        IP = ip,
                        HeartbeatTime = DateTime.Now
                    });
                }
                // The event is raised after the list is updated, so handlers see the new session.
                UserLogin (userName);
            }
            return result;
        }
        /// <summary>
        /// Works out the time left before the 180-second heartbeat window closes; an unlisted name
        /// gives an empty string.
        /// </summary>
        private string CountSessTime(string userName){
            string result = "";
            TimeSpan ts = TimeSpan.Zero;

            for (int i = 0; i < LoginUsers.Count; i++)
            {
                if (LoginUsers[i].UserName == userName)
                {
                    // Heartbeat plus 180 seconds minus now: a heartbeat 50 seconds ago leaves 130
                    // seconds, so Minutes is 2 and Seconds 10.
                    DateTime dt = LoginUsers[i].HeartbeatTime + new TimeSpan(0, 0, 180);
                    ts = dt - DateTime.Now;
                    // The minutes part is added only when positive, while the seconds part is
                    // always appended, so 40 seconds left yields just the seconds text.
                    if (ts.Minutes > 0)
                    {
                        result = ts.Minutes.ToString() + LookupTable.GetString(41038);
                    }
                    result += ts.Seconds.ToString() + LookupTable.GetString(41044);
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// <para>Verify if the session is expired</para>
        /// <para>TotalMilliseconds come from TimeSpan</para>
        /// <para>return "false" if (CurrentDateTime substracted by HeartbeatTime ) greater than 180 seconds = 3 minutes</para>
        /// <para>NOTE!!! return "False" if the user name is not existed</para>
        /// </summary>
        private bool Heartbeated(string userName)
        {
            // The first entry with the name decides the answer; names that match nothing leave it
            // false.
            bool result = false;
            for (int i = 0; i < LoginUsers.Count; i++)
            {
                if (LoginUsers[i].UserName == userName)
                {
                    // Math.Abs means a heartbeat stamped more than 180 seconds in the future also
                    // counts as expired.
                    if (Math.Abs((DateTime.Now - LoginUsers[i].HeartbeatTime).TotalSeconds) > 180)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    break;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
        //Client sends the logout signal, the username will be removed from LoginUsers list
        public bool Logout(string userName)
        {
            // Only the first entry with the name is removed and announced; an unknown name raises
            // no event, and true is returned in both cases.
            for (int i = 0; i < LoginUsers.Count; i++)
            {
                if (LoginUsers[i].UserName == userName)
                {
                    LoginUsers.RemoveAt(i);
                    //新增 登出後通知所有用戶，人員退出
                    UserLogout (userName);
                    break;
                }
            }
            return true;
        }
        public string CheckClientVersion(string value)
        {
            // Returns the same looked-up string Login uses for success, whatever value is passed.
            string result = LookupTable.GetString(40998);
            string proVer = string.Empty;
            proVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            proVer = proVer.Substring(0, proVer.Length - 2);
            return result;
        }
        //伺服端系統進行授權檢查，只允許合法用戶執行
        public bool IsServerLicensed()
        {
            // Starts true and each failed check sets false without returning, so all checks for
            // the license type still run; types other than the three below stay licensed.
            bool result = true;

            
            // Trial never counts as a licensed server, though Login still admits two Trial
            // sessions.
            if (AppConfig.GetLicenseType() == LicenseType.Trial)
            {
                result = false;
            }

            if (AppConfig.GetLicenseType() == LicenseType.Hire)
            {
                int wMinutesTrial = LicenseVerifier.GetHireMinutes();
                int wClientTrial = LicenseVerifier.GetHireClients();

                // Same key length, character, activation and hire-count conditions as Login,
                // without the session cap.
                if (AppConfig.ProductKey.Length < 33)
                {
                    result = false;
                }

                if (AppConfig.ProductKey.Substring(28, 1) != LookupTable.GetString(40856) || AppConfig.ActivationCode != LicenseVerifier.ComputeActivationCode(true, true, false, false) || wClientTrial == 0 || wClientTrial > wMinutesTrial)
                {
                    result = false;
                }
            }

            if (AppConfig.GetLicenseType() == LicenseType.HASP)
            {
                HaspDongle hkm = new HaspDongle();
                byte status = hkm.ReadConfigByte(27);
                // The HASP check only needs the byte at offset 27 to equal 83; the client cap is
                // not consulted here.
                if (status - 83 != 0)
                {
                    result = false;
                }
                hkm = null;
            }


            
            return result;
        }
        /// <summary>
        /// Returns 2 when the Trial limit is reached, 1 when the guest already has a presence, and
        /// 0 after saving a new one.
        /// </summary>
        public int AddPresence(ClientPresenceData pData)
        {
          
            PresenceTable objPresence = new PresenceTable();

      
            if (AppConfig.GetLicenseType() == LicenseType.Trial)
            {
                // Trial stops at ten stored presences: with 10 rows the call returns 2 and nothing
                // is saved.
                if (objPresence.CountRecords() >= 10)
                {

                    objPresence.CloseRecord();
                    objPresence = null;
                    return 2;

                }
            }
            
            // Only a positive GuestID is checked for an earlier sign-in, so presences with ID 0 or
            // below can be added any number of times.
            if (pData.GuestID > 0)
            {
                objPresence.FetchRecordByGuestID(pData.GuestID);
                if (objPresence.FindRecord())
                {
                    objPresence.CloseRecord();
                    objPresence = null;
                    return 1;
                }
                objPresence.CloseRecord();
                objPresence = null;
            }
            // Must run before the paths below, since it sets AppConfig.UserName to the project
            // folder they start with.
            SaveFolderPath();

            // A fresh GUID is drawn until none of the three candidate files exists, so the photo,
            // ink and window files of one presence share a base name.
            string sFile = System.Guid.NewGuid().ToString();
            while (System.IO.File.Exists(AppConfig.UserName + LookupTable.GetString(41050) + sFile + LookupTable.GetString(41062)) || System.IO.File.Exists(AppConfig.UserName + LookupTable.GetString(41074) + sFile + LookupTable.GetString(41086)) || System.IO.File.Exists(AppConfig.UserName + LookupTable.GetString(41098) + sFile + LookupTable.GetString(41062)))
            {
                sFile = System.Guid.NewGuid().ToString();
            }
            // Photo and window files use the same extension key but different folder keys, and the
            // ink file has its own extension.
            string photoFileFullPath = AppConfig.UserName + LookupTable.GetString(41050) + sFile + LookupTable.GetString(41062);
            string inkFileFullPath = AppConfig.UserName + LookupTable.GetString(41074) + sFile + LookupTable.GetString(41086);
            string windowFileFullPath = AppConfig.UserName + LookupTable.GetString(41098) + sFile + LookupTable.GetString(41062);
            // Only non-empty payloads are written; an empty array writes no file and leaves the
            // matching stored name empty below.
            if (pData.PhotoFile.Length > 0)
            {
                SaveFileToPath(pData.PhotoFile, photoFileFullPath);
            }
            if (pData.InkFile.Length > 0)
            {
                SaveFileToPath(pData.InkFile, inkFileFullPath);
            }
            if (pData.WindowFile.Length > 0)
            {
                SaveFileToPath(pData.WindowFile, windowFileFullPath);
            }
            objPresence = new PresenceTable();
            objPresence.CreateRecord(true);
            //presenceID of the signed in person should start with each project
            AppConfig.RetryCount++;
            objPresence.PresenceID = AppConfig.RetryCount;
            objPresence.GuestID = pData.GuestID;
            objPresence.Field1 = pData.Detail1;
            objPresence.Field2 = pData.Detail2;
            objPresence.Field3 = pData.Detail3;
            objPresence.Field4 = pData.Detail4;
            objPresence.Field5 = pData.Detail5;
            objPresence.Field6 = pData.Detail6;
            objPresence.Field7 = pData.Detail7;
            objPresence.Field8 = pData.Detail8;
            objPresence.Field9 = pData.Detail9;
            objPresence.Field10 = pData.Detail10;
            objPresence.Barcode = pData.Barcode;
            objPresence.Seat = pData.Seat;
            objPresence.ClientTime = pData.ClientTime;
            objPresence.ServerTime = DateTime.Now;
            objPresence.UserName = pData.UserName;
            objPresence.IP = pData.IP;
            if (pData.PhotoFile.Length > 0)
            {
                // The record keeps only base name plus extension, not the folder, so readers
                // rebuild the full path from the project folder.
                objPresence.PhotoFile = sFile + LookupTable.GetString(41062);
            }
            else
            {
                objPresence.PhotoFile = "";
            }
            if (pData.InkFile.Length > 0)
            {
                objPresence.InkFile = sFile + LookupTable.GetString(41086);
            }
            else
            {
                objPresence.InkFile = "";
            }
            if (pData.WindowFile.Length > 0)
            {
                objPresence.WindowFile = sFile + LookupTable.GetString(41062);
            }
            else
            {
                objPresence.WindowFile = "";
            }
            objPresence.SaveRecord();
            objPresence = null;

            // The event fires after the row is saved, carrying the same ID just stored.
            NewPresenceRecieved(AppConfig.RetryCount); //呼叫代理程式，客戶端簽到
            
            return 0;
        }
        //Client calls the function when it refreshes. Heartbeat time will be updated.
        public bool Heartbeat(string userName)
        {
            // Only the first entry with the name is refreshed; an unknown name changes nothing and
            // the caller still gets true.
            for (int i = 0; i < LoginUsers.Count; i++)
            {
                if (LoginUsers[i].UserName == userName)
                {
                    LoginUsers[i].HeartbeatTime = DateTime.Now;
                    break;
                }
            }
            return true;
        }
        //依專案檔檔名建立資料夾，存放照片、動態相片及簽名檔
        private void SaveFolderPath()
        {
            // The project path minus its last five characters becomes the folder, so a file ending
            // in ".proj" maps to a folder of the same name; the result is also stored in
            // AppConfig.UserName for AddPresence.
            string path = AppConfig.ProjectFile.Substring(0, AppConfig.ProjectFile.Length - 5);
            AppConfig.UserName = path;
            // The base folder is created before the three subfolders below, each created only when
            // missing.
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);

            }
            string path1 = path + LookupTable.GetString(41110);
            if (!System.IO.Directory.Exists(path1))
            {
                System.IO.Directory.CreateDirectory(path1);

            }
            path1 = path + LookupTable.GetString(41120);
            if (!System.IO.Directory.Exists(path1))
            {
                System.IO.Directory.CreateDirectory(path1);

            }
            path1 = path + LookupTable.GetString(41130);
            if (!System.IO.Directory.Exists(path1))
            {
                System.IO.Directory.CreateDirectory(path1);

            }
        }
        //將byte[]存放至指定路徑
        private void SaveFileToPath(byte[] files, string path)
        {
            // FileMode.Create replaces any existing file at the path, and FileShare.ReadWrite lets
            // other readers and writers open it meanwhile.
            using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(System.IO.File.Open(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite)))
            {
                bw.Write(files);
                bw.Close();
                bw.Dispose();
            }
        }
        // 用戶端可以依需求切換接收伺服端通知
        public bool SubscribeToServiceStopEvent()
        {
            try
            {
                // The callback channel of the current call is kept; the Contains check stops one
                // channel being added twice.
                ISigninServiceCallback channel = OperationContext.Current.GetCallbackChannel<ISigninServiceCallback>();
                if (!CallbackChannels.Contains(channel))
                {
                    CallbackChannels.Add(channel);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception, for example from reading the callback channel, is reported as
                // false rather than thrown to the client.
                return false;
            }
        }
        public bool UnsubscribeFromServiceStopEvent()
        {
            try
            {
                ISigninServiceCallback channel = OperationContext.Current.GetCallbackChannel<ISigninServiceCallback>();
                // Removing a channel that was never subscribed does nothing, and the call still
                // returns true.
                CallbackChannels.Remove(channel);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //拋出簽到廣播的代理程式，即將簽到訊息發送給廣播至所有客戶端
        public delegate void NewPresenceRecievedDelegate(int presenceId);
        //拋出登入登出廣播的代理程式，即將登入登出訊息發送給至所有客戶端
        public delegate void UserLoginDelegate(string userId);
        /// <summary>
        /// The handler receives whatever string the raising code passes; Login and Logout pass the
        /// user name.
        /// </summary>
        public delegate void UserLogoutDelegate(string userId);
    }
}
