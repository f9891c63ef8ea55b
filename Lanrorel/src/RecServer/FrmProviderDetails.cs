/*
 * Edits a network board's settings through a WCF service rather than directly. The form connects
 * to the service, lists its boards, and on "Adicionar" has the service connect to the chosen IP
 * and port, then asks the board for its MAC, port, network settings, ID, portability flag, SMS
 * number and firmware. ListenForData polls the service on a pool thread and passes each reply for
 * that board to provider_OnResponseRequest, which fills the boxes and records the answered
 * command. Two 500 ms timers compare those records with the pending requests, resend what is
 * missing every 2 seconds and give up after 10 seconds. "Enviar" writes MAC, IP/mask/gateway and
 * port back, then resets the board.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanrorel.ChannelControl;
using Lanrorel.ContractsWCF;
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Driver.Interfaces;
using Lanrorel.RecUtils;
using Lanrorel.Utils;
using System.Drawing.Design;

namespace Lanrorel.RecServer {
    public partial class FrmProviderDetails : Form {
        /// <summary>
        /// Save writes the IP and port boxes into this object. In the parameterized constructor it
        /// is built from the passed provider.
        /// </summary>
        public Provider _newModule;
        private Guid _guid;
        public bool saved;
        /// <summary>
        /// Holds the values read from the board: provider_OnResponseRequest overwrites its Mac, IP,
        /// Mask, Gateway and Port. timerToGetRequisits_Tick compares its Mac with txtMac to decide
        /// whether Enviar starts enabled. After the parameterized constructor it is the same object
        /// as _newModule.
        /// </summary>
        private readonly Provider _oldModule;

        /// <summary>
        /// Only StartConnection creates and uses this provider instance.
        /// </summary>
        private IAudioProvider _provider;
        /// <summary>
        /// Token for the Connect task that StartConnection starts.
        /// </summary>
        private CancellationTokenSource _ct;

        /// <summary>
        /// Set by TestConnection from the port box. SaveCurrentConfig writes it back to the config
        /// file.
        /// </summary>
        private int _portToConnect;
        /// <summary>
        /// Set by TestConnection. Every command goes to this address, and ListenForData only
        /// forwards replies whose Ip equals it.
        /// </summary>
        private string _ipToConnect;
        /// <summary>
        /// Filled by the GetDeviceID reply. It is "" when the board answers with all 0xFF bytes or
        /// has not answered. btCfgPortabilidade_Click passes it to the portability form.
        /// </summary>
        private string _deviceID;

        /// <summary>
        /// True from "Adicionar" until the network-settings reply arrives or the Get batch fails.
        /// While it is true, the TextChanged handlers do not enable Enviar as replies fill the
        /// boxes.
        /// </summary>
        private bool _seeking;
        /// <summary>
        /// True while a Set batch runs. It blocks the same button logic as _seeking, and
        /// timerToSetRequisits_Tick clears it when the batch ends.
        /// </summary>
        private bool _sending;
        /// <summary>
        /// Four dot-separated groups of 0 to 255 between word boundaries. IsMatch is not anchored,
        /// so it succeeds when such an address appears anywhere in the trimmed text.
        /// </summary>
        private readonly Regex _regexIp;

        //Controle Get
        private List<MCRequestCommands> _commandRequestGet;
        /// <summary>
        /// Get commands answered in the current batch; TestConnection clears it.
        /// provider_OnResponseRequest adds to it from ListenForData's pool thread, and the UI timer
        /// reads it.
        /// </summary>
        private readonly List<MCRequestCommands> _commandReturnGet;
        /// <summary>
        /// Deadline of the Get batch, 10 seconds after TestConnection starts it.
        /// </summary>
        private DateTime _dtWaitRequestGet;
        /// <summary>
        /// Earliest time of the next Get resend. Each resend moves it 2 seconds ahead.
        /// </summary>
        private DateTime _dtResendRequestGet;

        //Controle Set
        private List<MCRequestCommands> _commandRequestSet;
        /// <summary>
        /// Set acknowledgements (ChangeNetMac, ChangeNetIp, ChangeNetPort) received in the current
        /// Set batch; SendSettings clears it.
        /// </summary>
        private readonly List<MCRequestCommands> _commandReturnSet;
        /// <summary>
        /// Deadline of the Set batch, 10 seconds after SendSettings.
        /// </summary>
        private DateTime _dtWaitRequestSet;
        /// <summary>
        /// Earliest time of the next Set resend.
        /// </summary>
        private DateTime _dtResendRequestSet;

        /// <summary>
        /// Set first thing in FormClosing, so the Leave validators return at once instead of
        /// showing message boxes and refocusing while the form closes.
        /// </summary>
        private bool ClosingForm;

        public event AudioProviderConfigEventHandler OnRequestConfig;


        #region ToRemote
        /// <summary>
        /// Built by btConnectToService_Click for the typed service host and port. Closed on
        /// disconnect, on close, and by btClose_Click.
        /// </summary>
        private ChannelFactory<IServiceWCF> channelFactory;
        /// <summary>
        /// The single channel. Every service call on this form, and the sub-forms it opens, goes
        /// through it.
        /// </summary>
        private IServiceWCF serviceWcf;


        /// <summary>
        /// Last list returned by GetAllDevices. Its order matches the entries of cbItems.
        /// </summary>
        List<Device> devices = new List<Device>();
        /// <summary>
        /// MACs already generated by this window. The MAC generator skips them so two boards added
        /// here do not get the same address.
        /// </summary>
        List<string> currentMac = new List<string>();

        /// <summary>
        /// Service address from the last connect attempt. SaveCurrentConfig writes it to
        /// ServiceDNS.
        /// </summary>
        string _ipToService = "localhost";
        int _portToService = 5003;
        /// <summary>
        /// Cancels ListenForData. A cancelled source cannot be reused, so each restart of the
        /// listener creates a new one.
        /// </summary>
        CancellationTokenSource _ctTask = new CancellationTokenSource();
        /// <summary>
        /// Value of ServiceConnected as last seen by timerServiceCon_Tick, used to detect the
        /// change from connected to disconnected.
        /// </summary>
        bool LastStateServiceConnection = false;
        /// <summary>
        /// Set from the service's TestConnection result on connect. Set false on disconnect, on a
        /// failed connect, and when ListenForData's service call fails.
        /// </summary>
        bool ServiceConnected = false;

        #endregion

        /// <summary>
        /// Default constructor: _newModule and _oldModule are two separate empty Provider objects.
        /// </summary>
        public FrmProviderDetails() {
            InitializeComponent();
            _newModule = new Provider();
            _oldModule = new Provider();

            _regexIp = new Regex(
                @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");

            _commandRequestGet = new List<MCRequestCommands>();
            _commandReturnGet = new List<MCRequestCommands>();
            _commandRequestSet = new List<MCRequestCommands>();
            _commandReturnSet = new List<MCRequestCommands>();
        }

        /// <summary>
        /// Copies the given provider into a new Provider and into the boxes. The lists and the
        /// regex are created before provider is read, so they exist even when reading provider
        /// throws; the error is only logged and the form is still built.
        /// </summary>
        public FrmProviderDetails(Provider provider) {
            InitializeComponent();
            try {
                _regexIp = new Regex(
                    @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");

                _commandRequestGet = new List<MCRequestCommands>();
                _commandReturnGet = new List<MCRequestCommands>();
                _commandRequestSet = new List<MCRequestCommands>();
                _commandReturnSet = new List<MCRequestCommands>();

                _newModule = new Provider(provider.IP, provider.Port, provider.Name, provider.Mask, provider.Gateway, provider.Mac);
                txtIP.Text = provider.IP;
                // "D" gives plain decimal digits, e.g. 10000 becomes "10000", which fits the
                // five-digit mask.
                mskTxtPort.Text = provider.Port.ToString("D");
                txtMask.Text = provider.Mask;
                txtGateway.Text = provider.Gateway;
                txtMac.Text = provider.Mac;

                // Both fields now refer to one object, so values the board reports into _oldModule
                // are also seen through _newModule.
                _oldModule = _newModule;
            } catch (Exception ex) {
                Utils.Logger.Error(ex, "ProviderDetails", Utils.Logger.ErrorLevel.High);
            }
        }

        /// <summary>
        /// Hides billing and auto-test until a board is added (TestConnection shows them), then
        /// loads the last board and service addresses and connects.
        /// </summary>
        private void FrmProviderDetails_Load(object sender, EventArgs e) {
            try {
                btAutoTest.Visible = false;
                btAutoTest.Enabled = false;
                cbBilhetagem.Visible = false;
                cbBilhetagem.Enabled = false;



                _seeking = false;
                _sending = false;
                btnSendSettings.Enabled = false;

                //Carrega os dados da enterface para se conectar com o serviço
                txtIP.Text = ConfigurationManager.AppSettings["IP"];
                // These AppSettings values replace whatever the constructor put into the IP and
                // port boxes. Setting the boxes fires their TextChanged handlers, which also
                // filter the text.
                mskTxtPort.Text = ConfigurationManager.AppSettings["Port"];
                txtServiceDNS.Text = ConfigurationManager.AppSettings["ServiceDNS"];
                txtServicePort.Text = ConfigurationManager.AppSettings["ServicePort"];



                // Connects at once with the saved address. A failure only shows on
                // lblMessageService through that method's own catch.
                btConnectToService_Click(sender, new EventArgs());
            } catch (Exception ex) {
                Utils.Logger.Error(ex, Logger.ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Stops both request timers before closing, so no tick sends through a closing channel.
        /// The listener is cancelled and given 100 ms to see it before the factory closes.
        /// </summary>
        private void FrmProviderDetails_FormClosing(object sender, FormClosingEventArgs e) {
            ClosingForm = true;
            timerToGetRequisits.Stop();
            timerToSetRequisits.Stop();
            if (ServiceConnected) {
                _ctTask.Cancel();
                Thread.Sleep(100);
                channelFactory.Close();
            }
        }

        /// <summary>
        /// Enter (character 13) in the IP or port box runs "Adicionar"; other keys are left to the
        /// box.
        /// </summary>
        private void Enter_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 13)
                return;
            btnTestConnection_Click(new object(), new EventArgs());
            return;
        }

        /// <summary>
        /// "Adicionar": clears mask, gateway and MAC so the board's replies refill them. The tab
        /// control is disabled only for the call to TestConnection, which waits on the service's
        /// Connect; the rest of the batch runs later in timerToGetRequisits.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e) {
            if (!ServiceConnected) {
                SetControlText(txtMessages, "Sem comunicação com o serviço" + Environment.NewLine);
                return;
            }

            // Must be set before the boxes are cleared, or their TextChanged handlers would enable
            // Enviar through SendPropertyChanged.
            _seeking = true;
            txtMask.Text = "";
            txtGateway.Text = "";
            txtMac.Text = "";
            SetControlText(txtMessages, "- Buscando configurações..." + Environment.NewLine);

            label23.Text = "Aguarde...";
            tcProviderConfig.Enabled = false;
            TestConnection();
            tcProviderConfig.Enabled = true;

            label23.Text = "";
            txtMask.Enabled = true;
            txtGateway.Enabled = true;
            txtMac.Enabled = true;

            btnTestConnection.Enabled = true;
            return;
        }

        /// <summary>
        /// "Enviar": needs a live service and valid fields, then starts the Set batch. _sending is
        /// raised before SendSettings so edits during the batch leave Enviar disabled.
        /// </summary>
        private void btnSendSettings_Click(object sender, EventArgs e) {
            if (!ServiceConnected) {
                SetControlText(txtMessages, "Sem comunicação com o serviço." + Environment.NewLine);
                return;
            }
            if (!ValidateFields())
                return;


            _sending = true;
            SendSettings();
        }

        /// <summary>
        /// Validates and stores IP and port in _newModule and in the config file, then flags the
        /// result in saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            if (!ValidateFields())
                return;

            Save();
            saved = true;
        }

        /// <summary>
        /// Closes the channel the same way FormClosing does, then closes the form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            if (ServiceConnected) {
                _ctTask.Cancel();
                Thread.Sleep(100);

                channelFactory.Close();
            }
            Close();
        }

        #region Tratamento de WCF
        /// <summary>
        /// Cancels the listener even when not connected, then puts the controls back into the
        /// disconnected state so the user can edit the address and connect again.
        /// </summary>
        private void btServiceDesconnection_Click(object sender, EventArgs e) {
            try {
                _ctTask.Cancel();
                if (ServiceConnected) {
                    channelFactory.Close();
                    ServiceConnected = false;
                    Thread.Sleep(100);
                }
                lblMessageService.Text = "Desconectado";
                lblMessageService.ForeColor = Color.Red;

                txtServiceDNS.Enabled = true;
                txtServicePort.Enabled = true;
                gbServiceConfig.Enabled = false;
                btConnectToService.Enabled = true;
                btServiceDesconnection.Enabled = false;
            }catch(Exception ex){
                // A ChannelTerminatedException from Close is not shown; any other error is shown
                // in a message box.
                if(ex is ChannelTerminatedException == false)
                    MessageBox.Show(ex.Message);
            }
        }

        private void tabService_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Picking a board copies its name, IP and port into the boxes and runs "Adicionar" for it.
        /// Errors are ignored, e.g. a SelectedIndex of -1 after the list is cleared throws when
        /// devices is indexed.
        /// </summary>
        private void cbItems_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                txtNome.Text = devices[cbItems.SelectedIndex].Name;
                txtIP.Text = devices[cbItems.SelectedIndex].IP;
                mskTxtPort.Text = devices[cbItems.SelectedIndex].Port.ToString("0");
                btnTestConnection_Click(sender, new EventArgs());
            } catch (Exception) {
            }
        }


        private void btBuscar_Click(object sender, EventArgs e) {

        }
        #endregion

        /// <summary>
        /// The sub-form gets the shared channel and this board's IP. The listener is cancelled
        /// first and given 200 ms to stop, then restarted with a new token source after the dialog
        /// closes.
        /// </summary>
        private void btConfigPrior_Click(object sender, EventArgs e) {
            SubForm.PriorConfig f = new SubForm.PriorConfig(serviceWcf, _ipToConnect);
            _ctTask.Cancel();
            Thread.Sleep(200);
            f.ShowDialog(this);
            _ctTask = new CancellationTokenSource();
            Task.Factory.StartNew(ListenForData, _ctTask.Token);
        }

        private void chEnablePrior_CheckedChanged(object sender, EventArgs e) {

        }

        private void FrmProviderDetails_FormClosed(object sender, FormClosedEventArgs e) {

        }

        /// <summary>
        /// Opens the portability form with the ID read from the board, which may be "". The using
        /// block disposes the form after the dialog closes.
        /// </summary>
        private void btCfgPortabilidade_Click(object sender, EventArgs e) {

            using (SubForm.frmConfigPortabilidade f = new SubForm.frmConfigPortabilidade(serviceWcf, _deviceID)) {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Enter sends the typed number when it has at least 8 digits and otherwise reads the
        /// number from the board; both only happen when the board is active. Other keys: only
        /// digits, backspace (8) and delete (127) are let through.
        /// </summary>
        private void txtSMSNumber_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == 13) {
                if (ServiceConnected && DeviceActive(_ipToConnect)) {
                    if (txtSMSNumber.Text.Length >= 8) {
                        // Pads to 16 hex digits with 'f' and packs each pair into one byte:
                        // "12345678" becomes "12345678ffffffff", sent as 12 34 56 78 FF FF FF FF.
                        string str = txtSMSNumber.Text.PadRight(16, 'f');
                        List<byte> data = new List<byte>();
                        for (int i = 0; i < str.Length; i += 2) {
                            data.Add(Convert.ToByte(str.Substring(i, 2), 16));
                        }

                        SendDataProtected(_ipToConnect, MCRequestCommands.SetSMSNumber, data);
                    }
                    else
                        SendDataProtected(_ipToConnect, MCRequestCommands.GetSMSNumber, null);

                }
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9') {
                if (e.KeyChar != 8 && e.KeyChar != 127)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Asks the board for its stored SMS number; the reply fills txtSMSNumber.
        /// </summary>
        private void btLoadSMSNumber_Click(object sender, EventArgs e) {
            if (ServiceConnected && DeviceActive(_ipToConnect)) {
                SendDataProtected(_ipToConnect, MCRequestCommands.GetSMSNumber, null);
            }
        }

        /// <summary>
        /// Sends the number packed as in txtSMSNumber_KeyPress, without the 8-digit minimum. An odd
        /// count such as "123456789" puts its last digit in the high half of a byte: 12 34 56 78 9F
        /// FF FF FF.
        /// </summary>
        private void btAltSMSNumber_Click(object sender, EventArgs e) {
            if (ServiceConnected && DeviceActive(_ipToConnect)) {
                string str = txtSMSNumber.Text.PadRight(16, 'f');
                List<byte> data = new List<byte>();
                for (int i = 0; i < str.Length; i += 2) {
                    data.Add(Convert.ToByte(str.Substring(i, 2), 16));
                }

                SendDataProtected(_ipToConnect, MCRequestCommands.SetSMSNumber, data);

            }
        }

        /// <summary>
        /// Clears _deviceID, sends GetDeviceID and polls every 10 ms for up to 3 seconds while the
        /// reply handler fills it. It returns "" on timeout, on an all-0xFF reply or on an error.
        /// </summary>
        private string GetDeviceID() {
            try {

                _deviceID = "";
                SendDataProtected(_ipToConnect, MCRequestCommands.GetDeviceID, null);
                DateTime limit = DateTime.Now.AddSeconds(3);

                while (_deviceID == "" && DateTime.Now < limit)
                    Thread.Sleep(10);
                return _deviceID;
            }
            catch (Exception) {
                return "";
            }
        }



        #region Comunicação
        /// <summary>
        /// Runs the update on the UI thread when called from another thread. txtMessages is
        /// appended to with a line break added; any other control has its text replaced. Callers
        /// that already end with Environment.NewLine therefore leave an empty line in the log.
        /// </summary>
        delegate void SetControlTextCallback(Control control, string text);
        private void SetControlText(Control control, string text) {
            if (control.InvokeRequired) {
                Invoke(new SetControlTextCallback(SetControlText), new object[] { control, text });
            }
            else {

                if (control == txtMessages) {
                    control.Text += text + Environment.NewLine;
                }
                else {
                    control.Text = text;
                }
            }
        }

        /// <summary>
        /// Runs every 500 ms while a Get batch is pending. It first drops the commands already
        /// answered. It then resends the remaining ones at most once every 2 seconds, tracked by
        /// _dtResendRequestGet. It stops when all are answered (success) or when _dtWaitRequestGet
        /// has passed (failure).
        /// </summary>
        private void timerToGetRequisits_Tick(object sender, EventArgs e) {
            // With nothing pending, a tick does nothing.
            if (_commandRequestGet.Count == 0)
                return;

            if (_commandRequestGet.Count > 0) {
                // Drops every command whose reply was recorded, so only unanswered ones are
                // resent.
                if (_commandReturnGet.Contains(MCRequestCommands.ChangeMAC))
                    _commandRequestGet.Remove(MCRequestCommands.ChangeMAC);
                if (_commandReturnGet.Contains(MCRequestCommands.ChangePort))
                    _commandRequestGet.Remove(MCRequestCommands.ChangePort);
                if (_commandReturnGet.Contains(MCRequestCommands.ChangeNetSettings))
                    _commandRequestGet.Remove(MCRequestCommands.ChangeNetSettings);
                if (_commandReturnGet.Contains(MCRequestCommands.GetDeviceID))
                    _commandRequestGet.Remove(MCRequestCommands.GetDeviceID);
                if (_commandReturnGet.Contains(MCRequestCommands.EnablePrior))
                    _commandRequestGet.Remove(MCRequestCommands.EnablePrior);
                if (_commandReturnGet.Contains(MCRequestCommands.GetSMSNumber))
                    _commandRequestGet.Remove(MCRequestCommands.GetSMSNumber);
                if (_commandReturnGet.Contains(MCRequestCommands.GetFirmWare))
                    _commandRequestGet.Remove(MCRequestCommands.GetFirmWare);

                // The first tick after TestConnection resends at once, because _dtResendRequestGet
                // was set to that moment.
                if (_dtResendRequestGet <= DateTime.Now) {
                    _dtResendRequestGet = DateTime.Now.AddSeconds(2);
                    if (_commandRequestGet.Contains(MCRequestCommands.ChangeMAC)) {
                        SendDataProtected(_ipToConnect, MCRequestCommands.ChangeMAC);
                    }
                    if (_commandRequestGet.Contains(MCRequestCommands.ChangePort)) {
                        SendDataProtected(_ipToConnect, MCRequestCommands.ChangePort);
                    }
                    if (_commandRequestGet.Contains(MCRequestCommands.ChangeNetSettings)) {
                        SendDataProtected(_ipToConnect, MCRequestCommands.ChangeNetSettings);
                    }
                    if (_commandRequestGet.Contains(MCRequestCommands.GetDeviceID)) {
                        SendDataProtected(_ipToConnect, MCRequestCommands.GetDeviceID);
                    }
                    if (_commandRequestGet.Contains(MCRequestCommands.EnablePrior)) {
                        SendDataProtected(_ipToConnect, MCRequestCommands.EnablePrior);
                    }
                    if (_commandRequestGet.Contains(MCRequestCommands.GetSMSNumber)) {
                        SendDataProtected(_ipToConnect, MCRequestCommands.GetSMSNumber);
                    }
                    if (_commandRequestGet.Contains(MCRequestCommands.GetFirmWare)) {
                        SendDataProtected(_ipToConnect, MCRequestCommands.GetFirmWare);
                    }
                }
            }

            if ((_commandRequestGet.Count < 1) || (_dtWaitRequestGet < DateTime.Now)) {
                if (_commandRequestGet.Count < 1) {
                    // Enviar starts enabled only when txtMac differs from the MAC the board
                    // reported, i.e. when a new MAC was generated. Example: the board reports
                    // 00-04-9F-00-AB-2D and txtMac shows 00-04-9F-00-AB-2E.
                    btnSendSettings.Enabled = (_oldModule.Mac != txtMac.Text);
                    SetControlText(txtMessages, "- A operação 'Adicionar' foi realizada com sucesso." + Environment.NewLine);
                    // On success the board and service addresses just used become the saved
                    // defaults for the next Load.
                    SaveCurrentConfig();
                }
                else {
                    btnSendSettings.Enabled = false;
                    // _seeking is cleared here only on failure; on success the network-settings
                    // reply has already cleared it.
                    _seeking = false;
                    SetControlText(txtMessages, "- A operação 'Adicionar' falhou, tente novamente." + Environment.NewLine);
                }
                timerToGetRequisits.Stop();
            }
        }

        /// <summary>
        /// Convert.ToInt32 is outside the try block; btnSave_Click's ValidateFields refuses a blank
        /// or out-of-range port first.
        /// </summary>
        private void Save() {
            // _newModule takes the values before the config file is written, so they are kept even
            // if writing the file fails.
            _newModule.IP = txtIP.Text;
            _newModule.Port = Convert.ToInt32(mskTxtPort.Text);

            try {

                SaveConfig();
                SetControlText(txtMessages, "- Dados salvos com sucesso" + Environment.NewLine);
            } catch (Exception) {
                MessageBox.Show("As configurações editadas não puderam ser salvas devido a um erro de autoridade" + Environment.NewLine + "Verifique o nível de permissão do usuário");
            }

        }
        #endregion

        #region Eventos do provedor

        /// <summary>
        /// Creates a local MG4C provider, subscribes its three events and connects on a pool task.
        /// An ip of null, or a port of 0 or less, falls back to _oldModule's address.
        /// </summary>
        [Obsolete]
        private void StartConnection(string ip = null, int port = -1, bool reconnect = true) {
            if (_provider == null || reconnect) {
                _provider = new MG4C();
                _provider.OnCantConnect += provider_OnCantConnect;
                _provider.OnResponseRequest += provider_OnResponseRequest;
                _provider.OnLostConnection += provider_OnLostConnection;
            }

            _ct = new CancellationTokenSource();
            var portCon = port > 0 ? port : _oldModule.Port;
            var ipCon = ip ?? _oldModule.IP;
            Task.Factory.StartNew(() => _provider.Connect(ipCon, portCon, _ct.Token, 5));
        }

        /// <summary>
        /// Called by the provider when it cannot connect; reports the provider's IP and port in the
        /// log box.
        /// </summary>
        private void provider_OnCantConnect(IAudioProvider audioProvider, object parameter = null) {
            SetControlText(txtMessages,
                "- Não foi possível se conectar ao módulo IP: \"" +
                audioProvider.IP +
                "\" e Porta: \"" +
                audioProvider.Port + "\"." + Environment.NewLine);
        }

        /// <summary>
        /// Called by the provider when the connection drops; reports its IP and port in the log
        /// box.
        /// </summary>
        private void provider_OnLostConnection(IAudioProvider audioProvider, object parameter = null) {
            SetControlText(txtMessages,
                "- A conexão com o módulo IP: \"" +
                audioProvider.IP +
                "\" e Porta: \"" +
                audioProvider.Port +
                "\" foi perdida. " + Environment.NewLine);
        }

        /// <summary>
        /// Runs on ListenForData's pool thread, so UI changes go through SetControlText or Invoke.
        /// Each Get case records its command once handled, and the Get timer then stops resending
        /// it; any exception is logged and leaves the command unrecorded.
        /// </summary>
        private void provider_OnResponseRequest(MCRequestCommands request, List<byte> data) {

            try {
                switch (request) {
                    case MCRequestCommands.ChangeMAC:
                        if (data != null && data.Count > 0) {
                            // A resend can bring several replies. Once ChangeMAC is recorded,
                            // later replies are ignored, so a second MAC is not generated.
                            if (_commandReturnGet.Contains(MCRequestCommands.ChangeMAC))
                                break;

                            // Gives upper-case hex bytes joined by '-', the 17-character form
                            // ValidateFields expects and timerToSetRequisits_Tick splits back.
                            string macAdress = BitConverter.ToString(data.ToArray());
                            _oldModule.Mac = macAdress;


                            // Verificação para gerar MAC inicial padrão do Equipamento

                            if (macAdress == "00-04-9F-00-AB-2D" || (currentMac.Contains(macAdress) && _oldModule.IP != txtIP.Text)) {
                                // A new MAC is made when the board reports this fixed MAC, or a
                                // MAC already handed out here while the IP box shows another
                                // address. Generation always starts from this fixed value, not
                                // from the MAC read, so the first result is 00-04-9F-00-AB-2E
                                // unless it was taken.
                                var mac = "00-04-9F-00-AB-2D";

                                var list = mac.Split('-').ToList();

                                byte[] array = list.ConvertAll(x => Convert.ToByte(x, 16)).ToArray();

                                // Increments the MAC as a 48-bit number, carrying into the next
                                // byte when a byte wraps to 0. Example: ...-AB-2D becomes
                                // ...-AB-2E, and ...-AB-FF becomes ...-AC-00. The loop repeats
                                // while the result is in currentMac, the MACs this window gave before.
                                do {
                                    array[5]++;
                                    if (array[5] == 0) {
                                        array[4]++;
                                        if (array[4] == 0) {
                                            array[3]++;
                                            if (array[3] == 0) {
                                                array[2]++;
                                                if (array[2] == 0) {
                                                    array[1]++;
                                                    if (array[1] == 0) {
                                                        array[0]++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    macAdress = BitConverter.ToString(array);
                                } while (currentMac.Contains(macAdress));
                                // Remembered so the next board added in this window gets the
                                // following free value.
                                currentMac.Add(macAdress);
                            }

                            SetControlText(txtMac, macAdress);
                            _commandReturnGet.Add(MCRequestCommands.ChangeMAC);
                        }
                        break;

                    // Expects at least 12 bytes: IP, mask and gateway, 4 bytes each, printed as
                    // decimals. Example: 10, 1, 1, 162 builds "10.1.1.162." and the trailing dot
                    // is removed. A short or null reply throws here; the error text goes to the
                    // log box and the command stays pending.
                    case MCRequestCommands.ChangeNetSettings:
                        try {
                            List<byte> l = data.GetRange(0, 4);
                            string s = l.Aggregate("", (current, item) => current + (item + "."));
                            _oldModule.IP = s.Remove(s.Length - 1, 1);
                            SetControlText(txtIP, _oldModule.IP);

                            l = data.GetRange(4, 4);
                            s = l.Aggregate("", (current, item) => current + (item + "."));
                            _oldModule.Mask = s.Remove(s.Length - 1, 1);
                            SetControlText(txtMask, _oldModule.Mask);

                            l = data.GetRange(8, 4);
                            s = l.Aggregate("", (current, item) => current + (item + "."));
                            _oldModule.Gateway = s.Remove(s.Length - 1, 1);
                            SetControlText(txtGateway, _oldModule.Gateway);

                            // The boxes are filled, so later edits may enable Enviar again.
                            _seeking = false;
                            _commandReturnGet.Add(MCRequestCommands.ChangeNetSettings);

                        } catch (Exception e) {
                            SetControlText(txtMessages, e.ToString());
                        }
                        break;

                    case MCRequestCommands.ChangePort:
                        if (data != null && data.Count > 0) {
                            // The bytes are reversed and then read little-endian, so the port
                            // arrives high byte first on a little-endian host. Example: 0x27, 0x10
                            // gives 0x2710 = 10000. This matches how timerToSetRequisits_Tick
                            // sends it.
                            string port1 = BitConverter.ToUInt16(data.AsEnumerable().Reverse().ToArray(), 0).ToString();
                            SetControlText(mskTxtPort, port1);
                            _oldModule.Port = Convert.ToInt32(port1);
                            _commandReturnGet.Add(MCRequestCommands.ChangePort);
                        }
                        break;

                    // The firmware text is decoded as UTF-8. The command is recorded even when the
                    // reply is empty, so an empty reply still completes the batch.
                    case MCRequestCommands.GetFirmWare:
                        if (data != null && data.Count > 0) {
                            SetControlText(txtFirmware, new System.Text.UTF8Encoding().GetString(data.ToArray()));
                        }
                        _commandReturnGet.Add(MCRequestCommands.GetFirmWare);
                        break;

                    // Acknowledgements of the Set batch carry no data to check; recording them
                    // lets timerToSetRequisits_Tick stop resending.
                    case MCRequestCommands.ChangeNetMac:
                        _commandReturnSet.Add(MCRequestCommands.ChangeNetMac);
                        SetControlText(txtMessages, "- Endereço MAC alterado.");
                        break;

                    case MCRequestCommands.ChangeNetIp:
                        _commandReturnSet.Add(MCRequestCommands.ChangeNetIp);
                        SetControlText(txtMessages, "- IP, Mask e Gateway alterados.");
                        break;

                    case MCRequestCommands.ChangeNetPort:
                        _commandReturnSet.Add(MCRequestCommands.ChangeNetPort);
                        SetControlText(txtMessages, "- Porta alterada.");
                        break;

                    #region Config. Prior
                    case MCRequestCommands.EnablePrior:
                        if (data != null && data.Count > 0) {
                            // Only bit 0 of the first byte counts. Setting Checked raises
                            // chEnablePortabilidade_CheckedChanged when the value changes, which
                            // sends the flag back to the board.
                            Invoke((MethodInvoker)delegate {
                                chEnablePortabilidade.Checked = ((data[0] & 0x01) == 0) ? false : true;
                            });

                            _commandReturnGet.Add(MCRequestCommands.EnablePrior);
                        }
                        break;
                    #endregion

                    case MCRequestCommands.GetDeviceID:
                        if (data != null && data.Count > 0) {
                            string ret = "";
                            // An all-0xFF reply means no ID is stored: _deviceID becomes "" and
                            // txtVersion keeps its text. The command is still recorded.
                            if (data.All(t => t == 0xff))
                                _deviceID = "";
                            else {
                                // Shows the first 8 bytes as 16 upper-case hex digits, e.g. 0A
                                // becomes "0A". A reply shorter than 8 bytes throws, and the outer
                                // catch logs it.
                                for (int i = 0; i < 8; i++)
                                    ret += Convert.ToString(data[i], 16).PadLeft(2, '0').ToUpperInvariant();

                                _deviceID = ret;
                                SetControlText(txtVersion, ret);
                            }
                            _commandReturnGet.Add(MCRequestCommands.GetDeviceID);
                        }
                        break;
                    case MCRequestCommands.GetSMSNumber:
                        if (data != null) {
                            string str = "";
                            // Turns 8 bytes into 16 hex digits and cuts at the first 'F', undoing
                            // the 'f' padding: 12 34 56 78 FF FF FF FF gives "12345678". A reply
                            // shorter than 8 bytes throws and is logged.
                            for (int i = 0; i < 8; i++) {
                                str += Convert.ToString(data[i], 16).PadLeft(2, '0').ToUpper();
                            }

                            if (str.Contains('F')) {
                                str = str.Remove(str.IndexOf('F'), str.Length - str.IndexOf('F'));
                            }

                            SetControlText(txtSMSNumber, str);
                            _commandReturnGet.Add(MCRequestCommands.GetSMSNumber);
                        }
                        break;
                    // Reset replies need no action.
                    case MCRequestCommands.Reset:
                        break;
                }
            } catch (Exception ex) {
                Utils.Logger.Error(ex, Logger.ErrorLevel.Medium);
            }
        }
        #endregion



        /// <summary>
        /// Writes the IP and port boxes, with the service address of the in-memory (read-only)
        /// AppSettings, into the exe's config file, then refreshes AppSettings. Each key must already exist
        /// in the file; otherwise Settings[key] is null, and the catch shows the permission
        /// message. Saving only the modified entries keeps the rest of the file.
        /// </summary>
        private void SaveConfig() {
            try {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings["IP"].Value = txtIP.Text;
                config.AppSettings.Settings["Port"].Value = mskTxtPort.Text;
                config.AppSettings.Settings["ServiceDNS"].Value = ConfigurationManager.AppSettings["ServiceDNS"];
                config.AppSettings.Settings["ServicePort"].Value = ConfigurationManager.AppSettings["ServicePort"];
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            } catch (Exception) {
                MessageBox.Show(@"Não foi possível salvar a configuração. Verifique se o usuário utilizado tem permissões de administrador.", @"Aviso");
            }
        }

        /// <summary>
        /// Persists the address actually connected to, not the text boxes. The in-memory
        /// AppSettings (read-only) are refreshed after, so later reads in this process see the same values.
        /// </summary>
        private void SaveCurrentConfig() {
            try {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings["IP"].Value = _ipToConnect;
                config.AppSettings.Settings["Port"].Value = _portToConnect.ToString("D");
                config.AppSettings.Settings["ServiceDNS"].Value = _ipToService;
                config.AppSettings.Settings["ServicePort"].Value = _portToService.ToString("D");
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            } catch (Exception) {
                MessageBox.Show(@"Não foi possível salvar a configuração. Verifique se o usuário utilizado tem permissões de administrador.", @"Aviso");
            }
        }

        #region Eventos da UI
        /// <summary>
        /// Keeps the log box scrolled to its last line after every append.
        /// </summary>
        private void txtMessages_TextChanged(object sender, EventArgs e) {
            txtMessages.SelectionStart = txtMessages.Text.Length;
            txtMessages.ScrollToCaret();
        }

        /// <summary>
        /// Warns and returns focus to the IP box when it holds no dotted IPv4 address.
        /// </summary>
        private void txtIP_Leave(object sender, EventArgs e) {
            if (ClosingForm)
                return;

            if (!_regexIp.IsMatch(txtIP.Text.Trim())) {
                MessageBox.Show("O endereço IP \"" + txtIP.Text.Trim() + "\" é inválido.", "Lanrorel - IP Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtIP.Focus();
            }
        }

        /// <summary>
        /// The "99999" mask allows values up to 99999, so the range is checked here: for example,
        /// 70000 is refused and 0 is refused. An empty box gets its own message; both cases refocus
        /// the box.
        /// </summary>
        private void mskTxtPort_Leave(object sender, EventArgs e) {

            if (ClosingForm == true)
                return;

            if (!string.IsNullOrEmpty(mskTxtPort.Text)) {
                if (Convert.ToInt32(mskTxtPort.Text) < 1 || Convert.ToInt32(mskTxtPort.Text) > ushort.MaxValue) {
                    MessageBox.Show("A porta para conexão deve ser entre 1 e " + ushort.MaxValue + ".", "P E1 - Porta Inválida",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mskTxtPort.Focus();
                    return;
                }
            }
            else {
                MessageBox.Show("A porta para a conexão deve ser informada.", "Lanrorel Porta Inválida",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mskTxtPort.Focus();
            }
        }

        /// <summary>
        /// Filters the text, then enables "Adicionar", and "Enviar" when mask, gateway and MAC are
        /// filled. Neither happens while a Get or Set batch runs.
        /// </summary>
        private void txtIP_TextChanged(object sender, EventArgs e) {
            PropertyChanged();
            FilterIpAdress(txtIP, txtIP.Text);

            if (!_seeking && !_sending) {
                btnTestConnection.Enabled = true;
                if (!string.IsNullOrEmpty(txtMask.Text) && !string.IsNullOrEmpty(txtGateway.Text) && !string.IsNullOrEmpty(txtMac.Text)) {
                    btnSendSettings.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Mask edits are filtered and enable Enviar, unless a batch is running.
        /// </summary>
        private void txtMask_TextChanged(object sender, EventArgs e) {

            PropertyChanged();
            FilterIpAdress(txtMask, txtMask.Text);
            SendPropertyChanged();
        }

        /// <summary>
        /// Gateway edits follow the same rule as mask edits.
        /// </summary>
        private void txtGateway_TextChanged(object sender, EventArgs e) {

            PropertyChanged();
            FilterIpAdress(txtGateway, txtGateway.Text);
            SendPropertyChanged();
        }

        /// <summary>
        /// Port edits re-enable the buttons under the same conditions as IP edits.
        /// </summary>
        private void mskTxtPort_TextChanged(object sender, EventArgs e) {
            PropertyChanged();

            if (!_seeking && !_sending) {
                btnTestConnection.Enabled = true;
                if (!string.IsNullOrEmpty(txtMask.Text) && !string.IsNullOrEmpty(txtGateway.Text) && !string.IsNullOrEmpty(txtMac.Text)) {
                    btnSendSettings.Enabled = true;
                }
            }
        }

        /// <summary>
        /// MAC edits are not filtered but enable Enviar, unless a batch is running.
        /// </summary>
        private void txtMac_TextChanged(object sender, EventArgs e) {
            PropertyChanged();
            SendPropertyChanged();
        }

        /// <summary>
        /// Checks the fields in screen order and stops at the first bad one, showing its message
        /// and focusing it. IP, mask and gateway use the same IPv4 pattern.
        /// </summary>
        private bool ValidateFields() {
            if (!_regexIp.IsMatch(txtIP.Text.Trim())) {
                MessageBox.Show(@"O endereço IP """ + txtIP.Text.Trim() + @""" é inválido.", @"Lanrorel - IP Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtIP.Focus();
                return false;
            }

            if (!_regexIp.IsMatch(txtMask.Text.Trim())) {
                MessageBox.Show(@"O endereço Mask """ + txtMask.Text.Trim() + @""" é inválido.", @"Lanrorel - Mask Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMask.Focus();
                return false;
            }

            if (!_regexIp.IsMatch(txtGateway.Text.Trim())) {
                MessageBox.Show(@"O endereço Gateway """ + txtGateway.Text.Trim() + @""" é inválido.", @"Lanrorel - Gateway Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtGateway.Focus();
                return false;
            }

            // Accepts ports 1 to ushort.MaxValue (65535); a blank field is refused the same way.
            int port;
            if (!int.TryParse(mskTxtPort.Text, out port) || port < 1 || port > ushort.MaxValue) {
                MessageBox.Show(@"A porta para conexão deve ser entre 1 e " + ushort.MaxValue + @".", @"Lanrorel - Porta Inválida", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mskTxtPort.Focus();
                return false;
            }

            // Only the length of the MAC is checked, e.g. "00-04-9F-00-AB-2E" has 17 characters.
            if (txtMac.Text.Length != 17) {
                MessageBox.Show(@"O endereço do MAC deve ser no formato: FF-FF-FF-FF-FF-FF.", @"Lanrorel - MAC Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMac.Focus();
                return false;
            }

            return true;
        }

        // Filtro de caracteres
        private static void FilterIpAdress(Control control, string text) {
            // Removes every character other than '.', 'Z' and digits: "10.1.a.1" becomes
            // "10.1..1". Setting Text raises the same TextChanged handler again; that pass finds
            // nothing to remove, so the nesting stops after one level.
            Regex reg = new Regex(@"[^.Z0-9]");
            if (reg.IsMatch(text)) {
                control.Text = reg.Replace(text, string.Empty);
                control.Focus();
            }
        }

        #endregion

        #region PropertyChanged

        private void PropertyChanged() {
        }

        /// <summary>
        /// Enviar is enabled here without validation; ValidateFields runs when it is clicked.
        /// </summary>
        private void SendPropertyChanged() {
            if (!_seeking && !_sending) {
                btnSendSettings.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Opens the download form on the shared channel as a modal dialog.
        /// </summary>
        private void btDownLoadFile_Click(object sender, EventArgs e) {
            SubForm.DownloadFile f = new SubForm.DownloadFile(serviceWcf);

            f.ShowDialog(this);
        }

        private void gbServiceConfig_Enter(object sender, EventArgs e) {

        }

        /// <summary>
        /// Opens the licence manager on the shared channel; any error while creating or showing it
        /// is ignored.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                using (SubForm.frmLicManager f = new SubForm.frmLicManager(serviceWcf)) {
                    f.ShowDialog(this);
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Same pattern as btConfigPrior_Click: the listener pauses while the group manager, which
        /// gets this board's IP, is open, and restarts with a new token source afterwards.
        /// </summary>
        private void btAutoTest_Click(object sender, EventArgs e) {
            frmGroupManager f = new frmGroupManager(serviceWcf, _ipToConnect);
            _ctTask.Cancel();
            Thread.Sleep(200);
            f.ShowDialog(this);
            _ctTask = new CancellationTokenSource();
            Task.Factory.StartNew(ListenForData, _ctTask.Token);
        }

        private void chInteralDataBase_CheckedChanged(object sender, EventArgs e) {
        }

        private void label6_Click(object sender, EventArgs e) {

        }


        #region Timer para ativar botões do service
        /// <summary>
        /// Runs every 500 ms from the start. A change from connected to disconnected, such as one
        /// set by ListenForData, runs the disconnect handler to reset the controls; a change the
        /// other way is only recorded.
        /// </summary>
        private void timerServiceCon_Tick(object sender, EventArgs e) {
            try {
                if (LastStateServiceConnection != ServiceConnected) {
                    if (!ServiceConnected && LastStateServiceConnection)
                        btServiceDesconnection_Click(this, new EventArgs());

                    LastStateServiceConnection = ServiceConnected;
                }
            } catch (Exception) {
            }
        }
        #endregion

        /// <summary>
        /// Opens the password form on the shared channel; the using block disposes it after the
        /// dialog closes.
        /// </summary>
        private void btUpdatePassword_Click(object sender, EventArgs e) {
            using (frmAlterPassword f = new frmAlterPassword(serviceWcf)) {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Builds the factory and the channel for the typed host and port, then calls the service's
        /// TestConnection. Any throw, including a non-numeric port in Convert.ToInt32, leaves the
        /// form disconnected with a red message.
        /// </summary>
        private void btConnectToService_Click(object sender, EventArgs e) {
            try {
                _ipToService = txtServiceDNS.Text.Trim();
                _portToService = Convert.ToInt32(txtServicePort.Text);
                channelFactory = UtilWCF<IServiceWCF>.CreateService(_ipToService, _portToService);
                serviceWcf = channelFactory.CreateChannel();
                ServiceConnected = serviceWcf.TestConnection();

                lblMessageService.Text = "Conectado";
                lblMessageService.ForeColor = Color.Green;
                txtServiceDNS.Enabled = false;
                txtServicePort.Enabled = false;
                gbServiceConfig.Enabled = true;
                btConnectToService.Enabled = false;
                btServiceDesconnection.Enabled = true;

                // Setting Checked raises cbCallLog_CheckedChanged when the value changes, which
                // writes the same value back to the service.
                cbCallLog.Checked = serviceWcf.GetEnableCallLog();
                // Fills the board list at once, so the combo box has entries before the user opens
                // it.
                cbItems_DropDown(sender, e);
                // A new token source, because a previous disconnect may have cancelled the old
                // one.
                _ctTask = new CancellationTokenSource();
                Task.Factory.StartNew(ListenForData, _ctTask.Token);
            } catch (Exception) {
                ServiceConnected = false;
                lblMessageService.Text = "Sem comunicação com o serviço";
                lblMessageService.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Hands the service's replies from the board being edited to provider_OnResponseRequest,
        /// on this pool thread, until _ctTask is cancelled. The service is asked on the UI thread,
        /// like every other call on the one channel (Mono's channel mixes up concurrent calls), and
        /// not once cancelled: a sub-form may be listening by then. A failed call means the service is gone.
        /// </summary>
        private void ListenForData() {
            // The token is read once, so later replacements of _ctTask by a sub-form restart do
            // not affect this loop.
            var ct = _ctTask.Token;
            while (!ct.IsCancellationRequested) {
                try {
                    // The cancellation check is repeated inside the UI-thread call, because
                    // cancellation may happen while Invoke waits.
                    var data = (List<DataStruct>)Invoke(new Func<List<DataStruct>>(() => !ct.IsCancellationRequested && serviceWcf.DataAvaliable() ? serviceWcf.GetData() : new List<DataStruct>()));
                    foreach (var d in data)
                        if (d.Ip == _ipToConnect)
                            provider_OnResponseRequest(d.Identifier, d.Data);
                    // Waits 50 ms between polls.
                    Thread.Sleep(50);
                } catch (Exception) {
                    // An error after cancellation, such as Invoke failing while the form closes,
                    // ends the loop without marking the service as lost.
                    if (!ct.IsCancellationRequested)
                        ServiceConnected = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Asks the service whether it holds an active connection to ip; any error counts as
        /// inactive.
        /// </summary>
        private bool DeviceActive(string ip) {
            try {
                return serviceWcf.Active(ip);
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Errors are logged and not thrown, so the request timers keep running and retry on the
        /// next resend.
        /// </summary>
        private void SendDataProtected(string ip, MCRequestCommands request, List<byte> data = null) {
            try {
                serviceWcf.SendData(ip, request, data);
            } catch (Exception ex) {
                Utils.Logger.Error(ex, Logger.ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// "Adicionar": has the service connect to the board at IP/port and starts the Get batch
        /// (MAC, port, network, ID, portability, SMS number, firmware) run by timerToGetRequisits.
        /// </summary>
        private void TestConnection() {
            try {
                _ipToConnect = txtIP.Text.Trim();
                // A blank or non-numeric port throws here; the catch clears _seeking and shows the
                // error in the log box.
                _portToConnect = Convert.ToInt32(mskTxtPort.Text);
                // Passes 5 and the name box to the service. Any status other than Connected ends
                // the attempt without starting the Get batch.
                if (serviceWcf.Connect(_ipToConnect, _portToConnect, 5, txtNome.Text) != ListenerClient.ConnectionStatus.Connected) {
                    _seeking = false;
                    SetControlText(txtMessages, "- Não foi possível se conectar ao módulo IP: \"" + _ipToConnect + "\" e Porta: \"" + _portToConnect + "\"." + Environment.NewLine);
                    return;
                }
                // Asks the service to save its configuration right after the board is connected.
                serviceWcf.SaveConfig();
                // Setting Checked raises cbBilhetagem_CheckedChanged when the value changes, which
                // writes the same value back to the service.
                cbBilhetagem.Checked = serviceWcf.GetEnableBilhetagem(_ipToConnect);
                // Shows and enables the per-board controls that Load hid.
                cbBilhetagem.Visible = cbBilhetagem.Enabled = btAutoTest.Visible = btAutoTest.Enabled = true;
                btLoadSMSNumber.Enabled = btAltSMSNumber.Enabled = txtSMSNumber.Enabled = btCfgPortabilidade.Enabled = btConfigPrior.Enabled = true;

                // Clearing the replies before building the new request list keeps answers from a
                // previous batch from counting.
                _commandReturnGet.Clear();
                _commandRequestGet = new List<MCRequestCommands> { MCRequestCommands.ChangeMAC, MCRequestCommands.ChangePort,
                    MCRequestCommands.ChangeNetSettings, MCRequestCommands.GetDeviceID, MCRequestCommands.EnablePrior,
                    MCRequestCommands.GetSMSNumber, MCRequestCommands.GetFirmWare };
                // Allows 10 seconds in total and resends on the first tick.
                _dtWaitRequestGet = DateTime.Now.AddSeconds(10);
                _dtResendRequestGet = DateTime.Now;
                timerToGetRequisits.Start();
            } catch (Exception ex) {
                _seeking = false;
                SetControlText(txtMessages, ex.Message);
            }
        }

        /// <summary>
        /// "Enviar": MAC, IP/mask/gateway and port go to the board; timerToSetRequisits resends them
        /// until each is acknowledged, then resets the board so they take effect.
        /// </summary>
        private void SendSettings() {
            btnSendSettings.Enabled = false;
            _commandReturnSet.Clear();
            _commandRequestSet = new List<MCRequestCommands> { MCRequestCommands.ChangeNetMac, MCRequestCommands.ChangeNetIp, MCRequestCommands.ChangeNetPort };
            _dtWaitRequestSet = DateTime.Now.AddSeconds(10);
            _dtResendRequestSet = DateTime.Now;
            SetControlText(txtMessages, "- Enviando configurações...");
            timerToSetRequisits.Start();
        }

        /// <summary>
        /// Removes acknowledged commands and resends the rest every 2 seconds. The batch ends when
        /// all are acknowledged or after 10 seconds.
        /// </summary>
        private void timerToSetRequisits_Tick(object sender, EventArgs e) {
            _commandRequestSet.RemoveAll(t => _commandReturnSet.Contains(t));
            if (_commandRequestSet.Count > 0 && _dtResendRequestSet <= DateTime.Now) {
                _dtResendRequestSet = DateTime.Now.AddSeconds(2);
                if (_commandRequestSet.Contains(MCRequestCommands.ChangeNetMac))
                    SendDataProtected(_ipToConnect, MCRequestCommands.ChangeNetMac, txtMac.Text.Split('-').Select(t => Convert.ToByte(t, 16)).ToList());
                if (_commandRequestSet.Contains(MCRequestCommands.ChangeNetIp))
                    SendDataProtected(_ipToConnect, MCRequestCommands.ChangeNetIp, new[] { txtIP, txtMask, txtGateway }
                        .SelectMany(t => t.Text.Trim().Split('.').Select(byte.Parse)).ToList());
                if (_commandRequestSet.Contains(MCRequestCommands.ChangeNetPort)) {
                    int port = Convert.ToInt32(mskTxtPort.Text);
                    // Sends the port high byte first: 10000 becomes 0x27, 0x10.
                    SendDataProtected(_ipToConnect, MCRequestCommands.ChangeNetPort, new List<byte> { (byte)(port >> 8), (byte)port });
                }
            }

            if (_commandRequestSet.Count < 1 || _dtWaitRequestSet < DateTime.Now) {
                if (_commandRequestSet.Count < 1) {
                    // The board is reset only after all three settings are acknowledged.
                    SendDataProtected(_ipToConnect, MCRequestCommands.Reset);
                    SetControlText(txtMessages, "- A operação 'Enviar' foi realizada com sucesso." + Environment.NewLine);
                }
                else
                    SetControlText(txtMessages, "- A operação 'Enviar' falhou, tente novamente." + Environment.NewLine);
                // _sending is cleared on success and on failure, so the boxes can enable Enviar
                // again.
                _sending = false;
                timerToSetRequisits.Stop();
            }
        }

        /// <summary>
        /// Every change is sent for the current board and the service is asked to save at once.
        /// This also runs when TestConnection sets the box.
        /// </summary>
        private void cbBilhetagem_CheckedChanged(object sender, EventArgs e) {
            serviceWcf.SetEnableBilhetagem(_ipToConnect, cbBilhetagem.Checked);
            serviceWcf.SaveConfig();
        }

        /// <summary>
        /// Sends 1 or 0 to the board when the service is connected and the board is active. This
        /// also runs when a reply sets the box.
        /// </summary>
        private void chEnablePortabilidade_CheckedChanged(object sender, EventArgs e) {
            if (ServiceConnected && DeviceActive(_ipToConnect))
                SendDataProtected(_ipToConnect, MCRequestCommands.SetEnablePortabilidade, new List<byte> { (byte)(chEnablePortabilidade.Checked ? 1 : 0) });
        }

        /// <summary>
        /// Sends the new call-log flag to the service on every change.
        /// </summary>
        private void cbCallLog_CheckedChanged(object sender, EventArgs e) {
            serviceWcf.SetEnableCallLog(cbCallLog.Checked);
        }

        /// <summary>
        /// Has the service remove all boards and save, then refreshes the list.
        /// </summary>
        private void btRemoveAll_Click(object sender, EventArgs e) {
            serviceWcf.RemoveAllDevices();
            serviceWcf.SaveConfig();
            cbItems_DropDown(sender, e);
            SetControlText(txtMessages, "- Todos os módulos foram removidos." + Environment.NewLine);
        }

        /// <summary>
        /// Removes the board last used by "Adicionar" (_ipToConnect), which need not be the entry
        /// shown in cbItems, then saves and refreshes the list.
        /// </summary>
        private void btRemoveChannel_Click(object sender, EventArgs e) {
            serviceWcf.RemoveDevice(_ipToConnect);
            serviceWcf.SaveConfig();
            cbItems_DropDown(sender, e);
            SetControlText(txtMessages, "- Módulo " + _ipToConnect + " removido." + Environment.NewLine);
        }

        /// <summary>
        /// Lists the service's boards; cbItems_SelectedIndexChanged picks devices by the same index.
        /// </summary>
        private void cbItems_DropDown(object sender, EventArgs e) {
            devices = serviceWcf.GetAllDevices();
            // The list is cleared before it is refilled, so each entry's position stays equal to
            // its index in devices.
            cbItems.Items.Clear();
            foreach (var d in devices)
                cbItems.Items.Add(d.Name + " - " + d.IP);
        }
    }
}
