/*
 * Runs a form's exchange with a device. Loading and sending each fill a list of pending GET or SET
 * commands, set a six-second deadline and start a timer. On each tick, that timer drops commands
 * whose replies are recorded in the matching return list and resends the rest at most every two
 * seconds. provider_OnResponseRequest decodes each reply payload into form controls, moves the
 * progress indicator and records GET replies in _commandReturnGet, the list it shares with the get
 * timer. Most control updates in the reply handler go through Invoke, and ObjectDisposedException
 * is left unlogged in every catch. A few click handlers also edit the two-character entries of
 * lstArea9Dig.
 */
namespace Lanrorel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading.Tasks;
    using System.Threading;
    using Utils;
    using Driver;
    using Driver.Enumeradores;
    using Driver.Interfaces;
    using Lanrorel.ChannelControl;
    using Lanrorel.ProtocolControl;
    using Driver.Structs;
    using ContractsWCF;
    using E1_SubForms;

    public partial class frmE1 : Form
    {
        /// <summary>
        /// Starts a load of device settings from either the auto-load path or the btCarregar
        /// button. When the service or the device at _ipToConnect is not reachable, it only shows a
        /// disconnected message and starts no timer.
        /// </summary>
        private void AutoLoadConfig(object sender)
        {
            // && binds before ||, so this reads (auto-load off and sender not btCarregar) or no
            // IP. An empty _ipToConnect therefore blocks the load even when the button was
            // pressed.
            if (!chLoadAuto.Checked && sender != btCarregar || string.IsNullOrEmpty(_ipToConnect))
                return;

            try
            {
                if (ServiceConnected && DeviceActive(_ipToConnect))
                {
                    // Replies recorded in an earlier round are cleared, so every command in the
                    // new list must be answered again before the tick drops it from the pending
                    // list.
                    if (_commandReturnGet != null) _commandReturnGet.Clear();
                    // The device is refreshed before dev.Info is read, so the list below is chosen
                    // by the current device type.
                    RefreshDevice();

                    if (dev.Info.TypeDevice == DeviceType.CANAL_DIG)
                    {
                        // CANAL_DIG devices get eleven reads. The tick sends them in its own fixed
                        // order, not in this list's order, so reordering this list changes nothing
                        // on the wire.
                        _commandRequestGet = new List<MCRequestCommands>
                        {
                            MCRequestCommands.GET_MSNRequest, 
                            MCRequestCommands.GET_NrPABXRequest,
                            MCRequestCommands.GET_RamalBaseRequest,
                            MCRequestCommands.GET_RamalPadraoRequest,
                            MCRequestCommands.GET_LocaisRequest,
                            MCRequestCommands.GET_Location2EnableRequest,
                            MCRequestCommands.GetE1LevelTX,
                            MCRequestCommands.GET_VersionRequest, 
                            MCRequestCommands.GET_ListLog,
                            MCRequestCommands.GET_ListLogRequest,
                            MCRequestCommands.GET_DevicesRegistersRequest
                        };
                    }
                    else
                    {
                        // Every other device type reads only the version and GET_ListLog.
                        _commandRequestGet = new List<MCRequestCommands>
                        {
                            MCRequestCommands.GET_VersionRequest,
                            MCRequestCommands.GET_ListLog                 
                        };
                    }

                    // The whole load has six seconds, after which the tick reports failure if
                    // commands are still pending. The resend time is set to now so the first tick
                    // sends everything at once.
                    _dtWaitRequestGet = DateTime.Now.AddSeconds(6);
                    _dtResendRequestGet = DateTime.Now;
                    // The tick is called directly so the first requests go out without waiting one
                    // timer interval. The timer then keeps pruning answered commands and resending
                    // the rest.
                    timerToGetRequisits_Tick(this, new EventArgs());
                    timerToGetRequisits.Enabled = true;
                    timerToGetRequisits.Start();
                }
                else
                {
                    SetMessage("Desconectado");
                }
            }
            catch (Exception ex)
            {
                // Any other exception is logged at Error level and the load simply does not start.
                if(!(ex is ObjectDisposedException))
                    Logger.Error(ex, Logger.ErrorLevel.Error);
            }
        }

        /// <summary>
        /// Writes the form's settings to the device through the set timer, after ValidaTamanhos
        /// accepts the text fields. When the service or device is unreachable, it shows a message
        /// and sends nothing.
        /// </summary>
        private void btEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                if (ServiceConnected && DeviceActive(_ipToConnect))
                {
                    // A failed validation returns before any list or timer is touched, so a
                    // running set cycle is not restarted.
                    if (!ValidaTamanhos())
                    {
                        SetMessage("Verifique o conteudo dos campos de texto");
                        return;
                    }

                    // Old SET replies are cleared so each command in the new list has to be
                    // confirmed again.
                    if (_commandReturnSet != null) _commandReturnSet.Clear();
                    RefreshDevice();
                    if (dev.Info.TypeDevice == DeviceType.CANAL_DIG)
                    {
                        // CANAL_DIG devices get nine writes. For other device types,
                        // _commandRequestSet keeps whatever it held from the previous send.
                        _commandRequestSet = new List<MCRequestCommands>
                        {
                            MCRequestCommands.SET_ConfigRequest,
                            MCRequestCommands.SET_NrPABXRequest,
                            MCRequestCommands.SET_LocaisRequest,
                            MCRequestCommands.SET_RamalBaseRequest,
                            MCRequestCommands.SET_RamalPadraoRequest,
                            MCRequestCommands.SET_TxRxPowerLevel,
                            MCRequestCommands.SET_BilhetePHLookUp,
                            MCRequestCommands.SET_Location2EnableRequest,
                            MCRequestCommands.SET_UpdateRequest
                        };
                    }
                    // Same six-second deadline and two-second resend gate as loading. Unlike
                    // AutoLoadConfig, the tick is not called here, so nothing is sent before the
                    // timer's first tick.
                    _dtWaitRequestSet = DateTime.Now.AddSeconds(6);
                    _dtResendRequestSet = DateTime.Now;
                    timerToSetRequisits.Enabled = true;
                    timerToSetRequisits.Start();
                }
                else
                {
                    SetMessage("Não foi possível se conectar ao dispositivo");
                }
            }
            catch (Exception ex)
            {
                if(!(ex is ObjectDisposedException))
                    Logger.Error(ex, Logger.ErrorLevel.Error);
            }
        }

        /// <summary>
        /// On OK, each entry returned by the DDDInterval dialog is added if it is not already
        /// listed and contains no '0'. For example, with "11" already listed, returned entries
        /// "10", "11" and "12" add only "12". A null interval adds nothing, and the using block
        /// disposes the dialog either way.
        /// </summary>
        private void btIncludeInterval_Click(object sender, EventArgs e)
        {
            using (DDDInterval newInterval = new DDDInterval())
            {
                if (newInterval.ShowDialog() == DialogResult.OK)
                {
                    List<string> interval = newInterval.GetInterval();

                    if (interval == null) 
                        return;

                    foreach (string item in interval)
                    {
                        if (!lstArea9Dig.Items.Contains(item) && !item.Contains("0"))
                            lstArea9Dig.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// On OK, each returned entry that is in lstArea9Dig is removed; entries not in the list
        /// are ignored, and a null interval removes nothing.
        /// </summary>
        private void btExludeInterval_Click(object sender, EventArgs e)
        {
            using (DDDInterval newInterval = new DDDInterval())
            {
                if (newInterval.ShowDialog() == DialogResult.OK)
                {
                    List<string> interval = newInterval.GetInterval();
                    if (interval == null) 
                        return;

                    foreach (string item in interval)
                    {
                        if(lstArea9Dig.Items.Contains(item))
                            lstArea9Dig.Items.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the typed text only if it is exactly two characters, has no '0' and is not
        /// already listed. For example, "21" is added, while "20", "7" and a duplicate "21" are
        /// rejected and left in the box. On success the box is cleared and refocused for the next
        /// entry.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            if (txtOP.Text != "" && (txtOP.Text.Length == 2) && !txtOP.Text.Contains("0") && !lstArea9Dig.Items.Contains(txtOP.Text))
            {
                lstArea9Dig.Items.Add(txtOP.Text);
                txtOP.Text = "";
                txtOP.Focus();
            }
        }

        /// <summary>
        /// Removes only the selected entry; with nothing selected the list is unchanged.
        /// </summary>
        private void btRemove_Click(object sender, EventArgs e)
        {
            if (lstArea9Dig.SelectedItem != null)
                lstArea9Dig.Items.Remove(lstArea9Dig.SelectedItem);
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            lstArea9Dig.Items.Clear();
        }

        #region COMM

        /// <summary>
        /// A new MG4C provider is created when none exists or when reconnect is true (the default),
        /// so each reconnecting call replaces the provider and subscribes the three handlers below
        /// to the new one. Connect runs on a pool task and reads the _ipToConnect and
        /// _portToConnect fields.
        /// </summary>
        [Obsolete]
        private void StartConnection(string ip = null, int port = -1, bool reconnect = true)
        {
            if (_provider == null || reconnect)
            {
                _provider = new MG4C();
                _provider.OnCantConnect += new AudioProviderEventHandler(provider_OnCantConnect);
                _provider.OnResponseRequest += new AudioProviderConfigEventHandler(provider_OnResponseRequest);
                _provider.OnLostConnection += new AudioProviderEventHandler(provider_OnLostConnection);
            }

            // Each call makes a fresh token source, and the failure handlers below cancel the
            // token from this source, the one handed to Connect.
            _ctTask = new CancellationTokenSource();

            Task.Factory.StartNew(() =>
                                      {
                                          _provider.Connect(_ipToConnect, _portToConnect, _ctTask.Token, 5);
                                      });
        }

        /// <summary>
        /// On a failed connect, this resets progress, shows a message, cancels the token given to
        /// Connect, then blocks whichever thread raised the event for one second.
        /// </summary>
        private void provider_OnCantConnect(IAudioProvider audioProvider, object parameter = null)
        {
            ResetAdvance();
            SetMessage("Falha de Comunicação");
            _ctTask.Cancel();

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Same steps as a failed connect, for a connection that was lost after being made.
        /// </summary>
        private void provider_OnLostConnection(IAudioProvider audioProvider, object parameter = null)
        {
            ResetAdvance();
            SetMessage("Conexão Perdida");
            _ctTask.Cancel();

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Handles every reply the provider raises. GET replies for configuration update controls
        /// and are recorded in _commandReturnGet. SET replies only move or reset progress. Status
        /// and flash replies update displays or the libera flag.
        /// </summary>
        private void provider_OnResponseRequest(MCRequestCommands request, List<byte> data)
        {
            try
            {
                // Replies that arrive after the form is disposed or while it shuts down are
                // dropped before any control is touched.
                if (IsDisposed || IsShutingDown) return;

                // A null payload becomes an empty array, so cases that read ddxdata never see
                // null. Cases that index fixed byte positions throw on short payloads, and those
                // exceptions land in the catch below.
                byte[] ddxdata = new byte[0];
                if (data != null)
                    ddxdata = data.ToArray();

                // This command resets progress here before the switch and again at the end of its
                // own case.
                if (request == MCRequestCommands.GET_IniciarLigarFinalizarRequest)
                {
                    this.ResetAdvance();
                }

                switch (request)
                {
                    // The GET cases share one pattern: decode the payload, move progress to a
                    // growing value (125, 250, 375, 390, 500, 625, 750), then record the command.
                    // Recording it is what makes the get tick stop resending it.
                    case MCRequestCommands.GET_MSNRequest:
                        toConfig(ddxdata);
                        SetAdvance(125);
                        _commandReturnGet.Add(MCRequestCommands.GET_MSNRequest);
                        break;

                    case MCRequestCommands.GET_NrPABXRequest:
                        toNrPABX(ddxdata);
                        SetAdvance(250);
                        _commandReturnGet.Add(MCRequestCommands.GET_NrPABXRequest);
                        break;

                    case MCRequestCommands.GET_RamalBaseRequest:
                        toRamalBase(ddxdata);
                        SetAdvance(375);
                        _commandReturnGet.Add(MCRequestCommands.GET_RamalBaseRequest);
                        break;

                    case MCRequestCommands.GET_Location2EnableRequest:
                        // Only the first byte counts: 1 checks the box and any other value
                        // unchecks it. An empty payload leaves the box as it is, but the command
                        // still counts as answered.
                        if (ddxdata.Length > 0)
                        {
                            this.Invoke((MethodInvoker) (() =>
                                                           {
                                                               cbDisableCallListening.CheckState = ddxdata[0] == 1
                                                                                       ? CheckState.Checked
                                                                                       : CheckState.Unchecked;
                                                           }));
                        }

                        SetAdvance(390);
                        _commandReturnGet.Add(MCRequestCommands.GET_Location2EnableRequest);
                        break;

                    case MCRequestCommands.GetE1LevelTX:
                        // SetTXRXInfo gets the original list rather than ddxdata, and this case
                        // moves no progress.
                        this.Invoke((MethodInvoker)(() => SetTXRXInfo(data)));
                        _commandReturnGet.Add(MCRequestCommands.GetE1LevelTX);
                        break;

                    case MCRequestCommands.GET_RamalPadraoRequest:
                        toRamalPadrao(ddxdata);
                        SetAdvance(500);
                        _commandReturnGet.Add(MCRequestCommands.GET_RamalPadraoRequest);
                        break;

                    case MCRequestCommands.GET_LocaisRequest:
                        toLocais(ddxdata);
                        SetAdvance(625);
                        _commandReturnGet.Add(MCRequestCommands.GET_LocaisRequest);
                        break;

                    case MCRequestCommands.GET_DiagPhEnableRequest:
                        // Only bit 0 of the first byte is used; for example, 0x03 checks chDiag
                        // and 0x02 unchecks it.
                        if ((ddxdata[0] & 1) != 0)
                            this.Invoke((MethodInvoker)(() => chDiag.Checked = true));
                        else
                            this.Invoke((MethodInvoker)(() => chDiag.Checked = false));
                        SetAdvance(750);
                        _commandReturnGet.Add(MCRequestCommands.GET_DiagPhEnableRequest);

                        break;

                    case MCRequestCommands.GET_VersionRequest:
                        // The whole payload is read as ASCII text. A "Boot" substring anywhere
                        // sets isBoot, which this case never clears.
                        ASCIIEncoding encoding = new ASCIIEncoding();
                        string version = encoding.GetString(ddxdata);
                        if (version.Contains("Boot"))
                            isBoot = true;

                        // Any version reply sets libera to true, whatever the text says.
                        libera = true;
                        MethodInvoker method1 = () =>
                        {
                            txtVersionControler.Text = version;
                        };

                        this.Invoke(method1);

                        _commandReturnGet.Add(MCRequestCommands.GET_VersionRequest);
                        break;

                    case MCRequestCommands.GET_ListLog:
                        ASCIIEncoding encoding1 = new ASCIIEncoding();
                        // The first four bytes form a text tag, and bytes 4 to 6 are printed in
                        // hex without padding. For example, 0x01, 0x0A, 0x03 give "1.a3", because
                        // the last two bytes join with no separator. A payload under seven bytes
                        // throws before the command is recorded.
                        byte[] tmp = new byte[4];
                        Array.ConstrainedCopy(ddxdata, 0, tmp, 0, 4);
                        string phonicVersion = encoding1.GetString(tmp);
                        phonicVersion += " - ";
                        phonicVersion += Convert.ToString(ddxdata[4], 16) + "." + Convert.ToString(ddxdata[5], 16) +
                                  Convert.ToString(ddxdata[6], 16);
                       
                        MethodInvoker method2 = () =>
                                                    {
                                                        txtVersionPhonic.Text = phonicVersion;
                                                        // toVersionOpera runs in the same Invoke, after the
                                                        // version text is set.
                                                        toVersionOpera();
                                                    };

                        this.Invoke(method2);
                        ResetAdvance();
                        _commandReturnGet.Add(MCRequestCommands.GET_ListLog);
                        break;

                    case MCRequestCommands.GET_ListLogRequest:
                        MethodInvoker method21 = () =>
                                                    {
                                                        // A payload whose length is not a multiple of 7 is
                                                        // dropped, and the log list is left as it was. An
                                                        // empty payload clears the list and shows no
                                                        // entries.
                                                        if (ddxdata.Length % 7 != 0)
                                                            return;

                                                        // Each record is 7 bytes, a 4-character tag and three
                                                        // version bytes as in GET_ListLog. For example, a 21-byte
                                                        // payload gives 3 entries.
                                                        int recordCount = ddxdata.Length / 7;

                                                        // BeginUpdate and EndUpdate keep listLog from
                                                        // repainting once per item while the list is
                                                        // rebuilt.
                                                        listLog.BeginUpdate();
                                                        listLog.Items.Clear();
                                                        for (int i = 0; i < recordCount; i++)
                                                        {
                                                            byte[] tag = new byte[4];

                                                            // Record i starts at byte i * 7; for example, i = 2
                                                            // takes bytes 14 to 17 as the tag and bytes 18 to 20
                                                            // as the version.
                                                            Array.ConstrainedCopy(ddxdata, i * 7, tag, 0, 4);

                                                            ASCIIEncoding encoding2 = new ASCIIEncoding();
                                                            string value = encoding2.GetString(tag);
                                                            value += " - ";
                                                            value += Convert.ToString(ddxdata[(i * 7) + 4], 16) + "." +
                                                                     Convert.ToString(ddxdata[(i * 7) + 5], 16) +
                                                                     Convert.ToString(ddxdata[(i * 7) + 6], 16);

                                                            listLog.Items.Add(value);
                                                        }
                                                        listLog.EndUpdate();
                                                    };

                        this.Invoke(method21);
                        ResetAdvance();
                        _commandReturnGet.Add(MCRequestCommands.GET_ListLogRequest);
                        break;

                    case MCRequestCommands.GET_DevicesRegistersRequest:
                        // The command is recorded only when a payload came with it. A null payload
                        // leaves it pending, so the get tick keeps resending it until the
                        // deadline.
                        if (data != null)
                        {
                            this.Invoke((MethodInvoker)(() =>
                                                            {
                                                                short state;
                                                                // The whole payload is mapped onto
                                                                // MonitorDDTResponseStruct. Its four fields are
                                                                // copied into the first four slots of
                                                                // dados_recebidos in this order before
                                                                // SetDataMonitorDDT runs.
                                                                MonitorDDTResponseStruct localDDT = RecUtilServices.BytesToStruct<MonitorDDTResponseStruct>(ddxdata, 0, ddxdata.Length, out state);
                                                                dados_recebidos[0] = localDDT.Location1;
                                                                dados_recebidos[1] = localDDT.Location2;
                                                                dados_recebidos[2] = localDDT.MountTop;
                                                                dados_recebidos[3] = localDDT.MountBottom;
                                                                SetDataMonitorDDT();
                                                            }));
                            ResetAdvance();
                            _commandReturnGet.Add(MCRequestCommands.GET_DevicesRegistersRequest);
                        }
                        break;

                        // Feedback do comando set

                    case MCRequestCommands.SET_ConfigRequest:
                        // The first four SET replies move progress in steps of 200, and the next
                        // four reset it. No SET case here adds to any return list.
                        SetAdvance(200);
                        break;

                    case MCRequestCommands.SET_NrPABXRequest:
                        SetAdvance(400);
                        break;

                    case MCRequestCommands.SET_RamalBaseRequest:
                        SetAdvance(600);
                        break;

                    case MCRequestCommands.SET_RamalPadraoRequest:
                        SetAdvance(800);
                        break;

                    case MCRequestCommands.SET_LocaisRequest:
                        ResetAdvance();
                        break;

                    case MCRequestCommands.SET_BilhetePHLookUp:
                        ResetAdvance();
                        break;

                    case MCRequestCommands.SET_Location2EnableRequest:
                        ResetAdvance();
                        break;

                    case MCRequestCommands.SET_TxRxPowerLevel:
                        ResetAdvance();
                        break;

                    case MCRequestCommands.GET_IniciarLigarFinalizarRequest:
                        // Decodes fixed byte offsets, printed in decimal unlike the hex of
                        // GET_ListLog. Bytes 27 to 29 give the controller version, so 2, 1, 7 give
                        // "2.1.7". The payload needs at least 37 bytes, and the same array is
                        // passed whole to each to* decoder.
                        MethodInvoker method = () =>
                                                   {
                                                       txtVersionControler.ResetText();
                                                       txtVersionPhonic.ResetText();

                                                       txtVersionControler.Text = ddxdata[27] + "." + ddxdata[28] + "." + ddxdata[29];
                                                       toConfig(ddxdata);
                                                       toNrPABX(ddxdata);
                                                       toRamalPadrao(ddxdata);
                                                       toLocais(ddxdata);
                                                       toClockChannel(ddxdata);


                                                       // The rich text box is emptied only if it has text,
                                                       // so each reply shows exactly one set of version
                                                       // lines.
                                                       if (rchFirmInfoGeralPlacaPC.Lines.Length > 0)
                                                           rchFirmInfoGeralPlacaPC.Clear();

                                                       // versão da controladora
                                                       rchFirmInfoGeralPlacaPC.AppendText("Versao da controladora Morpheus:" +
                                                                                          Environment.NewLine +
                                                                                          ddxdata[27] + "." + ddxdata[28] + "." +
                                                                                          ddxdata[29] + Environment.NewLine);

                                                       // versão de aplicação do fonico MG4
                                                       if (ddxdata[34] > 0)
                                                           rchFirmInfoGeralPlacaPC.AppendText("Versao da aplicacao Fonica:" +
                                                                                              Environment.NewLine +
                                                                                              ddxdata[34] + "." + ddxdata[35] +
                                                                                              "." + ddxdata[36] +
                                                                                              Environment.NewLine);
                                                       else
                                                           rchFirmInfoGeralPlacaPC.AppendText("Sem versão da aplicação." +
                                                                                              Environment.NewLine);

                                                       // versão dafpga do fonico MG4
                                                       if (ddxdata[30] > 0)
                                                           rchFirmInfoGeralPlacaPC.AppendText("Versao da FPGA Fonica:" +
                                                                                              Environment.NewLine +
                                                                                              ddxdata[30] + "." + ddxdata[31] +
                                                                                              "." + ddxdata[32] +
                                                                                              Environment.NewLine);
                                                       else
                                                           rchFirmInfoGeralPlacaPC.AppendText("Sem versão da FPGA Fonica." +
                                                                                              Environment.NewLine);

                                                       this.ResetAdvance();
                                                       // Recording happens inside the delegate, so the
                                                       // command counts as answered only after every
                                                       // control above was updated.
                                                       _commandReturnGet.Add(MCRequestCommands.GET_IniciarLigarFinalizarRequest);
                                                   };

                        this.Invoke(method);
                        break;

                    case MCRequestCommands.GET_phDiagRequest:
                        // A zero first byte returns from the whole handler with no alarm shown.
                        if (ddxdata[0] == 0) return;
                        string alarms = "";
                        // Bits 0 to 3 of the first byte each add one alarm line; for example, 0x05
                        // sets bits 0 and 2 and gives two lines. A byte with only bits 4 to 7 set
                        // leaves alarms empty, and no box is shown.
                        if (GetBit(ddxdata[0], 0))
                            alarms += "Perda de Alinhamento E1" + Environment.NewLine;
                        if (GetBit(ddxdata[0], 1))
                            alarms += "Erro de Alinhamento E1" + Environment.NewLine;
                        if (GetBit(ddxdata[0], 2))
                            alarms += "Erro de Alinhamento Multiquadro" + Environment.NewLine;
                        if (GetBit(ddxdata[0], 3))
                            alarms += "Erro no recebimento do CRC-4" + Environment.NewLine;
                        if (!string.IsNullOrEmpty(alarms))
                        {


                            MethodInvoker method5 = () =>
                            {
                                // The message box is shown through Invoke, and Invoke does not
                                // return until it is closed, so the thread that raised the reply
                                // waits that long too.
                                MessageBox.Show(alarms, @"Dialogo Erro E1");

                            };
                            this.Invoke(method5);
                        }
                        break;

                    case MCRequestCommands.LIVE_StatusCross:
                        if (data != null && !this.IsDisposed)
                        {
                            // Only the first 30 bytes go to SetStatusCross, and extra bytes are
                            // ignored. A shorter payload makes ConstrainedCopy throw, which is
                            // caught and logged.
                            byte[] _data = data.ToArray();
                            byte[] bytesRelatorio = new byte[30];
                            Array.ConstrainedCopy(_data, 0, bytesRelatorio, 0, 30);
                            SetStatusCross(bytesRelatorio);
                        }
                        break;

                    case MCRequestCommands.GET_StatusTemporizadoresRequest:
                        if (data != null && !this.IsDisposed)
                        {
                            // The status replies from here down only refresh displays. None of
                            // them moves progress or records anything for the timers.
                            this.Invoke((MethodInvoker)(() => SetStatusCrossTemporizadores(data.ToArray())));
                        }
                        break;

                    case MCRequestCommands.GET_StatusD1Ranks:
                        if (data != null && !this.IsDisposed)
                        {
                            this.Invoke((MethodInvoker)(() => SetD1RanksRelatorio(data.ToArray())));
                        }
                        break;

                    // Eventos Puli 
                    case MCRequestCommands.PULI_LiveCrossChannelInformation:
                        if (data != null && !this.IsDisposed)
                        {
                            this.Invoke((MethodInvoker)(() => SetStatusLiveChannelWithObjects(data.ToArray())));

                        }
                        break;

                    case MCRequestCommands.StatusGSM:
                        // These three cases have no null check of their own and rely on the empty
                        // array made above.
                        this.Invoke((MethodInvoker)(() => exibeStatus(ddxdata)));
                        break;

                    case MCRequestCommands.StatusE1:
                        this.Invoke((MethodInvoker)(() => exibeE1Status(ddxdata)));
                        break;

                    case MCRequestCommands.FXSStatus:
                        this.Invoke((MethodInvoker)(() => exibeFXSStatus(ddxdata)));
                        break;

                    case MCRequestCommands.DiagMessage:
                        // Each diagnostic message becomes one line in txtDiag, prefixed by
                        // getTime.
                        this.Invoke((MethodInvoker)(() => txtDiag.AppendText(getTime() + getString(ddxdata) + Environment.NewLine)));
                        break;

                        //Eventos Pulsar 

                    case MCRequestCommands.SET_Flash:
                        // libera becomes true only if the last flash request was Erase, and false
                        // otherwise. PUSH_Flash below follows the same rule with Write.
                        libera = last == Request.Erase;
                        break;

                    case MCRequestCommands.GET_Flash:
                        if (last == Request.Read)
                        {
                            // Byte 5 holds the data length and the data starts at byte 6. For
                            // example, ddxdata[5] = 16 copies bytes 6 to 21 into a new
                            // receivedBytes.
                            receivedBytes = new byte[ddxdata[5]];
                            Array.ConstrainedCopy(ddxdata, 6, receivedBytes, 0, receivedBytes.Length);
                            libera = true;
                        }
                        else
                        {
                            // A GET_Flash reply while last is not Read clears libera and leaves
                            // receivedBytes as it was.
                            libera = false;
                        }

                        break;

                    case MCRequestCommands.PUSH_Flash:
                        libera = last == Request.Write;
                        break;

                    case MCRequestCommands.GET_FPGARead:
                        // SetDataReadedFromFPGA gets the original list, which may be null.
                        SetDataReadedFromFPGA(data);
                        break;

                    case MCRequestCommands.SET_FPGAWrite:
                        // A write confirmation from the FPGA takes no action.
                        break;
                }
            }
            catch (Exception ex)
            {
                // ObjectDisposedException is not logged; every other exception is logged, and the
                // rest of that reply is skipped.
                if(!(ex is ObjectDisposedException))
                    Logger.Error(ex, Logger.ErrorLevel.Error);
            }
        }

        #endregion

        #region TIMER(s)

        /// <summary>
        /// Does one pass of the load cycle. If the service or device is unreachable, the tick does
        /// nothing and leaves the timer running.
        /// </summary>
        private void timerToGetRequisits_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ServiceConnected && DeviceActive(_ipToConnect))
                {
                    // Progress and the message are cleared at the start of every connected pass.
                    ResetAdvance();
                    SetMessage("");

                    // An empty pending list returns here, before the stop check at the end.
                    if (_commandRequestGet.Count == 0)
                        return;

                    if (_commandRequestGet.Count > 0)
                    {
                        // Each command whose reply is recorded is dropped from the pending list,
                        // and removing one that is not there does nothing. This is the only place
                        // pending GET commands are removed.
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_MSNRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_MSNRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_NrPABXRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_NrPABXRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_RamalBaseRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_RamalBaseRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_RamalPadraoRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_RamalPadraoRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_LocaisRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_LocaisRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_DiagPhEnableRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_DiagPhEnableRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_VersionRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_VersionRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_Location2EnableRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_Location2EnableRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GetE1LevelTX))
                            _commandRequestGet.Remove(MCRequestCommands.GetE1LevelTX);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_ListLog))
                            _commandRequestGet.Remove(MCRequestCommands.GET_ListLog);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_ListLogRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_ListLogRequest);
                        if (_commandReturnGet.Contains(MCRequestCommands.GET_DevicesRegistersRequest))
                            _commandRequestGet.Remove(MCRequestCommands.GET_DevicesRegistersRequest);

                        // The resend gate allows one send every two seconds, however often the
                        // timer fires. For example, a load at t = 0 sends at once, resends what is
                        // left at about t = 2 and t = 4, and fails on the first tick after t = 6.
                        if (_dtResendRequestGet <= DateTime.Now)
                        {
                            _dtResendRequestGet = DateTime.Now.AddSeconds(2);

                            // Sends go out in this fixed order with null payloads, and each one
                            // repeats until its reply is recorded.
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_MSNRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_MSNRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_NrPABXRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_NrPABXRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_RamalBaseRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_RamalBaseRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_RamalPadraoRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_RamalPadraoRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_LocaisRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_LocaisRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_DiagPhEnableRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_DiagPhEnableRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_Location2EnableRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_Location2EnableRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GetE1LevelTX))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GetE1LevelTX, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_VersionRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_VersionRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_ListLog))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_ListLog, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_ListLogRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_ListLogRequest, null);
                            if (_commandRequestGet.Contains(MCRequestCommands.GET_DevicesRegistersRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.GET_DevicesRegistersRequest, null);
                        }
                    }

                    // The cycle ends when nothing is pending (success) or when the deadline has
                    // passed (failure).
                    if (_commandRequestGet.Count < 1 || _dtWaitRequestGet < DateTime.Now)
                    {
                        if (_commandRequestGet.Count < 1)
                        {
                            SetMessage("");
                            ResetAdvance();
                        }
                        else
                        {
                            // Only the first pending command is named, with its enum name joined
                            // straight onto the text. For example, a lone GET_ListLog gives "Falha
                            // na operação carregar.GET_ListLog".
                            SetMessage("Falha na operação carregar."+ _commandRequestGet[0]);
                            ResetAdvance();
                        }

                        timerToGetRequisits.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch does not stop the timer, so the next tick runs the pass again.
                if(!(ex is ObjectDisposedException))
                    Logger.Error(ex, Logger.ErrorLevel.Error);
                
                SetMessage("Erro 924");
                ResetAdvance();
            }
        }

        /// <summary>
        /// Does one pass of the send cycle, with the same pruning and two-second resend gate as
        /// loading. Payloads are rebuilt from the form's controls at each send, so edits made
        /// between resends are what goes out.
        /// </summary>
        private void timerToSetRequisits_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ServiceConnected && DeviceActive(_ipToConnect))
                {
                    // An empty pending list returns before the Stop call below.
                    if (_commandRequestSet.Count == 0)
                        return;

                    if (_commandRequestSet.Count > 0)
                    {
                        // Each SET command with a confirmation recorded in _commandReturnSet is
                        // dropped from the pending list.
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_ConfigRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_ConfigRequest);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_LocaisRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_LocaisRequest);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_NrPABXRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_NrPABXRequest);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_RamalBaseRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_RamalBaseRequest);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_RamalPadraoRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_RamalPadraoRequest);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_DiagPhEnableRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_DiagPhEnableRequest);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_TxRxPowerLevel))
                            _commandRequestSet.Remove(MCRequestCommands.SET_TxRxPowerLevel);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_BilhetePHLookUp))
                            _commandRequestSet.Remove(MCRequestCommands.SET_BilhetePHLookUp);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_Location2EnableRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_Location2EnableRequest);
                        if (_commandReturnSet.Contains(MCRequestCommands.SET_UpdateRequest))
                            _commandRequestSet.Remove(MCRequestCommands.SET_UpdateRequest);

                        if (_dtResendRequestSet <= DateTime.Now)
                        {
                            _dtResendRequestSet = DateTime.Now.AddSeconds(2);

                            if (_commandRequestSet.Contains(MCRequestCommands.SET_ConfigRequest))
                            {
                                // fromConfig, fromPABX, fromBRamais, fromRamalPadrao and
                                // fromDigitosLocais each build their payload at send time rather
                                // than once at the click.
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_ConfigRequest, fromConfig());
                            }
                            if (_commandRequestSet.Contains(MCRequestCommands.SET_NrPABXRequest))
                            {
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_NrPABXRequest, fromPABX());
                            }

                            if (_commandRequestSet.Contains(MCRequestCommands.SET_RamalBaseRequest))
                            {
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_RamalBaseRequest, fromBRamais());
                            }
                            if (_commandRequestSet.Contains(MCRequestCommands.SET_RamalPadraoRequest))
                            {
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_RamalPadraoRequest, fromRamalPadrao());
                            }
                            if (_commandRequestSet.Contains(MCRequestCommands.SET_LocaisRequest))
                            {
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_LocaisRequest, fromDigitosLocais());
                            }
                            if (_commandRequestSet.Contains(MCRequestCommands.SET_DiagPhEnableRequest))
                            {
                                // Checkbox commands send a single byte: 1 when checked, 0 when
                                // not.
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_DiagPhEnableRequest, new List<byte>(1) { chDiag.Checked ? (byte)1 : (byte)0 });
                            }

                            //Active ou Desactive a pesquisa rapida do PUSH
                            if (_commandRequestSet.Contains(MCRequestCommands.SET_BilhetePHLookUp))
                            {
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_BilhetePHLookUp, new List<byte>(1) { chDisableSmartSearch.Checked ? (byte)1 : (byte)0 });
                            }

                            if (_commandRequestSet.Contains(MCRequestCommands.SET_Location2EnableRequest))
                            {
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_Location2EnableRequest, new List<byte>(1) { cbDisableCallListening.Checked ? (byte)1 : (byte)0 });
                            }

                            if (_commandRequestSet.Contains(MCRequestCommands.SET_TxRxPowerLevel))
                            {
                                // The TX/RX power levels are built by GetTXRXInfo, and
                                // SET_UpdateRequest below is sent with a null payload.
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_TxRxPowerLevel, GetTXRXInfo());
                            }
                            if (_commandRequestSet.Contains(MCRequestCommands.SET_UpdateRequest))
                                SendDataProtected(_ipToConnect, MCRequestCommands.SET_UpdateRequest, null);
                        }
                    }

                    if (_commandRequestSet.Count < 1 || _dtWaitRequestSet < DateTime.Now)
                    {
                        // Both buttons get Enabled set to true only when nothing is pending. If
                        // the deadline has passed with commands left, both are set to false.
                        btEnviar.Enabled = btCarregar.Enabled = _commandRequestSet.Count < 1;
                    }

                    // Stop runs on every connected pass that reaches here, so each start of this
                    // timer gives one pass unless something starts it again.
                    timerToSetRequisits.Stop();
                }
            }
            catch (Exception ex)
            {
                if(!(ex is ObjectDisposedException))
                    Logger.Error(ex, Logger.ErrorLevel.Error);
                
                // The timer is not stopped here, and a fixed error message is shown after logging.
                SetMessage("Erro 1025");
            }
        }
        
        #endregion TIMER(s)

    }
}
