using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ConnectionTester;
using Lanrorel.Driver.Constants;
using Lanrorel.Driver.Interfaces;
using Lanrorel.Driver.Packages;
using Lanrorel.Utils;
using Enumeradores = Lanrorel.Driver.Enumeradores;

namespace Lanrorel.Driver
{
    /// <summary>
    /// Driver for one gateway over TCP. Frames nest in three layers: a TCP frame (start byte 0x0A)
    /// carries a DPA frame (start byte 0x0B), which carries a PCT, PCO or PFI frame (start byte
    /// 0x0C) or raw debug bytes. The *Tx methods parse frames coming from the device, and the *Rx
    /// methods build frames going to it.
    /// </summary>
    public class MG4C: IAudioProvider
    {
        /// <summary>
        /// Bit masks for bit positions 0 to 7, so _maskCtrlBit[n] == 1 &lt;&lt; n.
        /// </summary>
        private readonly byte[] _maskCtrlBit = { 0x1, 0x2, 0x4, 0x8, 0x10, 0x20, 0x40, 0x80 };
        /// <summary>
        /// Bit 0 of a channel's control status byte. The SetChannelEnable reply ORs it in, and the
        /// SetChannelDisable reply clears the same bit with the mask 0xFE.
        /// </summary>
        const byte _mask_Ctrl_Channel_Status_Enabled = 0x01;
        const byte _mask_Ctrl_Channel_Status_Recording = 0x10;
        /// <summary>
        /// Passed to the Ctrl constructor of _ctrl as its second argument.
        /// </summary>
        const int _value_Ctrl_Channel_Seconds = 1;
        
        /// <summary>
        /// Bytes received from the socket wait here until TcpPacketTx can cut whole frames from the
        /// front.
        /// </summary>
        private readonly TcpBuffer _tcpBufferTx = new TcpBuffer();
        /// <summary>
        /// Outgoing bytes queue here until SocketOnSendData drains them all at once.
        /// </summary>
        private readonly TcpBuffer _tcpBufferRx = new TcpBuffer();
        /// <summary>
        /// Incoming TCP payloads, which are DPA frames, collect here. A DPA frame that arrives
        /// split across two TCP frames stays here until its end arrives, because DpaPacketTx
        /// returns 0 while the frame is incomplete.
        /// </summary>
        private readonly TcpData _tcpDataTx = new TcpData();
        /// <summary>
        /// Holds the single DPA frame DpaPacketRx has just built, until TcpPacketRx wraps it.
        /// DpaPacketRx sets its length rather than adding to it, so each outgoing TCP frame carries
        /// exactly one DPA frame.
        /// </summary>
        private readonly TcpData _tcpDataRx = new TcpData();
        /// <summary>
        /// Incoming DPA payloads collect here. The PCT, PCO, PFI and debug parsers all cut frames
        /// from the front of this one buffer, whichever DPA application code delivered the bytes.
        /// </summary>
        private readonly DpaData _dpaDataTx = new DpaData();
        /// <summary>
        /// Outgoing PCT, PCO and PFI frames are appended here. The builder that appended last sets
        /// AppCode, and then DpaPacketRx wraps whatever the buffer holds as a single DPA payload.
        /// </summary>
        private readonly DpaData _dpaDataRx = new DpaData();
        /// <summary>
        /// Holds one entry, so DpaTxBuffer only accepts a table count of 0 or 1.
        /// </summary>
        private readonly DpaTxBufferData[] _dpaTxBufferData = new DpaTxBufferData[1];
        private PctData _pctDataTx = new PctData();
        /// <summary>
        /// Staging record for one outgoing PCT frame. MGRequest or PctPacketTx sets Function, data
        /// and dataLength and then calls PctPacketRx. Zero-length requests leave data as it was,
        /// and that has no effect, because the builder copies no bytes when dataLength is 0.
        /// </summary>
        private readonly PctData _pctDataRx = new PctData();
        private PctData _pcoDataTx = new PctData();
        /// <summary>
        /// Staging record for one outgoing PCO frame, filled the same way and consumed by
        /// PcoPacketRx.
        /// </summary>
        private readonly PctData _pcoDataRx = new PctData();
        private PctData _pfiDataTx = new PctData();
        /// <summary>
        /// Staging record for one outgoing PFI frame, filled the same way and consumed by
        /// PfiPacketRx.
        /// </summary>
        private readonly PctData _pfiDataRx = new PctData();
        /// <summary>
        /// Channel state that the PCT parser writes. StatusDTMF, StatusCTR and StatusIO are indexed
        /// by the channel byte of a frame, and every write in this class first checks that index
        /// against the Length of the array it writes.
        /// </summary>
        private readonly Ctrl _ctrl = new Ctrl(1, _value_Ctrl_Channel_Seconds);
        /// <summary>
        /// Holds the default token until Connect stores the caller's. A default token is never
        /// cancelled, so checks against it before Connect always pass. SocketOnReceiveData also
        /// checks this token to stop cutting frames.
        /// </summary>
        private CancellationToken _cancellationToken;
        /// <summary>
        /// Replaced with the text of each GetVersion reply that arrives.
        /// </summary>
        private string _firmwareVersion;
        private readonly List<byte>[] _dtmfBuffer = new List<byte>[1];
        private readonly DateTime[] _dtmfTimer = new DateTime[1];
        const int streamBuffer = 2048;
        /// <summary>
        /// Interval between automatic StatusGSM polls in the main loop.
        /// </summary>
        private const int MiliSecondsStatusInterval = 1500;
        /// <summary>
        /// Connect assigns a socket with no handlers here. Every call to StartConnection then
        /// replaces it with a new socket that has its handlers wired.
        /// </summary>
        private StructuredSocket _socket;
        string _patchLogger = "";
        /// <summary>
        /// The time after which the main loop may send its next automatic StatusGSM poll.
        /// </summary>
        private DateTime _requisitionStatus;

        /// <summary>
        /// Reports false before Connect or Load has created a socket, and after the socket drops.
        /// </summary>
        public bool Active => _socket != null && _socket.Connected;

        /// <summary>
        /// Set by both Load and Connect. StartConnection reads it when it builds the socket, and
        /// log and event texts include it.
        /// </summary>
        public string IP { get; private set; }

        public int Port { get; private set; }

        /// <summary>
        /// Mask, Gateway and Mac are set only by Load. Connect leaves them unchanged.
        /// </summary>
        public string Mask { get; private set; }

        public string Gateway { get; private set; }

        public string Mac { get; private set; }

        public short TimeTriesReconnect { get; private set; }

        public bool IICInTransaction { get; set; }

        #region Events

        /// <summary>
        /// Signature for RequestProvider: the digit string decoded from a ConsultNumber frame, and
        /// the channel byte that came with it.
        /// </summary>
        public delegate void RequestProviderDelegate(string str, byte channel);
        /// <summary>
        /// Raised by StartConnection when the socket reports connected within its wait of up to
        /// about 3 s.
        /// </summary>
        public event AudioProviderEventHandler OnConnected;
        /// <summary>
        /// Raised by Disconnect after the socket is stopped. BeginRecord calls Disconnect when its
        /// loop ends through cancellation without an exception.
        /// </summary>
        public event AudioProviderEventHandler OnDisconnected;
        /// <summary>
        /// Raised by TryReconnect when StartConnection throws, unless cancellation has been
        /// requested. The message carries the time and the IP.
        /// </summary>
        public event AudioProviderEventHandler OnReconnect;
        /// <summary>
        /// Raised by BeginRecord when its loop ends with an exception, after the socket is stopped.
        /// It is raised instead of OnDisconnected.
        /// </summary>
        public event AudioProviderEventHandler OnLostConnection;
        /// <summary>
        /// Raised by StartConnection when the socket still reports not connected after the wait.
        /// The message text carries the time and the IP.
        /// </summary>
        public event AudioProviderEventHandler OnCantConnect;
        /// <summary>
        /// Carries each parsed reply or event as a command and a payload list. Depending on the
        /// case, the list may be null, empty, the full payload, or padded with zeros or cut to a
        /// fixed size.
        /// </summary>
        public event AudioProviderConfigEventHandler OnResponseRequest;
        public event AudioProviderEventHandler OnTimeOut;
        /// <summary>
        /// Receives timestamped status texts from TryReconnect and BeginRecord about connection
        /// attempts and success.
        /// </summary>
        public event MessageEventHandler OnMessage;
        /// <summary>
        /// Receives the number and channel from each ConsultNumber event. With no subscriber, the
        /// number is only logged.
        /// </summary>
        public event MG4C.RequestProviderDelegate RequestProvider;

        #endregion

        #region Public Methods

        /// <summary>
        ///     Opens Connection to use the AudioProvider - MG4C - Follows defaults and from DB
        /// </summary>
        /// <param name="ip">Device IP</param>
        /// <param name="port">Device Port</param>
        /// <param name="mask">Device Mask</param>
        /// <param name="gateway">Device Gateway</param>
        public void Load(string ip, int port, string mask, string gateway, string mac)
        {
            // Only stores the settings. No socket is opened here.
            IP = ip;
            Port = port;
            Mask = mask;
            Gateway = gateway;
            Mac = mac;
        }

        /// <summary>
        ///     Opens Connection to use the AudioProvider - MG4C - overloading defaults and from DB
        /// </summary>
        /// <param name="ip">Device IP</param>
        /// <param name="port">Device Port</param>
        /// <param name="token">CancellationToken</param>
        /// <param name="timeToTryReconnect">Time (in seconds) to try to reconnect after lost connection</param>
        public void Connect(string ip, int port, CancellationToken token, int timeToTryReconnect = 5)
        {
            // Blocks the calling thread inside BeginRecord until the token is cancelled.
            _cancellationToken = token;
            // Mask, Gateway and Mac keep whatever Load stored before. Only the address and port
            // are replaced.
            IP = ip;
            Port = port;
            // This socket has no event handlers. If it is not connected, BeginRecord calls
            // TryReconnect, which replaces it with one that is wired up.
            _socket = new StructuredSocket(IP, Port);
            BeginRecord(timeToTryReconnect);
        }

        /// <summary>
        ///     Subscribes a Config Provider to dispatch MGRequests
        /// </summary>
        /// <param name="config"> Provider of the Communication Service </param>
        public void RegisterMGRequestListener(IProviderConfig config)
        {
            // A null config is ignored. Registering the same config twice subscribes twice, so
            // each request is sent twice.
            if (config != null) config.OnRequestConfig += providerConfig_OnSendConfig;
        }

        #endregion

        /// <summary>
        /// Entry point for both the config provider's event and the polling loop. data defaults to
        /// null, so a request that needs data does nothing when it is raised without any.
        /// </summary>
        private void providerConfig_OnSendConfig(Enumeradores.MCRequestCommands request,
            List<byte> data = null)
        {
            // The poll, the socket's thread and the callers' threads all send; the frame buffers are shared.
            lock (_tcpBufferRx) MGRequest(request, data);
        }

