/*
 * Client proxy and data contracts of the sign-in service. The three data classes carry guest
 * records, field descriptions and presence entries. SigninServiceClient implements ISigninService
 * by handing each call to a WCF channel. Because the contract names ISigninServiceCallback as its
 * callback contract, the proxy is duplex: it is built with an InstanceContext that holds the
 * object receiving OnServiceStop. The endpoint is found in configuration by the name given to the
 * constructor, and ConfigurationName ties the contract to that entry. Each call waits for its
 * reply, except the one-way callback.
 */
namespace Client.SigninService {
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGuestData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    public partial class ClientGuestData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Holds any elements the client's contract does not know, so that they go back out
        /// unchanged when the same object is sent again; it is not itself a data member.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        
        /// <summary>
        /// Members with no Name or Order are written under their property names in alphabetical
        /// order, and the service's own contract must use the same names.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GuestID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Barcode { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field1 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field2 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field3 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field4 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field5 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field6 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field7 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field8 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field9 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field10 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seat { get; set; }
        
        /// <summary>
        /// The photo travels as raw bytes, which the data contract serializer writes into XML as
        /// base64 text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Photo { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    public partial class FieldData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        
        /// <summary>
        /// One field description per element of the array that GetFields returns.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FieldID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Visible { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientPresenceData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    public partial class ClientPresenceData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        
        /// <summary>
        /// The presence entry sent by AddPresence.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GuestID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail1 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail2 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail3 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail4 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail5 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail6 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail7 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail8 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail9 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail10 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Barcode { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seat { get; set; }
        
        /// <summary>
        /// The serializer keeps the DateTime's Kind, so a local time and a UTC time stay distinct
        /// on the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ClientTime { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IP { get; set; }
        
        /// <summary>
        /// These three byte arrays travel in one message, so together they count against the
        /// binding's message size and array length quotas.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] PhotoFile { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] InkFile { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] WindowFile { get; set; }
    }
    
    /// <remarks>The operations of the service contract that the client calls.</remarks>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SigninService.ISigninService", CallbackContract=typeof(Client.SigninService.ISigninServiceCallback))]
    public interface ISigninService {
        
        /// <summary>
        /// Each Action must equal the action the service expects for that operation, or the call is
        /// not dispatched to it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/GetFields", ReplyAction="http://tempuri.org/ISigninService/GetFieldsResponse")]
        Client.SigninService.FieldData[] GetFields();
        
        /// <summary>
        /// The reply is an array, so the caller sees every guest the service returns for the
        /// barcode, which may be none.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/ClientGetGuest", ReplyAction="http://tempuri.org/ISigninService/ClientGetGuestResponse")]
        Client.SigninService.ClientGuestData[] ClientGetGuest(string barcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/GuestPresenceExist", ReplyAction="http://tempuri.org/ISigninService/GuestPresenceExistResponse")]
        bool GuestPresenceExist(int guestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/Login", ReplyAction="http://tempuri.org/ISigninService/LoginResponse")]
        string Login(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/Logout", ReplyAction="http://tempuri.org/ISigninService/LogoutResponse")]
        bool Logout(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/CheckClientVersion", ReplyAction="http://tempuri.org/ISigninService/CheckClientVersionResponse")]
        string CheckClientVersion(string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/IsServerLicensed", ReplyAction="http://tempuri.org/ISigninService/IsServerLicensedResponse")]
        bool IsServerLicensed();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/AddPresence", ReplyAction="http://tempuri.org/ISigninService/AddPresenceResponse")]
        int AddPresence(Client.SigninService.ClientPresenceData pData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/Heartbeat", ReplyAction="http://tempuri.org/ISigninService/HeartbeatResponse")]
        bool Heartbeat(string userName);
        
        /// <summary>
        /// The callback arrives through this proxy's InstanceContext, so it must be subscribed on
        /// the same SigninServiceClient whose callback object should receive OnServiceStop.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/SubscribeToServiceStopEvent", ReplyAction="http://tempuri.org/ISigninService/SubscribeToServiceStopEventResponse")]
        bool SubscribeToServiceStopEvent();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigninService/UnsubscribeFromServiceStopEvent", ReplyAction="http://tempuri.org/ISigninService/UnsubscribeFromServiceStopEventResponse")]
        bool UnsubscribeFromServiceStopEvent();
    }
    
    /// <summary>
    /// Implemented on the client by the object wrapped in the InstanceContext that is passed to
    /// SigninServiceClient.
    /// </summary>
    public interface ISigninServiceCallback {
        
        /// <summary>
        /// One-way: the service sends the message and gets no reply, so an exception thrown in the
        /// client's handler does not travel back to the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISigninService/OnServiceStop")]
        void OnServiceStop();
    }
    
    public partial class SigninServiceClient : System.ServiceModel.DuplexClientBase<Client.SigninService.ISigninService>, Client.SigninService.ISigninService {
        
        /// <summary>
        /// callbackInstance wraps the object that receives callbacks; endpointConfigurationName
        /// selects the client endpoint in configuration. ClientBase opens the channel on the first
        /// call if it has not been opened.
        /// </summary>
        public SigninServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public Client.SigninService.FieldData[] GetFields() {
            // Every method hands its arguments to base.Channel unchanged. A fault or communication
            // error is thrown as an exception, and after a fault the channel cannot be used again,
            // so the client must be created anew.
            return base.Channel.GetFields();
        }
        
        public Client.SigninService.ClientGuestData[] ClientGetGuest(string barcode) {
            return base.Channel.ClientGetGuest(barcode);
        }
        
        public bool GuestPresenceExist(int guestID) {
            return base.Channel.GuestPresenceExist(guestID);
        }
        
        public string Login(string userName, string password) {
            return base.Channel.Login(userName, password);
        }
        
        public bool Logout(string userName) {
            return base.Channel.Logout(userName);
        }
        
        public string CheckClientVersion(string value) {
            return base.Channel.CheckClientVersion(value);
        }
        
        public bool IsServerLicensed() {
            return base.Channel.IsServerLicensed();
        }
        
        public int AddPresence(Client.SigninService.ClientPresenceData pData) {
            return base.Channel.AddPresence(pData);
        }
        
        public bool Heartbeat(string userName) {
            return base.Channel.Heartbeat(userName);
        }
        
        /// <summary>
        /// Request-reply like the other operations: it returns only after the service has answered.
        /// </summary>
        public bool SubscribeToServiceStopEvent() {
            return base.Channel.SubscribeToServiceStopEvent();
        }
        
        public bool UnsubscribeFromServiceStopEvent() {
            // Also waits for the service's reply.
            return base.Channel.UnsubscribeFromServiceStopEvent();
        }
    }
}
