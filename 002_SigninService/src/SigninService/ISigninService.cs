/*
 * WCF service contract for the project host: clients open, read and save a project and its users,
 * fields, guests, presences and show scenes, log in and out, check versions and licensing, and
 * send heartbeats. ISigninServiceCallback is the contract the service can call back on each
 * client.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace SigninService
{
    /// <summary>
    /// A callback contract needs a duplex binding, such as the NetTcpBinding the console host uses.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ISigninServiceCallback))]
    public interface ISigninService
    {
        /// <summary>
        /// CreateProjectFile and OpenProjectFile are also called by Program at startup, chosen by
        /// whether the file exists.
        /// </summary>
        [OperationContract]
        bool CreateProjectFile(string strFile);

        [OperationContract]
        bool OpenProjectFile(string value);

        [OperationContract]
        bool CloseProjectFile();

        [OperationContract]
        ProjectData GetProject();

        [OperationContract]
        bool SaveProject(ProjectData pd);

        [OperationContract]
        string GetProjectVersion();

        [OperationContract]
        bool SaveProjectVersion(string version);

        [OperationContract]
        List<UserData> GetUsers();

        [OperationContract]
        bool SaveUsers(List<UserData> userList);

        [OperationContract]
        string GetUserMemo(string userName);

        [OperationContract]
        List<FieldData> GetFields();

        [OperationContract]
        bool SaveFields(List<FieldData> fieldList);

        [OperationContract]
        List<ServerGuestData> ServerGetGuests();

        /// <summary>
        /// Returns a list, as one barcode may match several guests.
        /// </summary>
        [OperationContract]
        List<ServerGuestData> ServerGetGuest(string barcode);

        /// <summary>
        /// ClientGuestData carries the photo as bytes and no PhotoFile.
        /// </summary>
        [OperationContract]
        List<ClientGuestData> ClientGetGuest(string barcode);

        [OperationContract]
        bool SaveGuests(List<ServerGuestData> guestList);

        [OperationContract]
        List<ServerPresenceData> GetPresences();

        [OperationContract]
        ServerPresenceData GetPresence(int presenceID);

        [OperationContract]
        bool GuestPresenceExist(int guestID);

        [OperationContract]
        bool DeletePresence(int presenceID);

        [OperationContract]
        bool DeleteAllPresence();

        [OperationContract]
        List<ShowSceneBriefData> GetShowScenes();

        [OperationContract]
        ShowSceneData GetShowScene(int sceneID);

        [OperationContract]
        bool DeleteShowScene(int sceneID);

        [OperationContract]
        int SaveShowScene(ShowSceneData ssd);

        /// <summary>
        /// Program calls this directly on its instance before closing the host.
        /// </summary>
        [OperationContract]
        bool SendServiceStopNotification();

        [OperationContract]
        string Login(string userName, string password);

        [OperationContract]
        bool Logout(string userName);

        [OperationContract]
        string CheckClientVersion(string value);

        /// <summary>
        /// The same check decides whether SigninLicenseProvider grants a licence.
        /// </summary>
        [OperationContract]
        bool IsServerLicensed();

        /// <summary>
        /// Takes ClientPresenceData, the one contract with ink and window bytes.
        /// </summary>
        [OperationContract]
        int AddPresence(ClientPresenceData pData);

        [OperationContract]
        bool Heartbeat(string userName);

        [OperationContract]
        bool SubscribeToServiceStopEvent();

        [OperationContract]
        bool UnsubscribeFromServiceStopEvent();
    }
}