        /// <summary>
        /// Turns a request into a PCO, PFI or PCT frame and queues it for sending. Each data length
        /// is fixed per function, so the caller's list must hold at least that many bytes, or the
        /// copy in the builder throws. Only the first dataLength bytes are sent. Requests that
        /// carry data are dropped when data is null. Commands that name replies or events have no
        /// outgoing frame and do nothing.
        /// </summary>
        private void MGRequest(Enumeradores.MCRequestCommands request, List<byte> data = null)
        {
            // Each case sets Function, data and dataLength on one staging record and then calls
            // its builder. The order of the three assignments does not matter, because the builder
            // reads them only when it is called.
            switch (request)
            {
                case Enumeradores.MCRequestCommands.GetMac:
                    // A zero-length request sends only the function code in a 6-byte header. The
                    // frame still ends with a payload checksum byte, which is 0x00 for an empty
                    // payload.
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetMac;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetIpMaskGateway:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetIp;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetPort:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetPort;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetVersion:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetVersion;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetRead:
                    if (data != null)
                    {
                        _pfiDataRx.Function = PFIPacket._value_Pfi_Header_Function_GetRead;
                        // ToArray copies the list, so later changes to the caller's list do not
                        // alter the frame being built.
                        _pfiDataRx.data = data.ToArray();
                        // A 6-byte read request goes in. The reply arrives as PFI function 0x80
                        // and is padded to 134 bytes.
                        _pfiDataRx.dataLength = 6;
                        PfiPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetWrite:
                    if (data != null)
                    {
                        _pfiDataRx.Function = PFIPacket._value_Pfi_Header_Function_SetWrite;
                        _pfiDataRx.data = data.ToArray();
                        // 134 bytes means 0x86 in the low length byte and 0x00 in the high byte.
                        _pfiDataRx.dataLength = 134;
                        PfiPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetMac:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetMac;
                        _pcoDataRx.data = data.ToArray();
                        // Six bytes, the same size the GetMac reply is padded to in PcoPacketTx.
                        _pcoDataRx.dataLength = 6;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetIpMaskGateway:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetIp;
                        _pcoDataRx.data = data.ToArray();
                        // Twelve bytes, the same size the GetIpMaskGateway reply is padded to.
                        _pcoDataRx.dataLength = 12;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetPort:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetPort;
                        _pcoDataRx.data = data.ToArray();
                        // Two bytes, the same size as the GetPort reply.
                        _pcoDataRx.dataLength = 2;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.ExeReset:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_ExeReset;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.ExeErase:
                    // Sent as a PFI frame with an empty payload. PfiPacketTx reports the matching
                    // ExeErase reply with an empty list.
                    _pfiDataRx.Function = PFIPacket._value_Pfi_Header_Function_ExeErase;
                    _pfiDataRx.dataLength = 0;
                    PfiPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.BootMode:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Function_BootMode;
                        _pcoDataRx.data = data.ToArray();
                        _pcoDataRx.dataLength = 1;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.GetE1Diagnostico:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1Diagnostico;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetE1Config:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1Config;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetE1NrPbx:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1NrPbx;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetE1RamalBase:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1RamalBase;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetE1RamalPadrao:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1RamalPadrao;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetE1Version:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1Version;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetE1Error:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1Error;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetE1LevelTX:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetE1LevelTX;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.SetE1Config:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetE1Config;
                        _pcoDataRx.data = data.ToArray();
                        // Twenty-two bytes, the size the GetE1Config reply is padded to.
                        _pcoDataRx.dataLength = 22;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetE1NrPbx:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetE1NrPbx;
                        _pcoDataRx.data = data.ToArray();
                        // Five bytes, the size of the GetE1NrPbx reply.
                        _pcoDataRx.dataLength = 5;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetE1RamalBase:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetE1RamalBase;
                        _pcoDataRx.data = data.ToArray();
                        // Four bytes, the size of the GetE1RamalBase reply.
                        _pcoDataRx.dataLength = 4;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetE1LevelTX:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetE1LevelTX;
                        _pcoDataRx.data = data.ToArray();
                        // Five bytes, the size of the GetE1LevelTX reply.
                        _pcoDataRx.dataLength = 5;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetE1RamalPadrao:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetE1RamalPadrao;
                        _pcoDataRx.data = data.ToArray();
                        // Four bytes, the size of the GetE1RamalPadrao reply.
                        _pcoDataRx.dataLength = 4;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetChangeStatusAnswer:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Function_SetE1ChangeStatusOnAnswer;
                        _pcoDataRx.data = data.ToArray();
                        _pcoDataRx.dataLength = 1;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.GetChangeStatusAnswer:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Function_GetE1ChangeStatusOnAnswer;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.SetE1Diagnostico:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetE1Diagnostico;
                        _pcoDataRx.data = data.ToArray();
                        _pcoDataRx.dataLength = 1;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.UpdateFPGA:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_UpdateFPGA;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetDeviceID:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetDeviceID;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.IICRead:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_IIRead;
                        _pcoDataRx.data = data.ToArray();
                        // A 5-byte read request. PcoPacketTx reports a frame under the IIRead code
                        // with null, and reports a RetIIRead frame with its data padded to 66
                        // bytes.
                        _pcoDataRx.dataLength = 5;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.IICErase:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_IIErase;
                        _pcoDataRx.data = data.ToArray();
                        _pcoDataRx.dataLength = 4;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.IICWrite:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_IIWrite;
                        _pcoDataRx.data = data.ToArray();
                        // A 69-byte write. Its RetIIWrite reply is padded to 2 bytes, and a frame
                        // under the IIWrite code is reported with null.
                        _pcoDataRx.dataLength = 69;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.StatusGSM:
                    // The same request the main loop sends every MiliSecondsStatusInterval ms.
                    _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_ChannelControl;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.E1StatusMessage:
                    // The reply to this PCT request is padded to 30 bytes and reported as
                    // E1StatusMessage.
                    _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_E1ControlMessage;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.E1LinkStatus:
                    _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_E1LinkStatus;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetActiveSIM:
                    // The reply is padded to 30 bytes. The board type and E1 link replies are also
                    // 30, the FXS channel status reply is 50, and the provider list is 60.
                    _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_GetActiveSim;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetAllBoardTypes:
                    _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_GetAllBoardTypes;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetAllFXSChannelsStatus:
                    _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_GetFXSChannelStatus;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetAllProviders:
                    _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_GetAllProviders;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.SetPriorOut:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetPriorProviders;
                        // Twenty bytes, the same size the GetPriorOut reply is padded to.
                        _pcoDataRx.dataLength = 20;
                        _pcoDataRx.data = data.ToArray();
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.GetPriorOut:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetPriorProviders;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.OP_PRIOR_OPERADORE_READ:
                case Enumeradores.MCRequestCommands.OP_PRIOR_LEEWAY_READ:
                case Enumeradores.MCRequestCommands.OP_PRIOR_OVERFLOW_CONFIG_READ:
                    // PCO 0x96 / 0x97 / 0x98: operators (10), leeway per operator (10), overflow flags (1).
                    _pcoDataRx.Function = (byte)(0x96 + request - Enumeradores.MCRequestCommands.OP_PRIOR_OPERADORE_READ);
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.OP_PRIOR_OVERFLOW_CONFIG:
                    if (data != null)
                    {
                        // A literal function code with a one-byte payload. This matches the single
                        // byte that OP_PRIOR_OVERFLOW_CONFIG_READ reads back.
                        _pcoDataRx.Function = 0xD8;
                        _pcoDataRx.dataLength = 1;
                        _pcoDataRx.data = data.ToArray();
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.GetEnablePortabilidade:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetEnablePortabilidade;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GetDisableSmartSearch:
                    _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_GetDisableSmartSearch;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.SetEnablePortabilidade:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetEnablePortabilidade;
                        _pcoDataRx.dataLength = 1;
                        _pcoDataRx.data = data.ToArray();
                        
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetDisableSmartSearch:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Header_Function_SetDisableSmartSearch;
                        _pcoDataRx.dataLength = 1;
                        _pcoDataRx.data = data.ToArray();
                        
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.SetErrorMessageNumber:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_header_function_SetErrorMessageNumber;
                        // Eight bytes, the size the GetErrorMessageNumber reply is padded to. The
                        // acknowledgement of this set request is reported with an empty list.
                        _pcoDataRx.dataLength = 8;
                        _pcoDataRx.data = data.ToArray();
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.GetErrorMessageNumber:
                    _pcoDataRx.Function = PCOPacket._value_Pco_header_function_GetErrorMessageNumber;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.SetOPOut:
                    if (data != null)
                    {
                        _pctDataRx.Function = PCTPacket._value_Pct_Header_Function_SetChannelOut;
                        // Swaps the first two bytes of the caller's list, so a list shorter than
                        // two bytes throws here.
                        _pctDataRx.data = new[] {data[1], data[0]};
                        _pctDataRx.dataLength = 2;
                        PctPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.WriteFPGADebug:
                    if (data != null)
                    {
                        _pcoDataRx.Function = PCOPacket._value_Pco_Function_WRITEFPGAADRESS;
                        _pcoDataRx.data = data.ToArray();
                        // A 131-byte write request. PcoPacketTx pads the reply under this same
                        // code to 3 bytes.
                        _pcoDataRx.dataLength = 131;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.ReadFPGADebug:
                    {
                        if (data != null)
                        {
                            _pcoDataRx.Function = PCOPacket._value_Pco_Function_READFPGAADRESS;
                            _pcoDataRx.data = data.ToArray();
                            // A 3-byte read request. PcoPacketTx pads the reply under this code to
                            // 131 bytes.
                            _pcoDataRx.dataLength = 3;
                            PcoPacketRx();
                        }
                    }
                    break;
                case Enumeradores.MCRequestCommands.GetE1DigitosLocais:
                    // A literal code. PcoPacketTx matches the reply by the same literal and pads
                    // it to 2 bytes.
                    _pcoDataRx.Function = 0x87;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.SetE1DigitosLocais:
                    if (data != null)
                    {
                        // Each literal set code here is its get code plus 0x40: 0x87 + 0x40 =
                        // 0xC7. PcoPacketTx matches this as 0xC0 + 0x07 and acknowledges it with
                        // null.
                        _pcoDataRx.Function = 0xC7;
                        _pcoDataRx.data = data.ToArray();
                        _pcoDataRx.dataLength = 2;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.GET_Location2EnableRequest:
                    // The reply under the same literal is padded to 1 byte.
                    _pcoDataRx.Function = 0x8D;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.SET_Location2EnableRequest:
                    if (data != null)
                    {
                        // 0x8D + 0x40 = 0xCD. PcoPacketTx matches the acknowledgement as 0xC0 +
                        // 0x0D and reports it with null.
                        _pcoDataRx.Function = 0xCD;
                        _pcoDataRx.data = data.ToArray();
                        _pcoDataRx.dataLength = 1;
                        PcoPacketRx();
                    }
                    break;
                case Enumeradores.MCRequestCommands.GET_ListLogRequest:
                    // The reply keeps every payload byte, so its length depends on how many
                    // records the device sends.
                    _pcoDataRx.Function = 0xA0;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.GET_DevicesRegistersRequest:
                    // The reply is padded to 4 bytes.
                    _pcoDataRx.Function = 0xA1;
                    _pcoDataRx.dataLength = 0;
                    PcoPacketRx();
                    break;
                case Enumeradores.MCRequestCommands.StatusCross:
                    // Sent as a PCT frame rather than PCO. The reply under 0x93 is padded to 30
                    // bytes and reported as StatusCross.
                    _pctDataRx.Function = 0x93;
                    _pctDataRx.dataLength = 0;
                    PctPacketRx();
                    break;
                // These commands, all except SendNumber, are names under which the parsers report
                // incoming replies or events. None of them builds a frame.
                case Enumeradores.MCRequestCommands.RetIICRead:
                    break;
                case Enumeradores.MCRequestCommands.RetIICErase:
                    break;
                case Enumeradores.MCRequestCommands.RetIICWrite:
                    break;
                case Enumeradores.MCRequestCommands.DiagMessage:
                    break;
                case Enumeradores.MCRequestCommands.DebugMessage:
                    break;
                case Enumeradores.MCRequestCommands.ConsultNumber:
                    break;
                case Enumeradores.MCRequestCommands.SendNumber:
                    break;
                case Enumeradores.MCRequestCommands.ChannelStatus:
                    break;
                // Any command without a case is ignored, with no error and no log entry.
                default:
                    break;
            }
        }

        #region Connection

        /// <summary>
        /// Stops the socket, then notifies listeners. Exceptions are logged and not thrown to the
        /// caller.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Listeners are told only after Stop returns. If Stop throws, the exception is
                // logged and OnDisconnected is not raised.
                StopSocket();

                if (OnDisconnected != null) OnDisconnected(this, null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.Low, $"Disconnect.IP {IP}");
            }
        }

        private void StopSocket()
        {
            // Does nothing before any socket exists. The stopped socket stays in _socket, so
            // afterwards Active depends on what that socket reports for Connected.
            if (_socket != null)
            {
                _socket.Stop();
            }
        }

        /// <summary>
        /// Builds a new socket and wires its handlers each time, so handlers never carry over from
        /// a stopped socket.
        /// </summary>
        private void StartConnection(int timeToTryReconnect = 5)
        {
            // timeToTryReconnect is given in seconds, so the default of 5 becomes 5000 ms for
            // MilisecondsBetweenCycles.
            _socket = new StructuredSocket(IP, Port) { MilisecondsBetweenCycles = timeToTryReconnect * 1000 };
            // These handlers are the only link between the socket and the frame layers.
            // ReceiveData feeds the parsers, SendData drains the send queue, and the other two
            // only log or do nothing.
            _socket.ReceiveData += SocketOnReceiveData;
            _socket.SendData += SocketOnSendData;
            _socket.ChangeStatus += SocketOnChangeStatus;
            _socket.MessageEvent += SocketOnMessageEvent;
            try
            {
                _socket.Start();
                // Waits until the socket task reports the connection, at most 3 s, before success
                // or failure is reported (a fixed 300 ms lost to a late thread pool start).
                for (var wait = 0; wait < 300 && !Active; wait++) Thread.Sleep(10);
            }
            catch (SocketException)
            {
                // Rethrown so TryReconnect can treat it as a failed attempt and wait. Any other
                // exception is logged and ends in OnCantConnect.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.Low, $"StartConnection.IP {IP}");
            }

            // Success is judged by Active after the wait, not by Start returning. A Start that
            // returns without connecting within about 3 s therefore ends in OnCantConnect.
            if (Active)
            {
                if (OnConnected != null) OnConnected(this, null);
            }
            else
            {
                // The message is timestamped and names the IP that could not be reached.
                if (OnCantConnect != null)
                    OnCantConnect(this,
                        $"- {DateTime.Now} - 1 Não foi possível se conectar ao IP \"{IP}\"" +
                        $"{Environment.NewLine}");
            }
        }

        private void SocketOnMessageEvent(string ip, string message)
        {
            // Socket messages go straight to the logger, tagged with the device address.
            Logger.Message(ip, message);
        }

        /// <summary>
        /// Status changes are ignored. The rest of the class reads _socket.Connected when it needs
        /// the connection state.
        /// </summary>
        private void SocketOnChangeStatus(string ip, ConnectionTester.ConstTypes.ConnectionStatus st)
        {
            
        }

        /// <summary>
        /// Called by the socket to fetch outgoing bytes. It returns the whole queue and empties it,
        /// returns an empty array when nothing is queued, and returns null if the copy throws.
        /// </summary>
        private byte[] SocketOnSendData(string ip)
        {
            lock (_tcpBufferRx)
            try
            {
                // Sized to the queued byte count, so an empty queue yields a zero-length array
                // rather than null.
                var sendData = new byte[_tcpBufferRx.dataLength];
                Array.ConstrainedCopy(_tcpBufferRx.data, 0, sendData, 0, _tcpBufferRx.dataLength);
                // This always brings dataLength to 0, because the whole queue was copied. The next
                // builder therefore appends from index 0.
                _tcpBufferRx.dataLength -= sendData.Length;
                return sendData;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Appends the received chunk and then cuts frames until no progress is made. If the chunk
        /// does not fit in the free space, the whole chunk is dropped, but frames already buffered
        /// are still parsed.
        /// </summary>
        private void SocketOnReceiveData(string ip, byte[] arrayData)
        {
            try
            {
                // A null chunk throws here, and the empty catch swallows it, so nothing is parsed
                // on that call.
                var lenArray = arrayData.Length;
                // Only whole chunks are appended. For example, with 10 bytes free and 12 arriving,
                // all 12 are dropped, and the loop below still runs on the bytes already buffered.
                if (_tcpBufferTx.data.Length - _tcpBufferTx.dataLength >= lenArray)
                {
                    arrayData.Take(lenArray).ToArray().CopyTo(_tcpBufferTx.data, _tcpBufferTx.dataLength);
                    _tcpBufferTx.dataLength += lenArray;
                }

                int position;
                // Each pass removes the bytes TcpPacketTx reports as consumed and shifts the rest
                // to index 0. A result of 0 means nothing more can be consumed yet, so the loop
                // stops and waits for more data.
                do
                {
                    // Example: two garbage bytes followed by a complete 10-byte frame. The first
                    // call returns 12, the shift leaves dataLength at 0, and the second call
                    // returns 0, which ends the loop.
                    position = TcpPacketTx();
                    Array.ConstrainedCopy(_tcpBufferTx.data, position, _tcpBufferTx.data, 0,
                        _tcpBufferTx.dataLength - position);
                    // Whatever TcpPacketTx returns, it never exceeds dataLength, so the shift and
                    // the subtraction stay within the buffered bytes.
                    _tcpBufferTx.dataLength -= position;
                } while (position != 0 && !_cancellationToken.IsCancellationRequested);
            }
            catch (Exception)
            {
            }
        }

        // Try to Reconnect ----------------------------------------------------------------------

        private void TryReconnect(int timeTryReconnect)
        {
            // Makes one attempt. On failure it waits timeTryReconnect seconds, or less if
            // cancelled, and returns. It does not retry by itself.
            Logger.Message(IP, "Tentando reconectar.");

            // The current socket, including the placeholder built by Connect, is stopped before
            // StartConnection builds its replacement.
            if (_socket != null)
            {
                _socket.Stop();
            }
            try
            {
                // StartConnection catches everything except a SocketException. The catch below
                // therefore runs for a SocketException from Start, or for an exception thrown by
                // an OnConnected or OnCantConnect listener.
                StartConnection(timeTryReconnect);
            }
            catch (Exception)
            {
                if (OnReconnect != null && !_cancellationToken.IsCancellationRequested)
                    OnReconnect(this, $"- {DateTime.Now} - Tentando reconectar ao IP \"{IP}\"." +
                                      $"{Environment.NewLine}");
                // With the default of 5 this waits until 5 s from now in 10 ms steps, and ends
                // early if cancellation is requested.
                var endTime = DateTime.Now.AddSeconds(timeTryReconnect);
                while (DateTime.Now < endTime && !_cancellationToken.IsCancellationRequested) Thread.Sleep(10);
            }
            // Reported whenever the socket is connected at this point, whether or not the attempt
            // above threw.
            if (Active && OnMessage != null)
                OnMessage($"- {DateTime.Now} - IP \"{IP}\" conectado.{Environment.NewLine}");
        }

        // Record Thread -------------------------------------------------------------------------

        private void BeginRecord(int timeTryReconnect)
        {
            // Runs the connect attempt and then the polling loop on the caller's thread. It
            // returns only after cancellation or an exception.
            if (!_socket.Connected)
            {
                // BeginRecord calls TryReconnect only here, once, before the loop. If that attempt
                // fails, the loop keeps running but sends no polls while the socket is not
                // connected.
                if (OnMessage != null)
                    OnMessage($"- {DateTime.Now} - Iniciando conexão com Interface \"{IP}\"." +
                              $"{Environment.NewLine}");
                TryReconnect(timeTryReconnect);
            }

            // Main Loop
            _requisitionStatus = DateTime.Now;
            // _requisitionStatus was just set to the current time, so the first poll goes out on
            // the first or second pass once the socket reports connected.
            try
            {
                while (!_cancellationToken.IsCancellationRequested)
                {
                    // Polls at most once per interval and only while connected. The 100 ms sleep
                    // limits how often the clock is checked. With 1500 ms, a poll goes out about
                    // every 1.5 to 1.6 s.
                    if (_requisitionStatus < DateTime.Now && _socket.Connected)
                    {
                        // The poll goes through providerConfig_OnSendConfig, so it takes the same
                        // lock on _tcpBufferRx as requests from the config provider.
                        providerConfig_OnSendConfig(Enumeradores.MCRequestCommands.StatusGSM);
                        // The next poll is due 1500 ms after this one was queued, measured from
                        // after the request was built.
                        _requisitionStatus = DateTime.Now.AddMilliseconds(MiliSecondsStatusInterval);
                    }
                    Thread.Sleep(100);
                }
                // Normal exit after cancellation. The exceptions below report OnLostConnection
                // instead of OnDisconnected.
                Disconnect();
            }
            catch (IOException)
            {
                // An IOException, a NullReferenceException and any other exception all stop the
                // socket and raise OnLostConnection. Only the general case is also logged.
                StopSocket();
                if (OnLostConnection != null) OnLostConnection(this, null);
            }
            catch (NullReferenceException)
            {
                StopSocket();
                if (OnLostConnection != null) OnLostConnection(this, null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"BeginRecord.IP {IP}");
                StopSocket();
                if (OnLostConnection != null) OnLostConnection(this, null);
            }
        }

        #endregion

        #region TCP

        /// <summary>
        /// Finds the first TCP frame in _tcpBufferTx and returns how many leading bytes the caller
        /// may drop. Returning i with no frame drops garbage before a start byte that is still
        /// incomplete. Returning i + 1 skips a start byte whose checksum fails. Returning i plus
        /// the frame length consumes a valid frame. With no 0x0A byte at all, every buffered byte
        /// is dropped.
        /// </summary>
        private int TcpPacketTx()
        {
            // i is the scan position. Every exit returns it, either alone or plus a frame length,
            // as the number of leading bytes to drop.
            var i = 0;
            var outPutDpaLength = 0;
            // The scan stops at the first start byte, because every path inside the if returns. A
            // frame is therefore only looked for at the earliest 0x0A.
            for (; i < _tcpBufferTx.dataLength; i++)
                if (_tcpBufferTx.data[i].Equals(TCPPacket._value_Tcp_Header_StartCode)) // Start of packet
                {
                    // The header is 6 bytes: start byte, type, a byte that must be 0 for dispatch,
                    // length high byte, length low byte, and a header checksum.
                    if (_tcpBufferTx.dataLength - i >= 6)
                    {
                        // The sum covers header bytes 0 to 4. It is held in a byte, so it wraps
                        // modulo 256 as it grows.
                        byte checkSum = 0;
                        for (var j = i; j < i + 5; j++) checkSum += _tcpBufferTx.data[j];
                        // The checksum byte is the two's complement of the byte sum, so all six
                        // header bytes sum to 0 mod 256. For example, 0x0A+0x82+0x00+0x00+0x03 =
                        // 0x8F, giving (0x8F^0xFF)+1 = 0x71.
                        if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) == _tcpBufferTx.data[i + 5])
                        {
                            // Big-endian length. Bytes 0x01 and 0x2C give 300.
                            var len = _tcpBufferTx.data[i + 3] * 0x100 + _tcpBufferTx.data[i + 3 + 1];
                            // The two length bytes give a value from 0 to 65535. Whether such a
                            // frame fits depends on the free room checks below.
                            if (len > 0)
                            {
                                // The payload plus its trailing checksum byte must be fully
                                // buffered. Otherwise only the bytes before the start byte are
                                // dropped and the frame is retried on the next receive.
                                if (_tcpBufferTx.dataLength - i - 6 >= len + 1)
                                {
                                    checkSum = 0;
                                    for (var j = i + 6; j < i + 6 + len; j++)
                                    {
                                        checkSum += _tcpBufferTx.data[j];
                                    }

                                    if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) == _tcpBufferTx.data[i + 6 + len])
                                    {
                                        // The full frame size is 6 header bytes, len payload bytes
                                        // and 1 checksum byte. For len 3 this is 10.
                                        outPutDpaLength += 6 + len + 1;
                                    }
                                    else //// Fail in Check Sum
                                    {
                                        // Only the start byte is dropped. A real frame that begins
                                        // inside the rejected bytes is then found on the next pass
                                        // of the caller's loop.
                                        i = i + 1;
                                        return (i);
                                    }
                                }
                                else return (i);
                            }
                            else
                            {
                                // A zero-length frame is taken as the 6-byte header alone, with no
                                // payload checksum byte.
                                outPutDpaLength += 6;
                            }

                            // Frames with a nonzero byte 2, or a type other than 0x02, are still
                            // consumed but not dispatched.
                            if (_tcpBufferTx.data[i + 2].Equals(0x00))
                            {
                                switch (_tcpBufferTx.data[i + 1])
                                {
                                    //- DPA Packet Recognize
                                    case TCPPacket._value_Tcp_Header_Type_TxData:
                                        // If the DPA buffer lacks room, the payload is not added,
                                        // but the TCP frame is still consumed and lost.
                                        if (_tcpDataTx.data.Length - _tcpDataTx.dataLength >= len)
                                        {
                                            // The payload starts right after the 6-byte header and
                                            // is len bytes long. The trailing checksum byte is not
                                            // copied.
                                            Array.ConstrainedCopy(_tcpBufferTx.data, i + 6, _tcpDataTx.data, _tcpDataTx.dataLength, len);
                                            _tcpDataTx.dataLength += len;
                                        }

                                        // DPA frames are cut from _tcpDataTx until DpaPacketTx
                                        // returns 0. A DPA frame whose end has not arrived yet
                                        // stays buffered for the next TCP frame.
                                        int position;
                                        do
                                        {
                                            position = DpaPacketTx();
                                            Array.ConstrainedCopy(_tcpDataTx.data, position, _tcpDataTx.data, 0,
                                                _tcpDataTx.dataLength - position);
                                            _tcpDataTx.dataLength -= position;
                                        } while (position != 0);

                                        break;
                                }
                            }

                            // For a 10-byte frame found at offset 2, this returns 12, so the
                            // caller drops the garbage and the frame together.
                            return (i + outPutDpaLength);
                        }

                        // A header checksum that fails drops only this start byte, the same as a
                        // payload checksum that fails.
                        i = i + 1;
                        return (i);
                    }

                    // Fewer than 6 bytes follow the start byte. The start byte and everything
                    // after it are kept, and only the bytes before it are dropped.
                    return (i);
                }

            return (i);
        }

        /// <summary>
        /// Wraps _tcpDataRx as one TCP frame of 6 + dataLength + 1 bytes and queues it for sending.
        /// A payload over 393 bytes does not fit the 0x190 (400) byte frame and is silently not
        /// sent. The payload checksum byte is always appended, even for an empty payload.
        /// </summary>
        private void TcpPacketRx()
        {
            // A new array for each frame. Only the first txLength bytes are copied to the send
            // queue.
            var packet = new byte[TCPPacket._size_Tcp_Packet_Rx];

            // A frame needs 6 header bytes, the payload and 1 checksum byte. A 393-byte payload
            // needs exactly 400 and passes.
            if (TCPPacket._size_Tcp_Packet_Rx < (6 + _tcpDataRx.dataLength + 1))
                return;

            packet[0] = TCPPacket._value_Tcp_Header_StartCode; // Start of packet
            // DpaPacketRx, the only caller of this method in the class, sets type to RxData.
            packet[1] = _tcpDataRx.type;
            // Byte 2 is always written as 0, which is the value the parsers require before they
            // dispatch a frame.
            packet[2] = 0x00;
            // Splits the length into big-endian bytes. 300 gives temp = 1, and then 300 - 256 = 44
            // for the low byte.
            var temp = _tcpDataRx.dataLength / 0x100;
            packet[3] = Convert.ToByte(temp);
            packet[4] = Convert.ToByte(_tcpDataRx.dataLength - 256 * temp);
            byte checkSum = 0;
            for (var i = 0; i < 5; i++) checkSum += packet[i];
            packet[5] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            var txLength = 6;
            if (_tcpDataRx.dataLength > 0)
                Array.ConstrainedCopy(_tcpDataRx.data, 0, packet, 6, _tcpDataRx.dataLength);

            checkSum = 0;
            for (byte i = 6; i < 6 + _tcpDataRx.dataLength; i++) checkSum += packet[i];
            // With an empty payload the sum is 0, and (0x00 ^ 0xFF) + 1 = 0x100 masks to 0x00. The
            // trailing byte is then 0x00.
            packet[6 + _tcpDataRx.dataLength] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            txLength += _tcpDataRx.dataLength + 1;

            // dataLength is cleared only when the frame was queued. If the send queue is full, the
            // frame is discarded.
            if ((_tcpBufferRx.data.Length - _tcpBufferRx.dataLength) >= txLength)
            {
                Array.ConstrainedCopy(packet, 0, _tcpBufferRx.data, _tcpBufferRx.dataLength, txLength);
                _tcpBufferRx.dataLength += txLength;
                // Clearing this marks the DPA frame as consumed. DpaPacketRx overwrites the length
                // on its next call in any case.
                _tcpDataRx.dataLength = 0;
            }
        }

        #endregion

        #region DPA

        /// <summary>
        /// Same framing and return rule as TcpPacketTx, with start byte 0x0B. Byte 1 is the
        /// application code: 0x00 is a channel buffer table, 0x01 PCT, 0x02 PCO, 0x03 PFI, and 0x04
        /// debug.
        /// </summary>
        private int DpaPacketTx()
        {
            var i = 0;
            var outPutDpaLength = 0;
            for (; i < _tcpDataTx.dataLength; i++)
                if (_tcpDataTx.data[i].Equals(DPAPacket._value_Dpa_Header_StartCode)) // Start of packet
                {
                    if (_tcpDataTx.dataLength - i >= 6)
                    {
                        byte checkSum = 0;
                        for (var j = i; j < i + 5; j++) checkSum += _tcpDataTx.data[j];
                        if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) == _tcpDataTx.data[i + 5])
                        {
                            // Example: length bytes 0x00 and 0x20 give 32, so the whole DPA frame
                            // needs 6 + 32 + 1 = 39 buffered bytes.
                            var len = _tcpDataTx.data[i + 3] * 0x100 + _tcpDataTx.data[i + 3 + 1];
                            if (len > 0)
                            {
                                if (_tcpDataTx.dataLength - i - 6 >= len + 1)
                                {
                                    checkSum = 0;
                                    for (var j = i + 6; j < i + 6 + len; j++)
                                    {
                                        checkSum += _tcpDataTx.data[j];
                                    }

                                    if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) ==
                                        _tcpDataTx.data[i + 6 + len])
                                    {
                                        outPutDpaLength += 6 + len + 1;
                                    }
                                    else //Erro no Checksum
                                    {
                                        i = i + 1;
                                        return i;
                                    }
                                }
                                else return i;
                            }
                            else
                            {
                                // An empty frame counts as 6 bytes here, while the builders in
                                // this class always append a seventh checksum byte. A trailing
                                // 0x00 after an empty frame is not a start byte, so the next pass
                                // skips it as leading garbage.
                                outPutDpaLength += 6;
                            }

                            // Byte 2 must be 0 here, as at the TCP layer, or the frame is consumed
                            // without dispatch.
                            if (_tcpDataTx.data[i + 2].Equals(0x00))
                            {
                                int position;
                                // Byte 1 selects the application. An application code with no case
                                // is consumed without effect.
                                switch (_tcpDataTx.data[i + 1])
                                {
                                    //- AppCtrlRx
                                    case DPAPacket._value_Dpa_Header_AppCode_TxBuffer:
                                        // The previous status is kept so that a move from status 1
                                        // or 3 to status 2 can clear the data collected for that
                                        // channel.
                                        var oldStatus = new int[1];
                                        // One saved status for each entry of _dpaTxBufferData,
                                        // which has one entry.
                                        for (var j = 0; j < oldStatus.Length; j++)
                                            oldStatus[j] = _dpaTxBufferData[j].Status;

                                        // The table is copied into its own array, so DpaTxBuffer
                                        // can index it from 0 without knowing its offset in
                                        // _tcpDataTx.
                                        var tempData = new byte[len];
                                        Array.ConstrainedCopy(_tcpDataTx.data, i + 6, tempData, 0, len);
                                        DpaTxBuffer(tempData);

                                        // Example: if Data has room, DataLength 4000 plus a
                                        // 10-byte entry under status 1 gives 4010. That is past
                                        // 4006, so it is reset to 0, and the 10 new bytes are
                                        // discarded along with the rest.
                                        for (var j = 0; j < 1; j++)
                                        {
                                            if (_dpaTxBufferData[j].Status.Equals(DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelEnabled) ||
                                                _dpaTxBufferData[j].Status.Equals(DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelQueueFull))
                                            {
                                                // Data collected under status 1 or 3 is discarded
                                                // once it passes 4006 bytes.
                                                if (_dpaTxBufferData[j].DataLength > 4006)
                                                    _dpaTxBufferData[j].DataLength = 0;
                                            }
                                            else if (_dpaTxBufferData[j].Status.Equals(DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelDisabled))
                                            {
                                                if (oldStatus[j] == DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelEnabled || oldStatus[j] == DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelQueueFull)
                                                    _dpaTxBufferData[j].DataLength = 0;
                                            }
                                        }
                                        break;
                                    //- PCT Packet Recognize
                                    case DPAPacket._value_Dpa_Header_AppCode_TxControl:
                                        // PCT, PCO and PFI frames all share _dpaDataTx, and each
                                        // parser looks for the same 0x0C start byte.
                                        if (_dpaDataTx.data.Length - _dpaDataTx.dataLength >= len)
                                        {
                                            // If _dpaDataTx lacks room for the payload, the
                                            // payload is skipped, and the DPA frame is still
                                            // consumed by the return below.
                                            Array.ConstrainedCopy(_tcpDataTx.data, i + 6, _dpaDataTx.data, _dpaDataTx.dataLength, len);
                                            _dpaDataTx.dataLength += len;
                                        }

                                        // PCT frames are cut from the front of _dpaDataTx until
                                        // PctPacketTx returns 0. A partial PCT frame stays there
                                        // for the next DPA frame of any application code.
                                        do
                                        {
                                            position = PctPacketTx();
                                            Array.ConstrainedCopy(_dpaDataTx.data, position, _dpaDataTx.data, 0,
                                                _dpaDataTx.dataLength - position);
                                            _dpaDataTx.dataLength -= position;
                                        } while (position != 0);

                                        break;
                                    //- PCO Packet Recognize
                                    case DPAPacket._value_Dpa_Header_AppCode_TxConfig:
                                        if (_dpaDataTx.data.Length - _dpaDataTx.dataLength >= len)
                                        {
                                            Array.ConstrainedCopy(_tcpDataTx.data, i + 6, _dpaDataTx.data, _dpaDataTx.dataLength, len);
                                            _dpaDataTx.dataLength += len;
                                        }

                                        do
                                        {
                                            // The same cutting loop, with PcoPacketTx scanning for
                                            // its own start byte.
                                            position = PcoPacketTx();
                                            Array.ConstrainedCopy(_dpaDataTx.data, position, _dpaDataTx.data, 0,
                                                _dpaDataTx.dataLength - position);
                                            _dpaDataTx.dataLength -= position;
                                        } while (position != 0);

                                        break;
                                    //- PFI Packet Recognize
                                    case DPAPacket._value_Dpa_Header_AppCode_TxFirmware:
                                        if (_dpaDataTx.data.Length - _dpaDataTx.dataLength >= len)
                                        {
                                            Array.ConstrainedCopy(_tcpDataTx.data, i + 6, _dpaDataTx.data, _dpaDataTx.dataLength, len);
                                            _dpaDataTx.dataLength += len;
                                        }

                                        do
                                        {
                                            // The same cutting loop, with PfiPacketTx.
                                            position = PfiPacketTx();
                                            Array.ConstrainedCopy(_dpaDataTx.data, position, _dpaDataTx.data, 0,
                                                _dpaDataTx.dataLength - position);
                                            _dpaDataTx.dataLength -= position;
                                        } while (position != 0);

                                        break;
                                    //- DBG Packet Recognize
                                    case DPAPacket._value_Dpa_Header_AppCode_TxDebug:
                                        if (_dpaDataTx.data.Length - _dpaDataTx.dataLength >= len)
                                        {
                                            Array.ConstrainedCopy(_tcpDataTx.data, i + 6, _dpaDataTx.data, _dpaDataTx.dataLength, len);
                                            _dpaDataTx.dataLength += len;
                                        }

                                        do
                                        {
                                            position = DbgPacketTx();
                                            Array.ConstrainedCopy(_dpaDataTx.data, position, _dpaDataTx.data, 0,
                                                _dpaDataTx.dataLength - position);
                                            _dpaDataTx.dataLength = position;
                                        } while (position != 0);

                                        break;
                                }
                            }

                            // As at the TCP layer, this returns the offset of the start byte plus
                            // the full DPA frame size.
                            return (i + outPutDpaLength);
                        }

                        i = i + 1;
                        return (i);
                    }

