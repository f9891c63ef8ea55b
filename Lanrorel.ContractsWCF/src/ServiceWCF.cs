/*
 * Exposes a single WCF service object that manages TCP listener clients for remote devices, queues
 * the data they send until a client polls for it, and holds the portability, license, auto-test
 * and log-file settings. Every caller shares one instance, and calls are handled one at a time, so
 * the client list, the data queue, the open file and the logged-in sessions are common to all
 * callers. Device events (data, status changes, provider requests, ticket messages) flow into
 * private handlers. Those handlers fill the queue, answer provider lookups through
 * ServicePortabilidade or write ticket logs when a license allows it. StartUp must run first: it
 * wires the portability callback, reloads the saved XML configuration, reconnects the stored
 * devices and then reapplies the auto-test settings to them.
 */
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Portabilidade;
using Lanrorel.RecUtils;
using Lanrorel.Security;
using Lanrorel.Utils;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Lanrorel.ChannelControl;

namespace Lanrorel.ContractsWCF
{
    /// <summary>
    /// InstanceContextMode.Single plus ConcurrencyMode.Single means one object serves every session
    /// and dispatches one call at a time. All fields here therefore act as process-wide state.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single, AddressFilterMode = System.ServiceModel.AddressFilterMode.Any, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Single)]
    public class ServiceWCF: IServiceWCF
    {
        /// <summary>
        /// FIFO queue of device messages waiting for GetData. It is guarded by its own monitor
        /// because the DataReceived handler adds to it while GetData and ClearData remove from it.
        /// The initial capacity only presizes the list and does not cap it.
        /// </summary>
        private List<DataStruct> _receivedData = new List<DataStruct>(MaxStoredRegistres);

        /// <summary>
        /// One entry per connected or connecting device, looked up by IP. Methods take the first
        /// match, so duplicate IPs are not expected; Connect removes an old entry before adding a
        /// new one.
        /// </summary>
        private List<ListenerClient> _listenerClients = new List<ListenerClient>();
        
        private ServicePortabilidade _portabilidade = new ServicePortabilidade();

        private LicenseControl _controlLicense = new LicenseControl();

        private AutoTesteConfig _autoTesteConfig = new AutoTesteConfig();

        /// <summary>
        /// Largest chunk in bytes that DownloadNext returns per call.
        /// </summary>
        private const int MaxBufferSize = 5000;

        /// <summary>
        /// Largest number of queued messages that GetData hands out per call.
        /// </summary>
        private const Int32 MaxPerSend = 10;

        /// <summary>
        /// Queue length used by ListenerOnDataReceived to start dropping the oldest messages once
        /// no client has polled for 30 seconds.
        /// </summary>
        private const int MaxStoredRegistres = 30;

        /// <summary>
        /// Time of the last GetData call. It starts at DateTime.MinValue, so the queue trimming is
        /// active from startup until a client first polls.
        /// </summary>
        private DateTime _keepAliveData;

        /// <summary>
        /// Set when a message is queued and recomputed after each GetData, so clients can call
        /// DataAvaliable cheaply before fetching.
        /// </summary>
        private bool _dataAvaliable;

        private string FilePath = "";

        /// <summary>
        /// The single file opened by OpenFile and read by DownloadNext. Because the service is one
        /// instance, a second OpenFile from any caller replaces the stream another caller was
        /// reading.
        /// </summary>
        private StreamReader StreamFile;

        // The SHA-1 of the Admin password until one is changed and saved; set in the service's appSettings.
        private string AdminPassword = ConfigurationManager.AppSettings["AdminPassword"];

        // Sessions that logged in; only they change the password.
        private readonly HashSet<string> _loggedSessions = new HashSet<string>();

        #region Configurações do WCF

        /// <summary>
        /// Always returns true; it only shows that the endpoint answers.
        /// </summary>
        public bool TestConnection()
        {
            return true;
        }

        /// <summary>
        /// Compares the given password string directly against the configured value for the fixed
        /// account names. On success it records the caller's WCF session ID, which is what
        /// AlterUserPassword later checks.
        /// </summary>
        public bool ValidateUser(string user, string password)
        {
            var logged = false;
            // The support account logs in only where the appSettings give its password's SHA-1.
            var supportPassword = ConfigurationManager.AppSettings["SupportPassword"];
            if (user == "supportuser" && supportPassword != null && password == supportPassword)
            {
                logged = true;
            }

            // AdminPassword starts from appSettings but is replaced by the saved UserLoginPassword
            // once InitService loads a configuration.
            if (user == "Admin" && AdminPassword != null && password == AdminPassword)
            {
                logged = true;
            }

            if(logged)
            {
                Logger.Login(string.Format("Login feito por {0}", user));
                // The session ID, not the user name, is stored, so permission is tied to the
                // channel session that logged in.
                _loggedSessions.Add(System.ServiceModel.OperationContext.Current.SessionId);
            }

            return logged;
        }

