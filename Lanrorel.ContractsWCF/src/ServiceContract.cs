/*
 * Declares the WCF contracts clients use to drive the service. IServiceWCF covers user validation,
 * file transfer, device connection and data exchange, configuration saving, Portabilidade
 * settings, channel monitoring, auto-test, the Bilhetagem flag and licenses; IServiceSMS sends
 * messages and queries their status. Clients build proxies from these same interfaces through
 * UtilWCF, reaching IServiceWCF at /Service/driver and IServiceSMS at /Service/sms. Each proxy
 * keeps one server-side session across its calls.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanrorel.ChannelControl;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Portabilidade;
using static Lanrorel.Portabilidade.ServerPortabilidade;
using static Lanrorel.Portabilidade.ServicePortabilidade;
using Lanrorel.Security;

namespace Lanrorel.ContractsWCF
{
    /// <summary>
    /// SessionMode.Required makes WCF reject any binding that cannot carry a session; the
    /// NetTcpBinding built in UtilWCF can.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IServiceWCF
    {
        #region Validation

        [OperationContract]
        bool ValidateUser(string user, string password);
        [OperationContract]
        bool AlterUserPassword(string newPassword);

        #endregion

        [OperationContract]
        byte[] DownloadNext();

        [OperationContract]
        long OpenFile(string patch);

        [OperationContract]
        List<string> ListFiles();

        /// <summary>
        /// No operation here is marked IsOneWay, so even void calls wait for the service's reply
        /// and fail with a TimeoutException after the 10-second SendTimeout set in UtilWCF.
        /// </summary>
        [OperationContract]
        void DropFiles();

        #region Device

        [OperationContract]
        bool DataAvaliable();

        [OperationContract]
        bool Active(string ip);
        /// <summary>
        /// Because clients call through ChannelFactory of this same interface, the default values
        /// are compiled into the caller: Connect(ip, port) sends 5 and an empty name. All four
        /// arguments always cross the wire.
        /// </summary>
        [OperationContract]
        ListenerClient.ConnectionStatus Connect(string ip, int port, int timeReconnect = 5, string name = "");
        [OperationContract]
        bool SetDeviceID(string ip, string ID);
        [OperationContract]
        string GetDeviceID(string ip);
        [OperationContract]
        string GetDeviceIP(string id);
        [OperationContract]
        List<DataStruct> GetData();
        [OperationContract]
        void ClearData();

        /// <summary>
        /// Omitting list sends a null list, not an empty one.
        /// </summary>
        [OperationContract]
        void SendData(string ip, MCRequestCommands request, List<byte> list = null);
        [OperationContract]
        void RemoveDevice(string ip);
        [OperationContract]
        bool TheresAnyDeviceConnected();



        [OperationContract]
        bool TestConnection();
        [OperationContract]
        List<Device> GetAllDevices();

        [OperationContract]
        void RemoveAllDevices();

        /// <summary>
        /// IsInitiating = true is already the WCF default for every operation, so any call may open
        /// the session, not only StartUp.
        /// </summary>
        [OperationContract(IsInitiating = true)]
        void StartUp();

        [OperationContract]
        void SaveConfig();

        [OperationContract]
        void SaveAutoTesteConfig();

        [OperationContract]
        void SetEnableCallLog(bool enable);

        [OperationContract]
        bool GetEnableCallLog();

        #endregion

        #region Portabilidade
        #region Area Code

        [OperationContract]
        void SetPortabilidadeAreaCode(string str);
        [OperationContract]
        string GetPortabilidadeAreaCode();

        #endregion

        #region Replace List

        [OperationContract]
        void SetPortabilidadeReplaceList(List<Replace> replaces);
        [OperationContract]
        List<Replace> GetPortabilidadeReplaceList();

        #endregion

        #region User/Pass

        [OperationContract]
        string GetPortabilidadeUserName();
        [OperationContract]
        string GetPortabilidadeUserPass();
        [OperationContract]
        void SetPortabilidadeUserName(string user);
        [OperationContract]
        void SetPortabilidadeUserPass(string pass);
        #endregion

        #region Account Exclusion
        [OperationContract]
        string AddItemToExclusionList( NumberEntry number );

        [OperationContract]
        string DelItemToExclusionList( NumberEntry number );

        [OperationContract]
        List<NumberEntry> GetAllItemToExclusionList();

        [OperationContract]
        string DelAllToExclusionList();
        #endregion

        #region Server

        [OperationContract]
        void SetServerPortabilidade(ChosenServer _server);
        [OperationContract]
        ChosenServer GetServerPortabilidade();
        [OperationContract]
        string GetCustonURLName();
        [OperationContract]
        string GetCustonURL();
        [OperationContract]
        void SetCustomURL(string name, string url);
        [OperationContract]
        void SetLocalServiceURL( string url);
        [OperationContract]
        string GetLocalServiceURL();

        [OperationContract]
        void SetProxyConfig(ProxyConfig proxyConfig);

        [OperationContract]
        ProxyConfig GetProxyConfig();

        [OperationContract]
        bool GetAllowFixePortabilidade();

        [OperationContract]
        void SetAllowFixePortabilidade( bool allow );

        [OperationContract]
        byte GetOPFixoPortabilidade();

        [OperationContract]
        void SetOPFixoPortabilidade( byte allow );

        #endregion

        #endregion

        [OperationContract]
        List<Channel> GetMonitorChannel(string ip);
        [OperationContract]
        void SetMonitorChannelConfig(string ip, List<Channel> list);
        [OperationContract]
        System.Tuple<System.DateTime, System.DateTime> GetMonitorStartStop(string ip);
        [OperationContract]
        void SetMonitorStartStop(string ip, System.DateTime start, System.DateTime end);
        [OperationContract]
        void SetEnableAutoTeste(string ip, bool val);
        [OperationContract]
        bool GetEnableAutoTeste(string ip);
        [OperationContract]
        void SetEnableBilhetagem(string ip, bool enable);
        [OperationContract]
        bool GetEnableBilhetagem(string ip);
        #region License

        [OperationContract]
        List<LicenseTerms> GetAllIntalledLicenses();
        [OperationContract]
        bool ApplyLicense( string ID, string ActivationCode );
        [OperationContract]
        bool GetLicenseEnableCallLog( string ID );
        [OperationContract]
        bool GetLicenseEnableOthers( string ID );
        [OperationContract]
        void DeleteLicense(string ID, bool server, bool ticket);

        #endregion
    }

    /// <summary>
    /// Reached through UtilWCF.CreateServiceSMS at /Service/sms, with its own session separate from
    /// IServiceWCF.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IServiceSMS
    {
        [OperationContract]
        uint SendMessage(string number, string message);

        [OperationContract]
        uint GetMessageStatus(uint id);
    }
}