                    return (i);
                }

            return (i);
        }

        /// <summary>
        /// Wraps _dpaDataRx, which is built by a PCT, PCO or PFI builder, into a DPA frame, then
        /// into a TCP frame of type 0x82. The size limit is 0x3E8 (1000) bytes, so the payload can
        /// be at most 993 bytes.
        /// </summary>
        private void DpaPacketRx()
        {
            // The packet array is sized by _size_Dpa_Packet_Rx, and the check below rejects frames
            // that would not fit it.
            var packet = new byte[DPAPacket._size_Dpa_Packet_Rx];
            //- MaxLEN: 1K
            if (DPAPacket._size_Dpa_Packet_Rx < (6 + _dpaDataRx.dataLength + 1))
                return;
            packet[0] = DPAPacket._value_Dpa_Header_StartCode;
            // AppCode is set by PctPacketRx, PcoPacketRx or PfiPacketRx just before they call this
            // method.
            packet[1] = _dpaDataRx.AppCode;
            packet[2] = 0x00;
            var temp = _dpaDataRx.dataLength / 0x100;
            packet[3] = Convert.ToByte(temp);
            packet[4] = Convert.ToByte(_dpaDataRx.dataLength - 256 * temp);
            byte checkSum = 0;
            for (var i = 0; i < 5; i++) checkSum += packet[i];
            packet[5] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            var txLength = 6;
            if (_dpaDataRx.dataLength > 0)
                Array.ConstrainedCopy(_dpaDataRx.data, 0, packet, 6, _dpaDataRx.dataLength);

            checkSum = 0;
            for (var i = 6; i < 6 + _dpaDataRx.dataLength; i++) checkSum += packet[i];
            packet[6 + _dpaDataRx.dataLength] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            // Example chain: a 134-byte SetWrite payload becomes a 141-byte PFI frame, then a
            // 148-byte DPA frame here, then a 155-byte TCP frame.
            txLength += _dpaDataRx.dataLength + 1;

            // The whole DPA frame must fit in _tcpDataRx starting from index 0, not in its free
            // space.
            if (_tcpDataRx.data.Length >= txLength)
            {
                // Copied to the start and set rather than added, so the TCP payload is just this DPA
                // frame, even when a frame that could not be queued is left over.
                Array.ConstrainedCopy(packet, 0, _tcpDataRx.data, 0, txLength);
                _tcpDataRx.dataLength = txLength;
                _tcpDataRx.type = TCPPacket._value_Tcp_Header_Type_RxData;
                TcpPacketRx();
                // _dpaDataRx is cleared once it has been handed to TcpPacketRx, whether or not the
                // TCP frame made it into the send queue.
                _dpaDataRx.dataLength = 0;
            }
        }

        /// <summary>
        /// Table layout: byte 0 is the entry count (0 or 1 is accepted), bytes 1 to 4 are a
        /// big-endian packet ID, and entries follow from byte 5 as channel, status, length, then
        /// that many bytes.
        /// </summary>
        private void DpaTxBuffer(byte[] data)
        {
            // With a count over 1, the whole table is ignored, and the stored data, channel,
            // status and packet ID keep their previous values.
            if (data[0] <= 1)
            {
                var tableIndex = DPAPacket._pos_Dpa_TxBuffer_ChannelData;
                for (var i = 0; i < data[0]; i++)
                {
                    // The payload length of this entry. The entry's bytes start at tableIndex + 3.
                    var inLen = data[tableIndex + 2];

                    //@ Update Buffer

                    _dpaTxBufferData[i].PacketID = (data[1] * 0x1000000) + (data[2] * 0x10000) + 
                                                    (data[3] * 0x100) + data[4];

                    // Only status 1 or 3 appends data. Status 2 that follows a previous status 2
                    // resets the collected data before any append. Status 0 leaves the data
                    // untouched.
                    if (!data[tableIndex + 1].Equals(0x00))
                    {
                        // Status 0 skips this block entirely. Only status 1 or 3 can append bytes.
                        if (data[tableIndex + 1] == DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelEnabled || data[tableIndex + 1] == DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelQueueFull)
                        {
                            // An entry with status 1 or 3 that arrives while the stored status is
                            // the disabled value 2 empties the collected data first, so collection
                            // starts again at 0.
                            if (_dpaTxBufferData[i].Status.Equals(DPAPacket._value_Dpa_TxBuffer_ChannelData_Status_ChannelDisabled)) _dpaTxBufferData[i].DataLength = 0;
                            // If the payload does not fit in the remaining space, it is skipped
                            // for this packet, but channel and status are still updated.
                            if (_dpaTxBufferData[i].Data.Length - _dpaTxBufferData[i].DataLength >= inLen)
                            {
                                // The entry's payload is appended after the data already
                                // collected, so the data of consecutive tables joins up.
                                Array.ConstrainedCopy(data, tableIndex + 3, _dpaTxBufferData[i].Data,
                                    _dpaTxBufferData[i].DataLength, inLen);
                                _dpaTxBufferData[i].DataLength += inLen;
                            }
                        }
                    }

                    // Channel and status are written after the append, so the disabled check above
                    // saw the previous status, not this one.
                    _dpaTxBufferData[i].Channel = data[tableIndex];
                    _dpaTxBufferData[i].Status = data[tableIndex + 1];

                    // Moves to the next entry: 3 header bytes plus the payload. Channel 2, status
                    // 1, length 4 moves tableIndex from 5 to 12.
                    tableIndex += 3 + inLen;
                }
            }
        }

        #endregion

        #region PCT

        /// <summary>
        /// Parses PCT frames from _dpaDataTx. The rules are as in TcpPacketTx, with start byte
        /// 0x0C. Each reply is padded with zeros, or cut, to the fixed size its listener expects.
        /// </summary>
        private int PctPacketTx()
        {
            var i = 0;
            var outPutDpaLength = 0;
            for (; i < _dpaDataTx.dataLength; i++)
                if (_dpaDataTx.data[i].Equals(PCTPacket._value_Pct_Header_StartCode)) // Start of packet
                {
                    if (_dpaDataTx.dataLength - i >= 6)
                    {
                        byte checkSum = 0;
                        for (var j = i; j < i + 5; j++) checkSum += _dpaDataTx.data[j];
                        if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) == _dpaDataTx.data[i + 5])
                        {
                            var len = _dpaDataTx.data[i + 3] * 0x100 + _dpaDataTx.data[i + 3 + 1];
                            if (len > 0)
                            {
                                if (_dpaDataTx.dataLength - i - 6 >= len + 1)
                                {
                                    checkSum = 0;
                                    for (var j = i + 6; j < i + 6 + len; j++)
                                    {
                                        checkSum += _dpaDataTx.data[j];
                                    }

                                    if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) ==
                                        _dpaDataTx.data[i + 6 + len])
                                    {
                                        outPutDpaLength += 6 + len + 1;
                                    }
                                    else //- Fail in Check Sum
                                    {
                                        i = i + 1;
                                        return (i);
                                    }
                                }
                                else return (i);
                            }
                            else
                            {
                                outPutDpaLength += 6;
                            }

                            // Byte 1 is the function code. Codes with no case below are consumed
                            // silently.
                            if (_dpaDataTx.data[i + 2].Equals(0x00))
                            {
                                // An exception from a listener is logged and the frame is still
                                // consumed, so it is not dispatched again on the next receive.
                                try
                            {
                                switch (_dpaDataTx.data[i + 1])
                                {
                                    // Answers at once with function 0xC2 (for 0x40) or 0xC3 (for
                                    // 0x41) and an empty payload.
                                    case PCTPacket._value_Pct_Header_Function_AutRecordStart:
                                        // The answer is built and queued on the receive path while
                                        // this frame is being parsed, through the same builders
                                        // MGRequest uses.
                                        _pctDataRx.Function = 0xC2;
                                        _pctDataRx.dataLength = 0;
                                        PctPacketRx();
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_AutRecordStop:
                                        _pctDataRx.Function = 0xC3;
                                        _pctDataRx.dataLength = 0;
                                        PctPacketRx();
                                        break;
                                    //- DTMF Event
                                    case PCTPacket._value_Pct_Header_Function_AutDtmfDetect:
                                        var dtmfCh = _dpaDataTx.data[i + 6];
                                        // Byte i + 6 is read even when len is 0. It then holds the
                                        // header of the next buffered frame or a stale byte, and
                                        // the len check keeps such a value from being used.
                                        if (len >= 1 && dtmfCh < _ctrl.StatusDTMF.Length)
                                            _ctrl.StatusDTMF[dtmfCh] = 1;
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_ConsultNumber:
                                        // Listeners first get an empty ConsultNumber notice. The
                                        // decoded number then goes to RequestProvider.
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.ConsultNumber,
                                                new List<byte>());
                                        var consulta = new List<byte>();
                                        // 10 bytes: the channel, then 9 bytes of packed hex
                                        // digits, giving up to 18 digits.
                                        for (var j = 0; j < 10; j++) consulta.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        // The channel is the first payload byte, or 0 when the
                                        // payload is empty, because of the padding above.
                                        var canal = consulta[0];
                                        var numero = "";
                                        // Each of the 9 digit bytes becomes two lowercase hex
                                        // characters, so 0x05 adds "05" and 0x12 adds "12".
                                        for (var j = 1; j < consulta.Count; j++)
                                            numero += Convert.ToString(consulta[j], 16).PadLeft(2, '0');
                                        // 'f' marks the end of the digits. Bytes 0x12, 0x34, 0x5F,
                                        // 0xFF... give "12345fffff...", which is cut to "12345".
                                        // Convert.ToString gives lowercase hex, so only 'f' needs
                                        // checking.
                                        if (numero.Contains('f'))
                                        {
                                            var index = numero.IndexOf('f');
                                            // Everything from the first 'f' on is removed. With no
                                            // 'f', all 18 characters are kept, and an empty
                                            // payload gives eighteen '0' characters.
                                            numero = numero.Remove(index, numero.Length - index);
                                        }
                                        // An exception thrown by the lookup handler is logged so
                                        // that parsing of the remaining frames goes on.
                                        try
                                        {
                                            // The handler runs on the receive path, so a slow
                                            // handler delays the parsing of the remaining buffered
                                            // frames.
                                            if (RequestProvider != null)
                                                RequestProvider(numero, canal);
                                            else
                                                Logger.Message(IP, $"Consulta - {numero}. Sem comunicação com o serviço");
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Error(ex, Logger.ErrorLevel.Low, "");
                                        }
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_ChannelStatus:
                                        var statusCanal = new List<byte>();
                                        // Two bytes, padded with zeros, are logged as a status
                                        // call and then reported as ChannelStatus.
                                        for (var j = 0; j < 2; j++) statusCanal.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        Logger.Call(IP, statusCanal[0], statusCanal[1], Logger.CallType.Status);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.ChannelStatus,
                                                statusCanal);
                                        break;
                                    //- AppCtrlRx
                                    case PCTPacket._value_Pct_Header_Function_GetChannelStatus:
                                        // Byte i + 6 is read without checking len, as in the DTMF
                                        // case. The len check below keeps such a value from being
                                        // used.
                                        var ch = _dpaDataTx.data[i + 6];
                                        // Byte 1 is the control status and byte 2 the I/O status.
                                        // Both are stored only when the channel index fits both
                                        // arrays.
                                        if (len >= 3 && ch < _ctrl.StatusCTR.Length && ch < _ctrl.StatusIO.Length)
                                        {
                                            _ctrl.StatusCTR[ch] = _dpaDataTx.data[i + 6 + 1];
                                            _ctrl.StatusIO[ch] = _dpaDataTx.data[i + 6 + 2];
                                        }
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_SetChannelDisable:
                                        var disableCh = _dpaDataTx.data[i + 6];
                                        if (len >= 1 && disableCh < _ctrl.StatusCTR.Length)
                                            _ctrl.StatusCTR[disableCh] = (byte) (_ctrl.StatusCTR[disableCh] & 0xFE);
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_SetChannelEnable:
                                        var enableCh = _dpaDataTx.data[i + 6];
                                        if (len >= 1 && enableCh < _ctrl.StatusCTR.Length)
                                            _ctrl.StatusCTR[enableCh] = (byte) (_ctrl.StatusCTR[enableCh] | _mask_Ctrl_Channel_Status_Enabled);
                                        break;

                                    case PCTPacket._value_Pct_Header_Function_GetAllProviders:
                                        var provedores = new List<byte>();
                                        // Sixty bytes, padded with zeros. A longer payload is cut
                                        // to its first 60 bytes.
                                        for (var j = 0; j < 60; j++) provedores.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.GetAllProviders,
                                                provedores);
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_GetActiveSim:
                                        var operadoras = new List<byte>();
                                        // Thirty bytes, padded with zeros or cut.
                                        for (var j = 0; j < 30; j++) operadoras.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.GetActiveSIM,
                                                operadoras);
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_GetAllBoardTypes:
                                        var placas = new List<byte>();
                                        for (var j = 0; j < 30; j++) placas.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.GetAllBoardTypes,
                                                placas);
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_GetFXSChannelStatus:
                                        var statusCanais = new List<byte>();
                                        // Fifty bytes, padded with zeros or cut.
                                        for (var j = 0; j < 50; j++) statusCanais.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.GetAllFXSChannelsStatus,
                                                statusCanais);
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_E1ControlMessage:
                                        var e1Canais = new List<byte>();
                                        for (var j = 0; j < 30; j++) e1Canais.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.E1StatusMessage,
                                                e1Canais);
                                        break;
                                    case PCTPacket._value_Pct_Header_Function_E1LinkStatus:
                                        var statusE1 = new List<byte>();
                                        for (var j = 0; j < 30; j++) statusE1.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.E1LinkStatus,
                                                statusE1);
                                        break;
                                    // A literal code that matches the StatusCross request
                                    // MGRequest sends.
                                    case 0x93:
                                        var cross = new List<byte>();
                                        for (var j = 0; j < 30; j++) cross.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.StatusCross, cross);
                                        break;
                                    //- STATUS
                                    case PCTPacket._value_Pct_Header_Function_ChannelControl:
                                        var statusGSM = new List<byte>();
                                        // Thirty bytes, the same size as the PCO reply under code
                                        // 0x8A.
                                        for (var j = 0; j < 30; j++) statusGSM.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.StatusGSM,
                                                statusGSM);
                                        break;
                                }
                            }
                                catch (Exception ex)
                                {
                                    // Covers listener exceptions from every case above. The log
                                    // entry names the method and the device address.
                                    Logger.Error(ex, Logger.ErrorLevel.Low, $"PctPacketTx.IP {IP}");
                                }
                            }

                            // A frame that threw in a listener is still counted here, so the
                            // caller drops it.
                            return (i + outPutDpaLength);
                        }

                        i = i + 1;
                        return (i);
                    }

                    return (i);
                }

            return (i);
        }

        /// <summary>
        /// Builds a PCT frame of up to 0x64 (100) bytes, so the payload can be at most 93 bytes,
        /// and sends it as DPA application 0x81. Oversized payloads are silently dropped.
        /// </summary>
        private void PctPacketRx()
        {
            var packet = new byte[PCTPacket._size_Pct_Packet_Rx];

            // The 100-byte limit allows 6 + 93 + 1 = 100 bytes. A 94-byte payload would need 101
            // and is not sent.
            if (PCTPacket._size_Pct_Packet_Rx < (6 + _pctDataRx.dataLength + 1))
                return;
            packet[0] = PCTPacket._value_Pct_Header_StartCode;
            packet[1] = _pctDataRx.Function;
            packet[2] = 0x00;
            var temp = _pctDataRx.dataLength / 0x100;
            packet[3] = Convert.ToByte(temp);
            packet[4] = Convert.ToByte(_pctDataRx.dataLength - 256 * temp);
            byte checkSum = 0;
            for (var i = 0; i < 5; i++) checkSum += packet[i];
            packet[5] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            var txLength = 6;
            if (_pctDataRx.dataLength > 0)
                Array.ConstrainedCopy(_pctDataRx.data, 0, packet, 6, _pctDataRx.dataLength);

            checkSum = 0;
            for (var i = 6; i < 6 + _pctDataRx.dataLength; i++) checkSum += packet[i];
            packet[6 + _pctDataRx.dataLength] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            txLength += _pctDataRx.dataLength + 1;

            // The frame is appended after any frame still waiting in _dpaDataRx.
            if ((_dpaDataRx.data.Length - _dpaDataRx.dataLength) >= txLength)
            {
                Array.ConstrainedCopy(packet, 0, _dpaDataRx.data, _dpaDataRx.dataLength, txLength);
                _dpaDataRx.dataLength += txLength;
                // AppCode applies to the whole _dpaDataRx buffer, including any frame already
                // waiting in it.
                _dpaDataRx.AppCode = DPAPacket._value_Dpa_Header_AppCode_RxControl;
                DpaPacketRx();
                // Cleared only when the frame was appended. An oversized frame returns early and
                // leaves dataLength set.
                _pctDataRx.dataLength = 0;
            }
        }

        /// <summary>
        /// Parses PCO frames. Reply function codes are the request code that asked for them.
        /// Function codes in the 0xC0 range acknowledge a set request and pass null or an empty
        /// list.
        /// </summary>
        private int PcoPacketTx()
        {
            var i = 0;
            var outPutDpaLength = 0;
            for (; i < _dpaDataTx.dataLength; i++)
                if (_dpaDataTx.data[i].Equals(PCOPacket._value_Pco_Header_StartCode)) // Start of packet
                {
                    if (_dpaDataTx.dataLength - i >= 6)
                    {
                        byte checkSum = 0;
                        for (var j = i; j < i + 5; j++) checkSum += _dpaDataTx.data[j];
                        if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) == _dpaDataTx.data[i + 5])
                        {
                            var len = _dpaDataTx.data[i + 3] * 0x100 + _dpaDataTx.data[i + 3 + 1];
                            if (len > 0)
                            {
                                if (_dpaDataTx.dataLength - i - 6 >= len + 1)
                                {
                                    checkSum = 0;
                                    for (var j = i + 6; j < i + 6 + len; j++)
                                    {
                                        checkSum += _dpaDataTx.data[j];
                                    }

                                    if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) ==
                                        _dpaDataTx.data[i + 6 + len])
                                    {
                                        outPutDpaLength += 6 + len + 1;
                                    }
                                    else //Erro no Checksum
                                    {
                                        i = i + 1;
                                        return (i);
                                    }
                                }
                                else return (i);
                            }
                            else
                            {
                                outPutDpaLength += 6;
                            }

                            if (_dpaDataTx.data[i + 2].Equals(0x00))
                            {
                                // An exception from a listener is logged and the frame is still
                                // consumed, so it is not dispatched again on the next receive.
                                try
                            {
                                // Byte 1 is the reply's function code. Codes with no case are
                                // consumed silently.
                                switch (_dpaDataTx.data[i + 1])
                                {
                                    case PCOPacket._value_Pco_Header_Function_GetMac:
                                        var sendDataMac = new List<byte>();
                                        // Six bytes, padded with zeros or cut.
                                        for (var j = 0; j < 6; j++) sendDataMac.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetMac, sendDataMac);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_GetIp:
                                        var sendDataIP = new List<byte>();
                                        // Twelve bytes, padded with zeros or cut.
                                        for (var j = 0; j < 12; j++) sendDataIP.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetIpMaskGateway,
                                                sendDataIP);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_GetPort:
                                        var sendDataPort = new List<byte>();
                                        for (var j = 0; j < 2; j++) sendDataPort.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetPort, sendDataPort);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_GetVersion:
                                        var sendDataVersionPro = new List<byte>();
                                        // Every payload byte is kept, so an empty reply gives an
                                        // empty list and an empty version string.
                                        for (var j = 0; j < len; j++)
                                            sendDataVersionPro.Add(_dpaDataTx.data[i + 6 + j]);
                                        // Uses every payload byte with no padding. Each byte
                                        // becomes one char, so the version string is built as
                                        // 8-bit text.
                                        _firmwareVersion = string.Empty;
                                        foreach (var item in sendDataVersionPro)
                                            _firmwareVersion += Convert.ToChar(item);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetVersion,
                                                sendDataVersionPro);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1Config:
                                        var configE1 = new List<byte>();
                                        for (var j = 0; j < 22; j++) configE1.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1Config, configE1);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1RamalBase:
                                        var getRamalBase = new List<byte>();
                                        for (var j = 0; j < 4; j++) getRamalBase.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1RamalBase,
                                                getRamalBase);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1NrPbx:
                                        var getE1NrPbx = new List<byte>();
                                        for (var j = 0; j < 5; j++) getE1NrPbx.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1NrPbx,
                                                getE1NrPbx);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1RamalPadrao:
                                        var getE1RamalPadrao = new List<byte>();
                                        for (var j = 0; j < 4; j++) getE1RamalPadrao.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1RamalPadrao,
                                                getE1RamalPadrao);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1Diagnostico:
                                        var getE1Dignostico = new List<byte>();
                                        for (var j = 0; j < 1; j++) getE1Dignostico.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1Diagnostico,
                                                getE1Dignostico);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_GetDeviceID:
                                        var getDeviceID = new List<byte>();
                                        for (var j = 0; j < 8; j++) getDeviceID.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetDeviceID,
                                                getDeviceID);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1Version:
                                        var getVersionE1 = new List<byte>();
                                        for (var j = 0; j < 7; j++) getVersionE1.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1Version,
                                                getVersionE1);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1LevelTX:
                                        var getE1LevelTX = new List<byte>();
                                        for (var j = 0; j < 5; j++) getE1LevelTX.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1LevelTX,
                                                getE1LevelTX);
                                        break;
                                    case 0x87:
                                        var getE1Locais = new List<byte>();
                                        for (var j = 0; j < 2; j++) getE1Locais.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1DigitosLocais, getE1Locais);
                                        break;
                                    case 0x8D:
                                        var getLocation2 = new List<byte>();
                                        for (var j = 0; j < 1; j++) getLocation2.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GET_Location2EnableRequest, getLocation2);
                                        break;
                                    case 0xA0:
                                        // 7-byte records (4 ASCII + 3 version bytes), as many as the board sends.
                                        var listLog = new List<byte>();
                                        // The length varies with the payload, with no padding and
                                        // no cut.
                                        for (var j = 0; j < len; j++) listLog.Add(_dpaDataTx.data[i + 6 + j]);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GET_ListLogRequest, listLog);
                                        break;
                                    case 0xA1:
                                        var registers = new List<byte>();
                                        for (var j = 0; j < 4; j++) registers.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GET_DevicesRegistersRequest, registers);
                                        break;
                                    // The acknowledgements of the 0xC7 and 0xCD set requests are
                                    // reported with null.
                                    case 0xC0 + 0x07:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SetE1DigitosLocais, null);
                                        break;
                                    case 0xC0 + 0x0D:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SET_Location2EnableRequest, null);
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetE1Error:
                                        var getE1Error = new List<byte>();
                                        for (var j = 0; j < 1; j++) getE1Error.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetE1Error, getE1Error);
                                        break;
                                    case PCOPacket._value_Pco_header_function_DiagMessage:
                                        var diagMessage = new List<byte>();
                                        for (var j = 0; j < 80; j++) diagMessage.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.DiagMessage,
                                                diagMessage);
                                        break;
                                    case PCOPacket._value_Pco_Function_GetE1ChangeStatusOnAnswer:
                                        var getStatusChange = new List<byte>();
                                        for (var j = 0; j < 1; j++) getStatusChange.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.GetChangeStatusAnswer,
                                                getStatusChange);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_RetIIErase:
                                        var retErase = new List<byte>();
                                        for (var j = 0; j < 2; j++) retErase.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.RetIICErase, retErase);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_RetIIWrite:
                                        var retWrite = new List<byte>();
                                        for (var j = 0; j < 2; j++) retWrite.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.RetIICWrite, retWrite);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_RetIIRead:
                                        var retRead = new List<byte>();
                                        for (var j = 0; j < 66; j++) retRead.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.RetIICRead, retRead);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_IIRead:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.IICRead, null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_IIErase:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.IICErase, null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_IIWrite:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.IICWrite, null);
                                        break;
                                    // 0x8A. This is the same code and size as the PCT StatusGSM
                                    // reply, so listeners cannot tell which layer it came from.
                                    case 0x0a + 0x80:
                                        var statusGSM = new List<byte>();
                                        for (var j = 0; j < 30; j++) statusGSM.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.StatusGSM, statusGSM);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_GetPriorProviders:
                                        var getPriorOut = new List<byte>();
                                        for (var j = 0; j < 20; j++) getPriorOut.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetPriorOut,
                                                getPriorOut);
                                        break;
                                    case 0x96:
                                    case 0x97:
                                    case 0x98:
                                        var getPrior = new List<byte>();
                                        // Code 0x98 reads 1 byte, and 0x96 and 0x97 read 10. The
                                        // command is found by offset, so 0x97 reports
                                        // OP_PRIOR_OPERADORE_READ + 1.
                                        for (var j = 0; j < (_dpaDataTx.data[i + 1] == 0x98 ? 1 : 10); j++) getPrior.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.OP_PRIOR_OPERADORE_READ + (_dpaDataTx.data[i + 1] - 0x96), getPrior);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_GetEnablePortabilidade:
                                        var getEnablePortabilidade = new List<byte>();
                                        for (var j = 0; j < 1; j++)
                                            getEnablePortabilidade.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetEnablePortabilidade,
                                                getEnablePortabilidade);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_GetDisableSmartSearch:
                                        var getDisableSmartSearch = new List<byte>();
                                        for (var j = 0; j < 1; j++)
                                            getDisableSmartSearch.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetDisableSmartSearch,
                                                getDisableSmartSearch);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetMac:
                                        // Set acknowledgements here are reported with null rather
                                        // than a list.
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SetMac, null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetIp:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SetIpMaskGateway, null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetPort:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SetPort, null);
                                        break;
                                    case PCOPacket._value_Pco_Function_READFPGAADRESS:
                                        var readDebugFPGA = new List<byte>();
                                        // 0x83 is 131 bytes, the same size as the WriteFPGADebug
                                        // request.
                                        for (var j = 0; j < 0x83; j++) readDebugFPGA.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.ReadFPGADebug,
                                                readDebugFPGA);
                                        break;
                                    case PCOPacket._value_Pco_Function_WRITEFPGAADRESS:
                                        var writeDebugFPGA = new List<byte>();
                                        for (var j = 0; j < 3; j++) writeDebugFPGA.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.WriteFPGADebug,
                                                writeDebugFPGA);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetE1Diagnostico:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.SetE1Diagnostico,
                                                null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetE1Config:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SetE1Config,
                                                null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetE1NrPbx:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SetE1NrPbx,
                                                null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetE1RamalBase:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.SetE1RamalBase,
                                                null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetE1RamalPadrao:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.SetE1RamalPadrao,
                                                null);
                                        break;
                                    case PCOPacket._value_Pco_Header_Function_SetE1LevelTX:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.SetE1LevelTX,
                                                null);
                                        break;
                                    case PCOPacket._value_Pco_Function_SetE1ChangeStatusOnAnswer:
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(
                                                Enumeradores.MCRequestCommands.SetChangeStatusAnswer,
                                                null);
                                        break;
                                    case PCOPacket._value_Pco_header_function_SetErrorMessageNumber:
                                        {
                                            if (OnResponseRequest != null)
                                            {
                                                // Unlike the other set acknowledgements, this one is
                                                // reported with an empty list rather than null.
                                                OnResponseRequest(Enumeradores.MCRequestCommands.SetErrorMessageNumber, new List<byte>());
                                            }
                                        }
                                        break;
                                    case PCOPacket._value_Pco_header_function_GetErrorMessageNumber:
                                        {
                                            var errorNumber = new List<byte>();
                                            // Eight bytes, the same size as the
                                            // SetErrorMessageNumber request.
                                            for (var j = 0; j < 8; j++) errorNumber.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                            if (OnResponseRequest != null)
                                                OnResponseRequest(
                                                    Enumeradores.MCRequestCommands.GetErrorMessageNumber,
                                                    errorNumber);
                                        }
                                        break;
                                }
                            }
                                catch (Exception ex)
                                {
                                    // The log entry names the method and the device address. The
                                    // frame is still dropped by the caller.
                                    Logger.Error(ex, Logger.ErrorLevel.Low, $"PcoPacketTx.IP {IP}");
                                }
                            }

                            return (i + outPutDpaLength);
                        }

                        i = i + 1;
                        return (i);
                    }

                    return (i);
                }

            return (i);
        }

        /// <summary>
        /// Builds a PCO frame of up to 0xC8 (200) bytes, so the payload can be at most 193 bytes,
        /// and sends it as DPA application 0x82.
        /// </summary>
        private void PcoPacketRx()
        {
            var packet = new byte[PCOPacket._size_Pco_Packet_Rx];

            // The 200-byte limit allows payloads of up to 193 bytes. The largest PCO request
            // MGRequest builds is 131 bytes.
            if (PCOPacket._size_Pco_Packet_Rx < (6 + _pcoDataRx.dataLength + 1))
                return;
            packet[0] = PCOPacket._value_Pco_Header_StartCode;
            packet[1] = _pcoDataRx.Function;
            packet[2] = 0x00;
            var temp = _pcoDataRx.dataLength / 0x100;
            packet[3] = Convert.ToByte(temp);
            packet[4] = Convert.ToByte(_pcoDataRx.dataLength - 256 * temp);
            byte checkSum = 0;
            for (var i = 0; i < 5; i++) checkSum += packet[i];
            packet[5] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            var txLength = 6;
            if (_pcoDataRx.dataLength > 0)
                Array.ConstrainedCopy(_pcoDataRx.data, 0, packet, 6, _pcoDataRx.dataLength);

            checkSum = 0;
            for (var i = 6; i < 6 + _pcoDataRx.dataLength; i++) checkSum += packet[i];
            packet[6 + _pcoDataRx.dataLength] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            txLength += _pcoDataRx.dataLength + 1;

            if ((_dpaDataRx.data.Length - _dpaDataRx.dataLength) >= txLength)
            {
                Array.ConstrainedCopy(packet, 0, _dpaDataRx.data, _dpaDataRx.dataLength, txLength);
                _dpaDataRx.dataLength += txLength;
                _dpaDataRx.AppCode = DPAPacket._value_Dpa_Header_AppCode_RxConfig;
                DpaPacketRx();
                // Cleared only when the frame fit in _dpaDataRx.
                _pcoDataRx.dataLength = 0;
            }
        }

        /// <summary>
        /// Parses PFI (firmware) frames. The rules are as in TcpPacketTx. The braceless if and else
        /// pair the same way as in the other parsers.
        /// </summary>
        private int PfiPacketTx()
        {
            var i = 0;
            var outPutDpaLength = 0;
            for (; i < _dpaDataTx.dataLength; i++)
                if (_dpaDataTx.data[i].Equals(PFIPacket._value_Pfi_Header_StartCode)) // Start of packet
                {
                    if (_dpaDataTx.dataLength - i >= 6)
                    {
                        byte checkSum = 0;
                        for (var j = i; j < i + 5; j++) checkSum += _dpaDataTx.data[j];
                        if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) == _dpaDataTx.data[i + 5])
                        {
                            var len = _dpaDataTx.data[i + 3] * 0x100 + _dpaDataTx.data[i + 3 + 1];
                            if (len > 0)
                                if (_dpaDataTx.dataLength - i - 6 >= len + 1)
                                {
                                    checkSum = 0;
                                    for (var j = i + 6; j < i + 6 + len; j++)
                                    {
                                        checkSum += _dpaDataTx.data[j];
                                    }

                                    if (((byte) ((checkSum ^ 0xFF) + 1) & 0xFF) ==
                                        _dpaDataTx.data[i + 6 + len])
                                    {
                                        outPutDpaLength += 6 + len + 1;
                                    }
                                    else //Erro no Checksum
                                    {
                                        i = i + 1;
                                        return (i);
                                    }
                                }
                                else return (i);
                            else
                                outPutDpaLength += 6;

                            // Byte 2 must be 0, as at the other layers, before the function code
                            // is dispatched.
                            if (_dpaDataTx.data[i + 2].Equals(0x00))
                            {
                                List<byte> sendData;
                                // An exception from a listener is logged and the frame is still
                                // consumed, so it is not dispatched again on the next receive.
                                try
                                {
                                switch (_dpaDataTx.data[i + 1])
                                {
                                    //- Erase (Firmware update)
                                    case PFIPacket._value_Pfi_Header_Function_ExeErase:
                                        // Erase and write acknowledgements are reported with an
                                        // empty list, not null.
                                        sendData = new List<byte>();
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.ExeErase, sendData);
                                        break;
                                    //- Read (Firmware update)
                                    case PFIPacket._value_Pfi_Header_Function_GetRead:
                                        sendData = new List<byte>();
                                        // 134 bytes, the same size as the SetWrite payload
                                        // MGRequest sends.
                                        const int length = 134;
                                        for (var j = 0; j < length; j++)
                                            sendData.Add(j < len ? _dpaDataTx.data[i + 6 + j] : (byte) 0);
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.GetRead, sendData);
                                        break;
                                    //- Write (Firmware update)
                                    case PFIPacket._value_Pfi_Header_Function_SetWrite:
                                        sendData = new List<byte>();
                                        if (OnResponseRequest != null)
                                            OnResponseRequest(Enumeradores.MCRequestCommands.SetWrite, sendData);
                                        break;
                                }
                            }
                                catch (Exception ex)
                                {
                                    Logger.Error(ex, Logger.ErrorLevel.Low, $"PfiPacketTx.IP {IP}");
                                }
                            }

                            return (i + outPutDpaLength);
                        }

                        i = i + 1;
                        return (i);
                    }

                    return (i);
                }

            return (i);
        }

        /// <summary>
        /// Builds a PFI frame of up to 0x258 (600) bytes, so the payload can be at most 593 bytes,
        /// and sends it as DPA application 0x83.
        /// </summary>
        private void PfiPacketRx()
        {
            var packet = new byte[PFIPacket._size_Pfi_Packet_Rx];

            // The 600-byte limit allows payloads of up to 593 bytes. SetWrite uses 134.
            if (PFIPacket._size_Pfi_Packet_Rx < (6 + _pfiDataRx.dataLength + 1))
                return;
            packet[0] = PFIPacket._value_Pfi_Header_StartCode;
            packet[1] = _pfiDataRx.Function;
            packet[2] = 0x00;
            var temp = _pfiDataRx.dataLength / 0x100;
            packet[3] = Convert.ToByte(temp);
            packet[4] = Convert.ToByte(_pfiDataRx.dataLength - 256 * temp);
            byte checkSum = 0;
            for (var i = 0; i < 5; i++) checkSum += packet[i];
            packet[5] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            var txLength = 6;
            if (_pfiDataRx.dataLength > 0)
                Array.ConstrainedCopy(_pfiDataRx.data, 0, packet, 6, _pfiDataRx.dataLength);

            checkSum = 0;
            for (var i = 6; i < 6 + _pfiDataRx.dataLength; i++) checkSum += packet[i];
            packet[6 + _pfiDataRx.dataLength] = Convert.ToByte(((checkSum ^ 0xFF) + 1) & 0xFF);
            txLength += _pfiDataRx.dataLength + 1;

            if ((_dpaDataRx.data.Length - _dpaDataRx.dataLength) >= txLength)
            {
                Array.ConstrainedCopy(packet, 0, _dpaDataRx.data, _dpaDataRx.dataLength, txLength);
                _dpaDataRx.dataLength += txLength;
                // PFI frames go out under their own DPA application code, set on the whole
                // _dpaDataRx buffer.
                _dpaDataRx.AppCode = DPAPacket._value_Dpa_Header_AppCode_RxFirmware;
                DpaPacketRx();
                _pfiDataRx.dataLength = 0;
            }
        }

        /// <summary>
        /// Passes the whole debug buffer to listeners as one message, with no framing. It always
        /// returns 0, so the loop in DpaPacketTx runs this once per DPA frame.
        /// </summary>
        private int DbgPacketTx()
        {
            var data = new List<byte>();
            int position;
            // Copies every byte buffered in _dpaDataTx, including any partial PCT, PCO or PFI
            // frame left there earlier.
            for (position = 0; position < _dpaDataTx.dataLength; position++) data.Add(_dpaDataTx.data[position]);

            // An exception from a listener is logged and the data is still consumed.
            try
            {
            // An empty buffer is not reported.
            if (_dpaDataTx.dataLength > 0)
                if (OnResponseRequest != null)
                    OnResponseRequest(Enumeradores.MCRequestCommands.DebugMessage, data);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.Low, $"DbgPacketTx.IP {IP}");
            }

            // The returned 0 tells the cutting loop in DpaPacketTx that nothing more can be cut.
            return 0;
        }
        #endregion
    }
}