        /// <summary>
        /// Replaces the admin password in memory only. It persists only when SaveConfig writes
        /// UserLoginPassword, which InitService then restores on the next start.
        /// </summary>
        public bool AlterUserPassword(string newPassword)
        {
            if (!_loggedSessions.Contains(System.ServiceModel.OperationContext.Current.SessionId))
                return false;
            AdminPassword = newPassword;
            
            return true;
        }

        /// <summary>
        /// Lists the names, without folder, of files in the assembly's folder whose path contains
        /// "callLog". Returns null instead of an empty list when the folder cannot be read.
        /// </summary>
        public List<string> ListFiles()
        {
            try
            {
                var currentFolder = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var fileEntries = Directory.GetFiles(currentFolder.Directory.ToString());
                return (from t in fileEntries where t.Contains("callLog") select Path.GetFileName(t)).ToList();
            }
            catch (Exception erro)
            {
                Logger.Error(erro);
                return null;
            }
        }

        /// <summary>
        /// Opens a file under the assembly folder for chunked download and returns its length. A
        /// result of 0 means the path resolved outside that folder, the file is missing, the open
        /// failed or the file is empty.
        /// </summary>
        public long OpenFile(string patch)
        {
            try
            {
                var currentFolder = new FileInfo(Assembly.GetExecutingAssembly().Location);
                // The trailing separator makes the prefix test reject sibling folders whose names
                // merely start with the same text.
                var baseFolder = Path.GetFullPath(currentFolder.DirectoryName + "\\");
                // GetFullPath resolves segments such as "..", so a name like "..\\x.txt" becomes a
                // path outside baseFolder and fails the check below.
                var newPath = Path.GetFullPath(currentFolder.Directory + "\\" + patch);
                if (!newPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                {
                    return 0;
                }
                FilePath = newPath;
                if (File.Exists(newPath))
                {
                    FilePath = newPath;
                    var fl = new FileInfo(newPath);
                    long len = fl.Length;
                    // Closes any stream left from a previous OpenFile before the field is
                    // overwritten.
                    if (StreamFile != null)
                    {
                        StreamFile.Close();
                    }
            		StreamFile = new StreamReader(newPath);
                    return len;
                }
                return 0;

            }
            catch (Exception)
            {
                StreamFile = null;
                return 0;
            }
        }

        /// <summary>
        /// Returns the next chunk of at most MaxBufferSize bytes from the open file. It returns an
        /// empty array when nothing is open or the end is reached, and null on a read error. For
        /// example, a 12,000-byte file yields 5000, 5000 and 2000 bytes, then an empty array.
        /// </summary>
        public byte[] DownloadNext()
        {
            try
            {
                var buffer = new List<byte>();
                if (StreamFile != null && StreamFile.BaseStream.CanRead)
                {
                    int i = 0,c = -1;
                    // Reads the underlying stream byte by byte rather than through the
                    // StreamReader, so the file's bytes are returned with no text decoding.
                    while (i < MaxBufferSize && (c = StreamFile.BaseStream.ReadByte()) != -1)
                    {
                        buffer.Add((byte)c);
                        i++;
                    }
                    return buffer.ToArray();
                }
                return (new byte[0]);
            }
            catch (Exception erro)
            {
                Logger.Error(erro);
                return null;
            }
        }

        /// <summary>
        /// Closes the download stream and clears the path; callers should call it when a download
        /// finishes so the file handle is released.
        /// </summary>
        public void DropFiles()
        {
            try
            {
                if (StreamFile != null)
                {
                    StreamFile.Close();
                    StreamFile = null;

                }
                FilePath = "";

            }
            catch(Exception erro)
            {
                Logger.Error(erro);
            }
        }

        /// <summary>
        /// Builds a device snapshot from the live listener clients. An exception on any client,
        /// such as a null DevInfo, makes it return an empty list rather than a partial one.
        /// </summary>
        public List<Device> GetAllDevices()
        {

            try
            {
                var devs = new List<Device>();
                foreach (var listenerClient in _listenerClients)
                {
                    var device = new Device
                                     {
                                         Name = listenerClient.Name,
                                         IP = listenerClient.IP,
                                         Port = listenerClient.Port,
                                         ID = listenerClient.ID,
                                         EnableTicketing = listenerClient.EnableTicketRecord,
                                         Info = listenerClient.DevInfo.Info
                                     };
                    devs.Add(device);
                }
                return devs;
            }
            catch (Exception)
            {
                return new List<Device>();
            }
        }

        /// <summary>
        /// Reports the Active flag of the first client with this IP, or false when the IP is
        /// unknown.
        /// </summary>
        public bool Active(string ip)
        {
            if (_listenerClients.Any(t => t.IP == ip))
            {
                return (_listenerClients.Where(t => t.IP == ip).ToList())[0].Active;
            }

            return false;
        }

        public bool DataAvaliable()
        {
            return _dataAvaliable;
        }

        public bool TheresAnyDeviceConnected()
        {
            if (_listenerClients != null)
            {
                if (_listenerClients.Count > 0)
                {
                    if (_listenerClients.Any(t => t.Active))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns Connected at once if an active client already has this IP. Otherwise it replaces
        /// any inactive client for the IP with a fresh one and waits briefly for the connection.
        /// </summary>
        public ListenerClient.ConnectionStatus Connect(string ip, int port, int timeReconnect = 5, string name="")
        {
            try
            {
                if (_listenerClients.Any(t => t.IP == ip && t.Active))
                {
                    return ListenerClient.ConnectionStatus.Connected; //O device já está conectado!
                }
                
                // An inactive client for the same IP is cancelled and dropped so the list never
                // holds two clients for one address; the 250 ms pause gives Cancel time to act
                // before removal.
                if (_listenerClients.Any(t => t.IP == ip))
                {
                    var i = _listenerClients.FindIndex(t => t.IP == ip);
                    _listenerClients[i].Cancel();
                    Thread.Sleep(250);
                    _listenerClients.RemoveAt(i);
                }

                var listenerClient = new ListenerClient(ip, port, timeReconnect) { Name = name };
                // These handlers must be attached before Start so that no event raised during the
                // first connection attempt is missed.
                listenerClient.DataReceived += ListenerOnDataReceived;
                listenerClient.ConnectionStatusChange += OnConnectionStatusChange;
                listenerClient.RequestProvider += IdentifyProvider;
                listenerClient.TicketMessage += ListenerOnTicketMessage;
                _listenerClients.Add(listenerClient);
                listenerClient.Start();

                // Polls the Active flag every 25 ms for up to 1.5 s. CantConnect here only means
                // the client was not active yet: it stays in the list and keeps running with its
                // own reconnect interval.
                var dt = DateTime.Now.AddMilliseconds(1500.0);
                while (DateTime.Now < dt)
                {
                    if (listenerClient.Active)
                        return ListenerClient.ConnectionStatus.Connected;
                    Thread.Sleep(25);
                }
                return ListenerClient.ConnectionStatus.CantConnect;
            }
            catch(Exception erro)
            {
                Logger.Error(erro);
                return ListenerClient.ConnectionStatus.CantConnect;
            }

        }

        /// <summary>
        /// Writes a ticket message to the CSV log only when the sending device has a known ID and a
        /// license with CallLog for that ID. Any exception is swallowed so a bad message cannot
        /// disturb the listener.
        /// </summary>
        private void ListenerOnTicketMessage(string ip_int, string str)
        {
            try
            {
                //ip_int = ip interno da central provedora que enviou esse bilhete
                //str = String recebida contendo as informações do bilhete de saida no formato XML
                
                var id = GetDeviceID(ip_int);
                if (!string.IsNullOrEmpty(id))
                {
                    if (_controlLicense.Licenses.Any(t => t.DeviceID == id && t.CallLog))
                    {
                        Lanrorel.Utils.Logger.BilheteCSV(ip_int, str);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Callback from ServicePortabilidade with the lookup result. It logs the call as answered
        /// and sends op and ch back to the device as two bytes; the int values are truncated to
        /// their low byte by the cast.
        /// </summary>
        private void PortabilidadeOnFindProvider(string ip, string num, int op, int ch)
        {
            Logger.Call(ip, Logger.CallType.Answered, num, op, ch);
            SendData(ip, MCRequestCommands.IdentifyProvider, new List<byte> { (byte)op, (byte)ch });
        }

        /// <summary>
        /// Sends a command only to an active client with this IP. Unknown or inactive devices are
        /// skipped silently, and send errors are logged without stopping the service.
        /// </summary>
        public void SendData(string ip, MCRequestCommands request, List<byte> data = null)
        {
            try
            {
                if (_listenerClients.Any(t => t.IP == ip))
                {
                    var i = _listenerClients.FindIndex(t => t.IP == ip);
                    if (i != -1)
                    {
                        if (_listenerClients[i].Active)
                        {
                            _listenerClients[i].SendData(request, data);
                        }
                    }

                }
            }
            catch(Exception erro)
            {
                Lanrorel.Utils.Logger.Error(erro, Logger.ErrorLevel.ErrorNoExit);
            }
        }

        /// <summary>
        /// Hands out up to MaxPerSend of the oldest queued messages and removes them from the
        /// queue. For example, with 23 queued it returns 10, leaves 13 and keeps DataAvaliable
        /// true.
        /// </summary>
        public List<DataStruct> GetData()
        {
            try
            {
                var data = new List<DataStruct>();
                var locked = false;
                try
                {
                    // The ref overload sets locked only if the lock was really taken, so the
                    // finally block never exits a monitor it does not hold.
                    Monitor.Enter(_receivedData, ref locked);
                    var iterations = _receivedData.Count > MaxPerSend ? MaxPerSend : _receivedData.Count;
                    // Updating this stamp marks a client as polling, which disables the 30-second
                    // trimming in ListenerOnDataReceived.
                    _keepAliveData = DateTime.Now;
                    data = _receivedData.Take(iterations).ToList();
                    _receivedData.RemoveRange(0, iterations);
                    _dataAvaliable = _receivedData.Count > 0;
                }
                finally
                {
                    if (locked)
                    {
                        Monitor.Exit(_receivedData);
                    }
                }
                return data;
            }
            catch (Exception)
            {
                return new List<DataStruct>();
            }
        }

        /// <summary>
        /// Empties the queue under the same lock as the handler. It does not reset _dataAvaliable,
        /// so DataAvaliable can stay true until the next GetData recomputes it.
        /// </summary>
        public void ClearData()
        {
            try
            {
                var locked = false;
                try
                {
                    Monitor.Enter(_receivedData, ref locked);
                    _receivedData.Clear();
                }
                finally
                {
               
                    if (locked)
                    {
                        Monitor.Exit(_receivedData);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops and disposes the first client with this IP, then also removes that IP's auto-test
        /// entry. A later SaveAutoTesteConfig therefore no longer includes the device.
        /// </summary>
        public void RemoveDevice(string ip)
        {
            if (_listenerClients.Any(t => t.IP == ip))
            {
                var listener = (from tcl in _listenerClients where tcl.IP == ip select tcl).ToList()[0];
                listener.Cancel();
                // Waits 100 ms between Cancel and Dispose so the client's work can wind down
                // before its resources are released.
                Thread.Sleep(100);
                listener.Dispose();
                _listenerClients.Remove(listener);

                if (_autoTesteConfig.Devices.Any(t => t.IP == listener.IP))
                {
                    var i = _autoTesteConfig.Devices.FindIndex(t => t.IP == listener.IP);
                    _autoTesteConfig.Devices.RemoveAt(i);
                }
                
                GC.Collect();
            }
        }

        /// <summary>
        /// Does the same teardown as RemoveDevice for every client. The list is cleared only after
        /// the loop because removing items inside a foreach would invalidate the enumerator.
        /// </summary>
        public void RemoveAllDevices()
        {
            foreach (var listenerClient in _listenerClients)
            {
                var clone = listenerClient;
                clone.Cancel();
                Thread.Sleep(100);
                clone.Dispose();

                if (_autoTesteConfig.Devices.Any(t => t.IP == clone.IP))
                {
                    var i = _autoTesteConfig.Devices.FindIndex(t => t.IP == clone.IP);
                    _autoTesteConfig.Devices.RemoveAt(i);
                }
            }

            _listenerClients.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Entry point that loads the saved state; errors are logged rather than thrown back to the
        /// caller.
        /// </summary>
        public void StartUp()
        {
            try
            {
                InitService();
            }
            catch (Exception erro)
            {
                Lanrorel.Utils.Logger.Error(erro);
            }
        }

        /// <summary>
        /// An unknown IP gives FindIndex -1, so the indexer throws and the method returns false.
        /// The ID lives only on the live client and is not written by SaveConfig.
        /// </summary>
        public bool SetDeviceID(string ip, string ID)
        {
            try
            {
                var i = _listenerClients.FindIndex(t => t.IP == ip);
                _listenerClients[i].ID = ID;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null both for an unknown IP and on error. The ticket and provider handlers treat
        /// null as "no license check possible".
        /// </summary>
        public string GetDeviceID(string ip)
        {
            try
            {
                if (_listenerClients.All(t => t.IP != ip))
                    return null;

                var i = _listenerClients.FindIndex(t => t.IP == ip);
                return _listenerClients[i].ID;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reverse lookup of the first client whose ID matches; returns null when none does.
        /// </summary>
        public string GetDeviceIP(string id)
        {
            try
            {
                var i = _listenerClients.FindIndex(t => t.ID == id);
                if (i != -1)
                {
                    return _listenerClients[i].IP;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Métodos de Portabilidade

        /// <summary>
        /// Replacing the instance through this setter does not move the OnFindProvider subscription
        /// made in InitService to the new object.
        /// </summary>
        public ServicePortabilidade Portabilidade 
        {
            get
            {
                return _portabilidade;
            }
            set
            {
                _portabilidade = value;
            }
        }

        public void SetPortabilidadeAreaCode(string str)
        {
            if (_portabilidade != null)
            {
                _portabilidade.AreaCode = str;
            }
        }

        public void SetPortabilidadeReplaceList(List<ServicePortabilidade.Replace> replaces)
        {
            if (_portabilidade != null)
            {
                _portabilidade.Replaces = replaces;
            }
        }

        public string GetPortabilidadeAreaCode()
        {
            if (_portabilidade != null)
            {
                return _portabilidade.AreaCode;
            }
            return null;
        }

        public List<ServicePortabilidade.Replace> GetPortabilidadeReplaceList()
        {
            if (_portabilidade != null)
            {
                return _portabilidade.Replaces;
            }
            return null;
        }

        public string GetPortabilidadeUserName()
        {
            if (_portabilidade != null)
            {
                return _portabilidade.User;
            }
            return null;
        }

        public string GetPortabilidadeUserPass()
        {
            if (_portabilidade != null)
            {
                return _portabilidade.Password;
            }
            return null;
        }

        public void SetPortabilidadeUserName(string str)
        {
            if (_portabilidade != null)
            {
                _portabilidade.User = str;
            }
        }

        public void SetPortabilidadeUserPass(string str)
        {
            if (_portabilidade != null)
            {
                _portabilidade.Password = str;
            }
        }

        /// <summary>
        /// Returns whatever text ServicePortabilidade produces, or the exception message on
        /// failure, so callers receive a string either way.
        /// </summary>
        public string AddItemToExclusionList(ServicePortabilidade.NumberEntry number)
        {
            try
            {
                return (_portabilidade.AddEntryToExclusion(number));
            }
            catch(Exception erro)
            {
                return erro.Message;
            }
        }

        public string DelItemToExclusionList(ServicePortabilidade.NumberEntry number)
        {
            try
            {
                return (_portabilidade.RemoveEntryToExclusion(number));
            }
            catch (Exception erro)
            {
                return erro.Message;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the exclusion list cannot be read.
        /// </summary>
        public List<ServicePortabilidade.NumberEntry> GetAllItemToExclusionList()
        {
            try
            {
                return (_portabilidade.GetAllEntryToExclusion());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string DelAllToExclusionList()
        {
            try
            {
                return (_portabilidade.RemoveAllEntryToExclusion());
            }
            catch (Exception erro)
            {
                return erro.Message;
            }
        }
        
        public ServerPortabilidade.ChosenServer GetServerPortabilidade()
        {
            return (_portabilidade.GetServer());
        }

        public void SetServerPortabilidade(ServerPortabilidade.ChosenServer choose)
        {
            _portabilidade.SetServer(choose);
        }

        public string GetCustonURLName()
        {
            return (_portabilidade.GetCustomURLName());
        }

        public string GetCustonURL()
        {
            return (_portabilidade.GetCustomURL());
        }

        public void SetCustomURL(string name, string url)
        {
            _portabilidade.SetCustomURL(name, url);
        }

        public string GetLocalServiceURL()
        {
            return _portabilidade.GetLocalServiceURL();
        }

        public void SetLocalServiceURL(string url)
        {
            _portabilidade.SetLocalServiceURL(url);
        }

        public void SetProxyConfig(ProxyConfig proxyConfig)
        {
            if (_portabilidade != null)
            {
                _portabilidade.SetProxyConfig(proxyConfig);
            }
        }

        public ProxyConfig GetProxyConfig()
        {
            if (_portabilidade != null)
            {
                return _portabilidade.GetProxyConfig();
            }
            return null;
        }

        public bool GetAllowFixePortabilidade()
        {
            return _portabilidade.GetAllowFixe();
        }

        public void SetAllowFixePortabilidade(bool allow)
        {
            _portabilidade.SetAllowFixe(allow);
        }

        public byte GetOPFixoPortabilidade()
        {
            return _portabilidade.GetFixoOP();
        }

        public void SetOPFixoPortabilidade(byte allow)
        {
            _portabilidade.SetFixoOP(allow);
        }

        #endregion

        /// <summary>
        /// Passes the flag straight to Logger, which keeps its own persisted setting apart from
        /// SaveConfig.
        /// </summary>
        public void SetEnableCallLog(bool enable)
        {
            Logger.SaveLogConfig(enable);
        }
        
        public bool GetEnableCallLog()
        {
            return Logger.CanLog();
        }

        /// <summary>
        /// The result reports whether LicenseControl accepted the ID and hash pair. The licenses
        /// are persisted only when SaveConfig stores the whole LicenseControl object.
        /// </summary>
        public bool ApplyLicense(string ID, string hash)
        {
            return _controlLicense.AddLicense(ID, hash);
        }

        public void DeleteLicense(string id, bool server, bool ticket)
        {
            _controlLicense.DelLicense(id, server, ticket);
        }

        /// <summary>
        /// Maps each installed license to its file properties; returns null if any license lacks
        /// them or the list cannot be read.
        /// </summary>
        public List<LicenseTerms> GetAllIntalledLicenses()
        {
            try
            {
                var lic = _controlLicense.GetAllLicenses();
                return lic.Select(t => t.LicenseFile.Properties).ToList();
            }
            catch (Exception erro)
            {
                Lanrorel.Utils.Logger.Error(erro);
                return null;
            }
        }

        /// <summary>
        /// True when any license for this device ID has CallLog, the same test
        /// ListenerOnTicketMessage applies before writing tickets.
        /// </summary>
        public bool GetLicenseEnableCallLog(string ID)
        {
            return _controlLicense.Licenses.Any(t => t.DeviceID == ID && t.CallLog);
        }

        /// <summary>
        /// True when any license for this device ID has AlternativeServer, the same test
        /// IdentifyProvider uses to allow lookups on a non-default server.
        /// </summary>
        public bool GetLicenseEnableOthers(string ID)
        {
            return _controlLicense.Licenses.Any(t => t.DeviceID == ID && t.AlternativeServer);
        }

        /// <summary>
        /// Folder of the running assembly, used as the base for the log files, the config XML and
        /// autoTesteConfig.xml.
        /// </summary>
        public string GetCurrentFolder()
        {

            var currentFolder = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return currentFolder.DirectoryName;

        }

        /// <summary>
        /// Reads channels only from an active client; an inactive or unknown device gives null.
        /// </summary>
        public List<Channel> GetMonitorChannel(string ip)
        {
            try
            {
                if (_listenerClients.Any(t => t.IP == ip && t.Active))
                {
                    var monitor = _listenerClients.Where(t => t.IP == ip && t.Active).ToList()[0].MonitorChannel;
                    
                    return monitor.GetAllChannels();
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Applies only the entries whose ID matches an existing channel. New IDs in the list are
        /// ignored, and a duplicate ID in the list updates that channel once per occurrence.
        /// </summary>
        public void SetMonitorChannelConfig(string ip, List<Channel> list)
        {
            if (_listenerClients.Any(t => t.IP == ip))
            {
                var listenerClient = _listenerClients.Where(t => t.IP == ip).ToList()[0];
                foreach (var chOld in listenerClient.MonitorChannel.GetAllChannels())
                {
                    foreach (var chNew in list)
                    {
                        if (chOld.ID == chNew.ID)
                        {
                            listenerClient.MonitorChannel.UpdateConfig(chNew);
                        }
                    } 
                }
            }
        }

        /// <summary>
        /// Returns the live client's monitoring window; null when the IP is unknown or the client
        /// has no TimeCTRL.
        /// </summary>
        public Tuple<System.DateTime, System.DateTime> GetMonitorStartStop(string ip)
        {
            try
            {
                if (_listenerClients.Any(t => t.IP == ip))
                {
                    TimeCTRL timectrl = _listenerClients.Where(t => t.IP == ip).ToList()[0].MonitorChannel.timeCtrl;
                    return new Tuple<DateTime, DateTime>(timectrl.Start, timectrl.End);
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Records the window in the auto-test configuration, creating an entry if needed, and also
        /// pushes it to the live client when one exists. A device not yet connected still keeps its
        /// setting for saving.
        /// </summary>
        public void SetMonitorStartStop(string ip, System.DateTime start, System.DateTime end)
        {
            try
            {
                if (String.IsNullOrEmpty(ip))
                    return;

                if (_autoTesteConfig.Devices.Any(t => t.IP == ip))
                {
                    var i = _autoTesteConfig.Devices.FindIndex(y => y.IP == ip);
                    // The entry is read, changed and written back by index, which keeps the change
                    // whether ATDeviceConfig is a struct or a class.
                    var config = _autoTesteConfig.Devices[i];
                    config.StartTime = start;
                    config.EndTime = end;
                    _autoTesteConfig.Devices[i] = config;
                }
                else
                {
                    _autoTesteConfig.Devices.Add(new ATDeviceConfig(){IP = ip, StartTime = start, EndTime = end});
                }
                
                if (_listenerClients.Any(t => t.IP == ip))
                {
                    _listenerClients.Where(t => t.IP == ip).ToList()[0].MonitorChannel.timeCtrl = new TimeCTRL(start, end);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same record-then-apply pattern as SetMonitorStartStop, for the auto-test flag.
        /// </summary>
        public void SetEnableAutoTeste(string ip, bool val)
        {
            try
            {
                if (String.IsNullOrEmpty(ip))
                    return;

                if (_autoTesteConfig.Devices.Any(t => t.IP == ip))
                {
                    var i = _autoTesteConfig.Devices.FindIndex(y => y.IP == ip);
                    var config = _autoTesteConfig.Devices[i];
                    config.Enable = val;
                    _autoTesteConfig.Devices[i] = config;
                }
                else
                {
                    _autoTesteConfig.Devices.Add(new ATDeviceConfig(){IP = ip, Enable = val});
                }

                if (_listenerClients.Any(t => t.IP == ip))
                {
                    _listenerClients.Where(t => t.IP == ip).ToList()[0].MonitorChannel.EnableAutoTeste = val;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reads the flag from the live client, not from the stored configuration, so it is false
        /// for a device that is not connected.
        /// </summary>
        public bool GetEnableAutoTeste(string ip)
        {
            try
            {
                if (_listenerClients.Any(t => t.IP == ip))
                {
                    return _listenerClients.Where(t => t.IP == ip).ToList()[0].MonitorChannel.EnableAutoTeste;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Changes the live client only. The value persists through SaveConfig as EnableTicketing,
        /// and InitService reapplies it after reconnecting.
        /// </summary>
        public void SetEnableBilhetagem(string ip, bool enable)
        {
            if (_listenerClients.Any(t => t.IP == ip))
            {
                var i = _listenerClients.FindIndex(t => t.IP == ip);
                _listenerClients[i].EnableTicketRecord = enable;
            }
        }

        public bool GetEnableBilhetagem(string ip)
        {
            if (_listenerClients.Any(t => t.IP == ip))
            {
                var i = _listenerClients.FindIndex(t => t.IP == ip);
                return _listenerClients[i].EnableTicketRecord;
            }

            return false;
        }

        #endregion

        #region Métodos de tratamento do ListenerClient

        /// <summary>
        /// Queues one message from a device under the queue lock and flags data as available.
        /// </summary>
        private void ListenerOnDataReceived(string ip, MCRequestCommands id, List<byte> list)
        {
            try
            {
                var locked = false;
                try
                {
                    Monitor.Enter(_receivedData, ref locked);
                    // Trimming happens only when no client has polled for 30 s and the queue is
                    // full. With 31 entries, 1 is dropped before the add, so an unpolled queue
                    // stays at 31. With exactly 30, the delete count is 0 and nothing is dropped.
                    if (DateTime.Now > _keepAliveData.AddSeconds(30.0) && _receivedData.Count >= MaxStoredRegistres)
                    {
                        var delete = _receivedData.Count - MaxStoredRegistres;
                        _receivedData.RemoveRange(0, delete);
                    }

                    _receivedData.Add(new DataStruct { Data = list, Identifier = id, Ip = ip });
                    _dataAvaliable = true;
                }
                finally
                {

                    if (locked)
                    {
                        Monitor.Exit(_receivedData);
                    }
                }
            }
            catch (Exception erro)
            {
                Lanrorel.Utils.Logger.Error(erro);
            }
        }

        /// <summary>
        /// Rebuilds the client for an IP with a 30-second reconnect interval. Port and name are
        /// read first because RemoveDevice disposes the old client and also deletes its auto-test
        /// entry.
        /// </summary>
        private void TryReconnect(string ip)
        {
            try
            {
                if (_listenerClients.Any(t => t.IP == ip))
                {
                    var listner = (from t in _listenerClients where t.IP == ip select t).ToList()[0];
                    var port = listner.Port;
                    var name = listner.Name;
                    RemoveDevice(ip);
                    Connect(ip, port, 30, name);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only logs the status of a known device. TimeOut and Desconnected are deliberately left
        /// without a message, and reconnection is left to the client itself.
        /// </summary>
        private void OnConnectionStatusChange(string ip, ListenerClient.ConnectionStatus status)
        {
            if (_listenerClients.Any(t => t.IP == ip))
            {
                switch (status)
                {
                    case ListenerClient.ConnectionStatus.TimeOut:
                        break;
                    case ListenerClient.ConnectionStatus.Desconnected:
                        break;
                    case ListenerClient.ConnectionStatus.Connected:
                        Lanrorel.Utils.Logger.Message(ip, "Conexão estabelecida.");
                        break;
                    case ListenerClient.ConnectionStatus.LostConnection:
                        Lanrorel.Utils.Logger.Message(ip, "Conexão perdida. Tentando reconectar.");
                        break;
                    case ListenerClient.ConnectionStatus.CantConnect:
                        Lanrorel.Utils.Logger.Message(ip, "Impossível estabelecer conexão com o dispositivo.");
                        break;
                }
            }
        }

        /// <summary>
        /// Decides how a device's number lookup is answered. On the Normal and Combined servers
        /// every request starts an asynchronous lookup. On other servers only devices licensed for
        /// AlternativeServer get one; others are answered at once with operator byte 255. A device
        /// without an ID gets no answer.
        /// </summary>
        private void IdentifyProvider(string ip, string num, byte ch)
        {
            try
            {
                if (_portabilidade != null)
                {
                    var server = _portabilidade.GetServer();
                    if (server != ServerPortabilidade.ChosenServer.Normal && server != ServerPortabilidade.ChosenServer.Combined)
                    {

                        var id = GetDeviceID(ip);
                        if (id != null)
                        {
                            if (_controlLicense.Licenses.Any(t => t.DeviceID == id && t.AlternativeServer))
                            {
                                // StartNew keeps the lookup off the thread that raised the event;
                                // the result comes back through OnFindProvider to
                                // PortabilidadeOnFindProvider.
                                Task.Factory.StartNew(() => _portabilidade.ASyncIdentifyTask(ip, num, ch));
                            }
                            else PortabilidadeOnFindProvider(ip, num, 255, ch);
                        }
                    }
                    else
                    {
                        Task.Factory.StartNew(() => _portabilidade.ASyncIdentifyTask(ip, num, ch));
                    }
                }
            }
            catch { }
        }
        #endregion

        #region Salvar e Carregar Configurações do Device em XML

        /// <summary>
        /// Serializes devices, portability settings, the license object and the admin password to
        /// XML in the assembly folder. Device IDs and channel or auto-test settings are not part of
        /// this file.
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                var config = new Configuration();
                var devs = new List<Device>();
                foreach (var listenerClient in _listenerClients)
                {
                    var device = new Device
                                     {
                                         IP = listenerClient.IP,
                                         Port = listenerClient.Port,
                                         Name = listenerClient.Name,
                                         EnableTicketing = listenerClient.EnableTicketRecord
                                     };
                    devs.Add(device);
                }

                config.DeviceList = devs;
                config.User = _portabilidade.User;
                config.Password = _portabilidade.Password;
                config.AreaCode = _portabilidade.AreaCode;
                config.AlowFixe = _portabilidade.GetAllowFixe();
                config.OPFixo = _portabilidade.GetFixoOP();
                config.Server = _portabilidade.GetServer();
                config.CustomServerName = _portabilidade.GetCustomURLName();
                config.CustomServerURL = _portabilidade.GetCustomURL();
                config.Proxy = _portabilidade.GetProxyConfig();
                config.LicenseControl = _controlLicense;
                config.EntryNumber = _portabilidade.GetAllEntryToExclusion();
                config.Replaces = _portabilidade.Replaces;
                config.UrlLocalService = _portabilidade.GetLocalServiceURL();
                config.UserLoginPassword = AdminPassword;

                var currentFolder = new FileInfo(Assembly.GetExecutingAssembly().Location);

                XML.Write(config, currentFolder.DirectoryName);
            }
            catch (Exception erro)
            {
                Lanrorel.Utils.Logger.Error(erro);
            }
        }

        /// <summary>
        /// Restores state saved by SaveConfig and reconnects devices, then loads the auto-test
        /// file. With no saved configuration only the auto-test step runs.
        /// </summary>
        private void InitService()
        {
            try
            {
                // The guard prevents a second subscription when StartUp is called more than once,
                // which would otherwise send each provider answer twice.
                if (!_portabilidade.IsEventAssigned())
                {
                    _portabilidade.OnFindProvider += PortabilidadeOnFindProvider;
                }

                var currentFolder = new FileInfo(Assembly.GetExecutingAssembly().Location);
                Configuration config;
                if ((config =XML.Read(currentFolder.DirectoryName)) != null)
                {
                    // Licenses are replaced before any device connects, so the ticket and provider
                    // handlers fired by the new connections check the saved licenses.
                    _controlLicense = config.LicenseControl;
                    foreach (var device in config.DeviceList)
                    {
                        // Each device gets the default 5-second reconnect interval; the 100 ms
                        // pause spaces out the connection attempts.
                        Connect(device.IP, device.Port, 5, device.Name);
                        Thread.Sleep(100);
                        if (_listenerClients.Any(t => t.IP == device.IP))
                        {
                            var i = _listenerClients.FindIndex(t => t.IP == device.IP);
                            // Applied after Connect because Connect creates a fresh client that
                            // does not carry the saved ticketing flag.
                            _listenerClients[i].EnableTicketRecord = device.EnableTicketing;
                        }
                    }

                    _portabilidade.User = config.User;
                    _portabilidade.Password = config.Password;
                    _portabilidade.AreaCode = config.AreaCode;
                    _portabilidade.SetServer(config.Server);
                    _portabilidade.SetCustomURL(config.CustomServerName, config.CustomServerURL);
                    _portabilidade.SetAllowFixe(config.AlowFixe);
                    _portabilidade.SetFixoOP(config.OPFixo);
                    _portabilidade.SetProxyConfig(config.Proxy == null ? new ProxyConfig() : config.Proxy);
                    // Clearing before re-adding makes the exclusion list match the file exactly
                    // instead of merging with entries already in memory.
                    _portabilidade.RemoveAllEntryToExclusion();

                    foreach (var t in config.EntryNumber)
                    {
                        _portabilidade.AddEntryToExclusion(t);
                    }

                    // The existing Replaces list is cleared and refilled in place rather than
                    // swapped for the loaded one.
                    _portabilidade.Replaces.Clear();
                    foreach (var t in config.Replaces)
                    {
                        _portabilidade.Replaces.Add(t);
                    }

                    _portabilidade.SetLocalServiceURL(config.UrlLocalService);
                    AdminPassword = config.UserLoginPassword;
                }
                LoadAutoTesteConfig();
            }
            catch (Exception erro)
            {
                Lanrorel.Utils.Logger.Error(erro);
            }
        }

        /// <summary>
        /// Replays each saved entry through the two setters, which rebuild _autoTesteConfig and
        /// push the values to any connected client. It must run after devices connect for the live
        /// clients to receive them.
        /// </summary>
        public void LoadAutoTesteConfig()
        {
            var config = XML<AutoTesteConfig>.Read(GetCurrentFolder() + "\\autoTesteConfig.xml");
            if (config != null)
                foreach (var device in config.Devices)
                {
                    SetMonitorStartStop(device.IP, device.StartTime, device.EndTime);
                    SetEnableAutoTeste(device.IP, device.Enable);
                }
        }

        /// <summary>
        /// Writes the in-memory auto-test entries, including those for devices not currently
        /// connected.
        /// </summary>
        public void SaveAutoTesteConfig()
        {
            XML<AutoTesteConfig>.Write(GetCurrentFolder() + "\\autoTesteConfig.xml", _autoTesteConfig);
        }

        #endregion

    }
}
