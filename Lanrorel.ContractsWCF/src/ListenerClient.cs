/*
 * Wraps one audio-provider connection to a device at a given IP and port, and turns the provider's
 * callbacks into events with the client IP added. Start builds the provider, hooks its connection,
 * data and message callbacks, and registers this object for its configuration requests. It then
 * runs Connect on a long-running task tied to a cancellation source. Each response passes through
 * MonitorInform and then goes out as DataReceived. MonitorInform updates the channel monitor,
 * sends any follow-up request the monitor returns, and polls for device type and ID until both are
 * known. SendData never writes to the connection itself; it only raises OnRequestConfig for its
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using Lanrorel.ChannelControl;
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Driver.Interfaces;
using Lanrorel.Utils;

namespace Lanrorel.ContractsWCF
{
    #region CLASS ListenerClient
    public class ListenerClient : IProviderConfig, IDisposable
    {
        /// <summary>
        /// Each provider connection handler below maps its callback to one of these values and
        /// raises ConnectionStatusChange with the client IP.
        /// </summary>
        public enum ConnectionStatus
        {
            Connected,
            CantConnect,
            TimeOut,
            Desconnected,
            LostConnection
        }

        public bool HasStartedAutoTest = false;

        /// <summary>
        /// Carries the client IP, the command the response answers and its raw bytes, which may be
        /// null.
        /// </summary>
        public delegate void ReceivedDataDelegate(string ip, MCRequestCommands id, List<byte> list);

        #region VARIAVEIS
        /// <summary>
        /// Backing field only; the property setter also copies the value onto
        /// DevInfo.EnableTicketing, keeping both in step.
        /// </summary>
        private bool _enableTicket = false;

        /// <summary>
        /// Enable ticket record
        /// </summary>
        public bool EnableTicketRecord { get => _enableTicket; set { DevInfo.EnableTicketing = value; _enableTicket = value; } }

        /// <summary>
        /// Thread de escuta 
        /// </summary>
        public Task ListenerThread;

        /// <summary>
        /// Nome (identificador) da máquina
        /// </summary>
        public string Name;

        /// <summary>
        /// Set together with DevInfo.ID from an ID response, as upper-case hex, and stays null
        /// until a reply with at least one byte other than 0xFF arrives.
        /// </summary>
        public string ID;

        /// <summary>
        /// Versão da MG
        /// </summary>
        public Device DevInfo = new Device();

        /// <summary>
        /// Last monitor information update 
        /// </summary>
        private DateTime _updateTime;

        /// <summary>
        /// Monitor atual do canal.
        /// </summary>
        private ChannelMonitor _channelMonitor;

        /// <summary>
        /// Monitor atual do canal.
        /// </summary>
        public ChannelMonitor MonitorChannel { get => _channelMonitor; set => _channelMonitor = value; }

        /// <summary>
        /// IP do client
        /// </summary>
        public string IP = "";

        /// <summary>
        /// Porta de escuta
        /// </summary>
        public int Port = 10000;

        /// <summary>
        /// Tempo para reconectar caso esteja desconectado
        /// </summary>
        public int TimeToReconnect = 5;

        /// <summary>
        /// Event para compartilhar informações 
        /// </summary>
        public event ReceivedDataDelegate DataReceived;

        public delegate void ConnectionModuleDelegate(string ip, ConnectionStatus cn);
        public event ConnectionModuleDelegate ConnectionStatusChange;

        /// <summary>
        /// Relays the provider's RequestProvider callback, putting this client's IP in front of the
        /// string and channel.
        /// </summary>
        public delegate void RequestProviderDelegate(string ip, string str, byte channel);
        public event RequestProviderDelegate RequestProvider;

        /// <summary>
        /// Raised with one CSV line for each finished call, and only while ticket recording is on.
        /// </summary>
        public delegate void TicketMessageDelegate(string ip, string str);
        public event TicketMessageDelegate TicketMessage;

        /// <summary>
        /// Replaced on every StartConnection, so Cancel and Dispose reach only the token of the
        /// latest connection task.
        /// </summary>
        CancellationTokenSource _ct = new CancellationTokenSource();

        /// <summary>
        /// Null until Start runs, and Active reads through it, so Active needs Start to have run
        /// first.
        /// </summary>
        private IAudioProvider _provider = null;

        public bool Active => _provider.Active;

        /// <summary>
        /// Raised by SendData with each outgoing command and its payload.
        /// </summary>
        public event AudioProviderConfigEventHandler OnRequestConfig;

        #endregion

        #region CONSTRUTOR
        /// <summary>
        /// Only stores settings, builds the channel monitor and wires its call-finished event; no
        /// connection is made until Start. Any exception here is logged as critical rather than
        /// thrown.
        /// </summary>
        public ListenerClient(string ip, int port, int timeReconnect = 5)
        {
            try
            {
                IP = ip;
                Port = port;
                TimeToReconnect = timeReconnect;
                _channelMonitor = new ChannelMonitor(IP);
                _channelMonitor.FinalizeCall += ChannelMonitorOnFinalizeCall;
                _ct = new CancellationTokenSource();

                DevInfo.IP = ip;
                DevInfo.Port = port;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.Critical);
            }
        }
        #endregion

        #region START STOP SEND
        /// <summary>
        /// Uses the IP, port and reconnect time stored by the constructor; setup errors are logged,
        /// not thrown.
        /// </summary>
        public void Start()
        {
            try
            {
                StartConnection(IP, Port, TimeToReconnect);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Turns each finished call into a CSV ticket line, which is dropped when recording is off
        /// or nobody listens.
        /// </summary>
        private void ChannelMonitorOnFinalizeCall(string ip, int channel, Call call)
        {
            if (EnableTicketRecord && TicketMessage != null)
                TicketMessage(ip, call.GetConstructedLineCSV());
        }

        /// <summary>
        /// Cancela a Conneção e a Thread principal
        /// </summary>
        public void Cancel()
        {
            try
            {
                // Signals the connection task's token, then blocks the caller for 500 ms before
                // returning.
                _ct.Cancel();
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// With reconnect true, the default and what Start passes, a fresh provider is built and
        /// wired on every call; an existing provider is reused only when reconnect is false.
        /// </summary>
        private void StartConnection(string ip = null, int port = 10000, int timeToReconnect = 10, bool reconnect = true)
        {
            try
            {
                if (_provider == null || reconnect)
                {
                    // All callbacks are hooked before the task that calls Connect starts, so
                    // handlers are already in place for the first status or data event.
                    _provider = new MG4C();
                    _provider.OnCantConnect += provider_OnCantConnect;
                    _provider.OnResponseRequest += provider_OnResponseRequest;
                    _provider.OnLostConnection += provider_OnLostConnection;
                    _provider.RequestProvider += ProviderOnRequestProvider;
                    _provider.OnMessage += provider_OnMessage;
                    _provider.OnTimeOut += ProviderOnTimeOut;
                    _provider.OnDisconnected += ProviderOnDisconnected;
                    _provider.OnConnected += ProviderOnConnected;
                    // Inscrevendo no pedido de configurações
                    _provider.RegisterMGRequestListener(this);
                }

                // A fresh source each time, because a token already cancelled by Cancel would keep
                // the new task from running.
                _ct = new CancellationTokenSource();
                ListenerThread = new Task(() =>
                {
                    // Connect runs on a task, so Start returns before any connection attempt has
                    // finished. It holds its thread until cancelled: a long-running task, not a pool thread.
                    _provider.Connect(ip, port, _ct.Token, timeToReconnect);
                }, _ct.Token, TaskCreationOptions.LongRunning);

                ListenerThread.Start();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// A null list means a command with no payload, as in the GET_TYPE and ID polls; exceptions
        /// from handlers are logged.
        /// </summary>
        public void SendData(MCRequestCommands id, List<byte> list = null)
        {
            try
            {
                OnRequestConfig?.Invoke(id, list);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Cancels the connection token and waits 100 ms before dropping the task reference; the
        /// task itself is not awaited.
        /// </summary>
        public void Dispose()
        {
            _ct.Cancel();
            Thread.Sleep(100);
            ListenerThread = null;
        }

        #region MONITOR CONNECTION
        private void MonitorInform(MCRequestCommands request, List<byte> data)
        {
            try
            {
                // Call tracking sees a status change before InformData stores it as the channel's status.
                if (EnableTicketRecord)
                    _channelMonitor.ParseDataFromEquip(request, data);

                // After the monitor records the response it may hand back one follow-up request,
                // which is sent straight away.
                _channelMonitor.InformData(request, data);
                var channelRequest = _channelMonitor.GetDataToSend();

                if (channelRequest.HasValue)
                    SendData(channelRequest.Value.Request, channelRequest.Value.List);

                // Se não foi coletado os dados da MG
                if (DevInfo.Info.TypeDevice == DeviceType.None || string.IsNullOrEmpty(DevInfo.ID))
                {
                    // The first time info is missing, the timer is set to now, so polling can
                    // start on this or the next response. After each poll it waits 30 seconds: a
                    // poll at time t moves the timer to t plus 30 s, and responses before then
                    // send nothing.
                    if (_updateTime == default(DateTime))
                        _updateTime = DateTime.Now;

                    if (_updateTime < DateTime.Now)
                    {
                        if (DevInfo.Info.TypeDevice == DeviceType.None)
                            SendData(MCRequestCommands.GET_TYPE);

                        if (string.IsNullOrEmpty(DevInfo.ID))
                            SendData(MCRequestCommands.ID);

                        _updateTime = DateTime.Now.AddSeconds(30);
                    }
                }

                // Capturing data if it is a monitor criteria
                if (request == MCRequestCommands.GET_TYPE && data != null)
                {
                    // The type reply is read as UTF-8 text before being handed to the device info.
                    string str = Encoding.UTF8.GetString(data.ToArray());
                    DevInfo.Info.SetTypeDevice(str);
                }

                if (request == MCRequestCommands.ID && data != null)
                {
                    // A reply that is empty or all 0xFF is ignored, so the ID stays unset and
                    // polling for it goes on.
                    if (data.Any(t => t != 0xFF))
                    {
                        // Each byte becomes hex without zero padding, so bytes 0x0A and 0x1B give
                        // "A1B", not "0A1B".
                        ID = DevInfo.ID = data.Aggregate("", (current, ds) => current + Convert.ToString(ds, 16)).ToUpperInvariant();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.Feature);
            }
        }

        #endregion


        #region METODOS DE INTERFACE

        private void provider_OnCantConnect(IAudioProvider provider, object parameter = null)
        {
            if (ConnectionStatusChange != null)
                ConnectionStatusChange(this.IP, ConnectionStatus.CantConnect);
        }

        /// <summary>
        /// The monitor update runs before DataReceived, so subscribers see type and ID already
        /// refreshed by this response.
        /// </summary>
        private void provider_OnResponseRequest(MCRequestCommands request, List<byte> data = null)
        {
            try
            {
                MonitorInform(request, data);
                DataReceived?.Invoke(this.IP, request, data);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private void provider_OnLostConnection(IAudioProvider provider, object parameter = null)
        {
            if (ConnectionStatusChange != null)
                ConnectionStatusChange(this.IP, ConnectionStatus.LostConnection);
        }

        /// <summary>
        /// Provider text messages are only logged under this client's IP.
        /// </summary>
        private void provider_OnMessage(string message)
        {
            Logger.Message(IP, message);
        }

        private void ProviderOnConnected(IAudioProvider provider, object parameter)
        {
            if (ConnectionStatusChange != null)
                ConnectionStatusChange(this.IP, ConnectionStatus.Connected);
        }

        private void ProviderOnDisconnected(IAudioProvider provider, object parameter)
        {
            if (ConnectionStatusChange != null)
                ConnectionStatusChange(this.IP, ConnectionStatus.Desconnected);
        }

        private void ProviderOnTimeOut(IAudioProvider provider, object parameter)
        {
            if (ConnectionStatusChange != null)
                ConnectionStatusChange(this.IP, ConnectionStatus.TimeOut);
        }

        private void ProviderOnRequestProvider(string str, byte channel)
        {
            if (RequestProvider != null)
                RequestProvider(this.IP, str, channel);
        }
        #endregion
    }
    #endregion
}
