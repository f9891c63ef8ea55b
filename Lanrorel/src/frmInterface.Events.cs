/*
 * Startup, UI-thread helpers, field padding and button handlers for a form that configures GSM and
 * FXS channel boards and updates their firmware through a WCF service. frmInterface_Load reads the
 * addresses from app settings, opens the service channel, lists the devices and starts
 * ListenForData on a long-running task. Handlers check ServiceConnected, DeviceActive and the
 * selected channel in _m3cGSM.Index (0 means none). They then send packets with SendDataDiag and
 * block on Wait or WaitResponse, reading any reply from _iicReceiverStruct. Long operations run on
 * worker tasks that pause timerRequest and disable the form with LiberaForm(false), then resume
 * and re-enable it, so the Set* helpers marshal their UI updates through Invoke.
 */
using Lanrorel.ContractsWCF;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.ExternalTools;
using Lanrorel.ProtocolControl;
using Lanrorel.ProtocolControl.M3C;
using Lanrorel.ProtocolControl.M5C_FXS;
using Lanrorel.Utils;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Lanrorel
{
    //MÉTODOS DE INICIALIZAÇÃO E TELA
    public partial class frmInterface : Form
    {
        /// <summary>
        /// Puts the configuration controls back to fixed starting values: all option checkboxes
        /// cleared, both lists emptied, Tx and Rx trackbars at 4 with their text boxes set to
        /// match, both band combos at index 6, and both max-time fields at "00". atualizaLista runs
        /// only after both lists have been cleared.
        /// </summary>
        private void Inicializa()
        {
            chCallBack.Checked = false;
            chFidelizador.Checked = false;
            chBloqueioEntrante.Checked = false;
            chBloqueioID.Checked = false;
            chWhitelist.Checked = false;
            cbPermissao.SelectedIndex = 3;
            trackTx.Value = 4;
            trackRx.Value = 4;
            // The text boxes are set by hand to mirror trackTx and trackRx, so both start showing
            // 4.
            txtTx.Text = "4";
            txtRx.Text = "4";
            CodigoLocal.Text = "51";
            tempoMaxEntrante.Text = "00";
            tempoMaxSainte.Text = "00";
            cbBanda1.SelectedIndex = 6;
            cbBanda2.SelectedIndex = 6;
            lstCallback.Items.Clear();
            lstBlacklist.Items.Clear();
            txtAddL1.Text = "";
            txtAddL2.Text = "";
            atualizaLista();
            cbInversaoPortabilidade.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads the board and the service to use from the config (IP, Port, ServiceDNS, ServicePort), opens
        /// the one channel to the service, lists its boards in the Interface menu and starts ListenForData.
        /// </summary>
        private void frmInterface_Load(object sender, EventArgs e)
        {
            // Each setting falls back to the field's current value when its key is absent. A Port
            // or ServicePort value that is not numeric makes Convert.ToInt32 throw here, before
            // the try block is reached.
            var cfg = ConfigurationManager.AppSettings;
            _ipToConnect = cfg["IP"] ?? _ipToConnect;
            _portToConnect = Convert.ToInt32(cfg["Port"] ?? _portToConnect.ToString());
            _ipToService = cfg["ServiceDNS"] ?? _ipToService;
            _portToService = Convert.ToInt32(cfg["ServicePort"] ?? _portToService.ToString());
            // Inicializa runs before the connection attempt, so the controls hold their defaults
            // even when the service cannot be reached.
            Inicializa();
            try
            {
                channelFactory = UtilWCF<IServiceWCF>.CreateService(_ipToService, _portToService);
                serviceWcf = channelFactory.CreateChannel();
                // Later handlers check ServiceConnected before sending anything, so this result
                // gates every board operation.
                ServiceConnected = serviceWcf.TestConnection();
                devices = serviceWcf.GetAllDevices();
                // Each device becomes a menu entry labelled with its ToString text.
                foreach (Device d in devices)
                    deviceToolStripMenuItem.DropDownItems.Add(d.ToString());
            }
            catch (Exception ex)
            {
                // A failure while creating the channel, testing it or listing devices leaves the
                // form usable but marked as disconnected, and the error is logged at low level.
                ServiceConnected = false;
                Logger.Error(ex, Logger.ErrorLevel.Low);
            }
            // The listener starts whether or not the connection succeeded. _ctTask.Token lets it
            // be cancelled, and LongRunning asks the scheduler for a dedicated thread instead of a
            // pool thread.
            Task.Factory.StartNew(ListenForData, _ctTask.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }
        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void CodigoLocal_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void DigitosDDD_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }
        private void txtDigiLocal_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }
        private void comboBox2_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }
        private void comboBox3_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }
        private void cbFidel1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbFidel2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }



        private void mskSIM1_TextChanged(object sender, EventArgs e) //Adiciona operadora SIM 1 automatico
        {
            // Strips every non-digit, so "12a" becomes "12". It then selects in cbSim1 the index
            // of the first operadora entry equal to that text; if no entry matches, the current
            // selection stays as it was.
            Regex rgx = new Regex("[^0-9]");
            mskSIM1.Text = rgx.Replace(mskSIM1.Text, "");
            for (int i = 0; i < operadora.Length; i++)
            {
                if (mskSIM1.Text == operadora[i])
                {
                    cbSim1.SelectedIndex = i;
                    break;
                }
            }
        }

        private void mskFidel1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same digit stripping and lookup as for SIM 1, applied to mskSIM2 and cbSim2.
        /// </summary>
        private void mskSIM2_TextChanged(object sender, EventArgs e) //Adiciona operadora SIM 2 automatico
        {
            Regex rgx = new Regex("[^0-9]");
            mskSIM2.Text = rgx.Replace(mskSIM2.Text, "");
            for (int i = 0; i < operadora.Length; i++)
            {
                if (mskSIM2.Text == operadora[i])
                {
                    cbSim2.SelectedIndex = i;
                    break;
                }
            }
        }

        private void mskFidel2_TextChanged(object sender, EventArgs e)
        {

        }

        private void mskFidel1_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void configuraçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is built with the current multi-config flag and disposed by the using
            // block. Cancelling it leaves every setting unchanged.
            using (Config f = new Config(_enableMultipleConfig))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    byte config = f.GetParameters();
                    // Bit 0 of the returned byte turns notifications off: 0x01 gives
                    // ShowNotifications false, and 0x00 gives true. Other bits are ignored here.
                    ShowNotifications = !((config & 0x01) > 0);
                    _enableMultipleConfig = f.GetEnableMultiple();

                    // Runs only after both new settings are stored, so the form is rebuilt with
                    // the updated multi-config flag.
                    RedefAndResetFormConfig();
                }
            }
        }

        private void cbBanda2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void menuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void btResetGSM_Click(object sender, EventArgs e)
        {
            // Needs a live service, an active board and a selected channel. The ResetChannel
            // command is sent through the SingleReadForGSM request for that channel, and no reply
            // is awaited.
            if (ServiceConnected && DeviceActive(_ipToConnect) && _m3cGSM.Index != 0)
            {
                SendDataDiag(_ipToConnect, MCRequestCommands.SingleReadForGSM, new I2CCommandPacket(_m3cGSM.Index, GSMConstants.Commands.ResetChannel));
            }
        }

        private void panelMinutesSIM1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void rbExpireValSIM1_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the caption whether the radio was checked or unchecked, because the handler
            // does not look at Checked.
            lblExpireSIM1.Text = "Dias";
        }

        private void rbExpireDateSIM1_CheckedChanged(object sender, EventArgs e)
        {
            lblExpireSIM1.Text = "Dia";
        }

        private void rbExpireValSIM2_CheckedChanged(object sender, EventArgs e)
        {
            // Same caption switch as for SIM 1, applied to the SIM 2 label.
            lblExpireSIM2.Text = "Dias";
        }

        private void rbExpireDateSIM2_CheckedChanged(object sender, EventArgs e)
        {
            lblExpireSIM2.Text = "Dia";
        }

        private void chDisableFXSChannel_CheckedChanged(object sender, EventArgs e)
        {

        }

        //MÉTODOS DE COMPONENTES
        private delegate void SetMessageCallBack(string text = "");
        /// <summary>
        /// When called from a worker task, the method re-invokes itself on the UI thread through
        /// Invoke, which blocks the caller until the label is updated. On the UI thread it makes
        /// mensagemTexto visible and replaces its text.
        /// </summary>
        private void SetMessage(string text = "")
        {
            if (this.InvokeRequired)
            {
                SetMessageCallBack d = new SetMessageCallBack(SetMessage);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                mensagemTexto.Visible = true;
                mensagemTexto.Text = text;
            }
        }
        /// <summary>
        /// Adds to the existing text and leaves Visible as it is, so the label only appears if
        /// SetMessage has shown it before.
        /// </summary>
        private void AppendMessage(string text = "")
        {
            if (this.InvokeRequired)
            {
                SetMessageCallBack d = new SetMessageCallBack(AppendMessage);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                mensagemTexto.Text += text;
            }
        }

        private delegate void SetAdvanceCallBack(int value, bool visible = true);
        /// <summary>
        /// The modulo keeps the value below 1000, so 1250 becomes 250. A negative value stays
        /// negative after %, and the bar's own Minimum and Maximum still apply to the result.
        /// </summary>
        private void SetProgressBarAdvance(int value, bool visible = true)
        {
            if (this.InvokeRequired)
            {
                SetAdvanceCallBack d = new SetAdvanceCallBack(SetProgressBarAdvance);
                this.Invoke(d, new object[] { value, visible });
            }
            else
            {
                value %= 1000;
                toolStripProgressBar1.Value = value;
                toolStripProgressBar1.Visible = visible;
            }

        }

        private delegate void SetIncAdvanceCallBack(int value = 1);
        /// <summary>
        /// Adds to the current position and then wraps, so 995 plus 10 gives 1005, which becomes 5.
        /// The bar is always made visible.
        /// </summary>
        private void IncreaseProgressBarAdvance(int value = 1)
        {
            if (this.InvokeRequired)
            {
                SetIncAdvanceCallBack d = new SetIncAdvanceCallBack(IncreaseProgressBarAdvance);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                value = (toolStripProgressBar1.Value + value);
                value %= 1000;
                toolStripProgressBar1.Value = value;
                toolStripProgressBar1.Visible = true;

            }
        }

        private delegate void SetEnabledCallback(Control control, bool enable = true);
        /// <summary>
        /// InvokeRequired is read from the control, but the call is marshalled through the form's
        /// Invoke. The delegate binds to this overload because its signature matches.
        /// </summary>
        private void SetControlEnabled(Control control, bool enable = true)
        {
            if (control.InvokeRequired)
            {
                SetEnabledCallback d = new SetEnabledCallback(SetControlEnabled);
                this.Invoke(d, new object[] { control, enable });
            }
            else
            {
                control.Enabled = enable;
            }
        }
        /// <summary>
        /// Marshals each control separately through the single-control overload, so n controls cost
        /// n blocking Invoke calls when running off the UI thread.
        /// </summary>
        private void SetControlEnabled(IEnumerable<Control> controle, bool enable = true)
        {
            foreach (var control in controle)
            {
                if (this.InvokeRequired)
                {
                    SetEnabledCallback d = new SetEnabledCallback(SetControlEnabled);
                    this.Invoke(d, new object[] { control, enable });
                }
                else
                {
                    control.Enabled = enable;
                }
            }
        }


        //MÉTODOS DE TEXTO
        private delegate void SetTextCallback(Label label, string str = "", bool visible = true);
        private delegate void SetFieldTextCallback(Control fld, string str = "");
        /// <summary>
        /// Sets text and visibility together, so hiding a label takes the visible argument as
        /// false.
        /// </summary>
        private void SetLabelText(Label label, string str = "", bool visible = true)
        {
            if (this.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetLabelText);
                this.Invoke(d, new object[] { label, str, visible });
            }
            else
            {
                label.Text = str;
                label.Visible = visible;
            }
        }
        /// <summary>
        /// Overload for any control: it changes Text only and leaves visibility alone. The delegate
        /// type's signature selects this overload.
        /// </summary>
        private void SetLabelText(Control fld, string str = "")
        {
            if (this.InvokeRequired)
            {
                SetFieldTextCallback d = new SetFieldTextCallback(SetLabelText);
                this.Invoke(d, new object[] { fld, str });
            }
            else
            {
                fld.Text = str;
            }
        }

        //MÉTODOS DE BOOT
        private void txtArquivo_TextChanged(object sender, EventArgs e)
        {

        }

        private void btArquivo_Click(object sender, EventArgs e)
        {
            Firmware firmware = new Firmware();
            // Only .pin files are offered, and RestoreDirectory puts the working directory back
            // after the dialog closes.
            using (System.Windows.Forms.OpenFileDialog f = new System.Windows.Forms.OpenFileDialog())
            {
                f.Filter = "Firmware (*.pin)|*.pin";
                f.RestoreDirectory = true;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    String filename = f.FileName;

                    // On a load failure the method returns before touching indexerFirmware or
                    // dadosFirmware, so any earlier firmware stays in place.
                    if (!firmware.OpenFirmware16(filename))
                    {
                        SetMessage("Não foi possível abrir o arquivo selecionado");
                        return;
                    }

                    FileInfo fileAux = new FileInfo(filename);
                    // These fields are replaced before checkTipo runs, so a file rejected below
                    // still leaves its data loaded, with btBootLoader disabled.
                    indexerFirmware = firmware.vector;
                    dadosFirmware = firmware.data;

                    // The loaded file is checked against the firmware type of the selected GSM
                    // board. On a mismatch the file name is cleared and btBootLoader is disabled.
                    if (!checkTipo(_m3cGSM.FirmwareType))
                    {
                        SetLabelText(lblFirmwareGSM, "Arquivo Carregado Inválido", true);
                        txtArquivo.Text = "";
                        btBootLoader.Enabled = false;
                        return;
                    }
                    txtArquivo.Text = fileAux.Name;

                    // Runs only for an accepted file, and before btBootLoader is enabled.
                    reorganiza_firmware();

                    SetLabelText(lblFirmwareGSM, "", true);
                    btBootLoader.Enabled = true;
                }
            }
        }



        private void btBootLoader_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when notifications are on. With notifications off, the
            // process starts without asking.
            if (ShowNotifications && MessageBox.Show("Uma vez que o processo for iniciado, não poderá parar. Deseja continuar o processo?"
                , "Lanrorel: Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            var task = Task.Factory.StartNew(() =>
            {
                try
                {
                    // BoardType is set before any request, because GetStatusFXS switches it to
                    // M5CFXS.
                    _iicReceiverStruct.BoardType = typeof(M3CGSM);
                    int i = 0;
                    // With no channel selected (Index 0) the task does nothing.
                    if (_m3cGSM.Index != 0)
                    {
                        // A board already in bootloader mode only needs the firmware button, so
                        // the form and timer are left untouched.
                        if (_m3cGSM.IsBoot)
                        {
                            SetControlEnabled(btEnviarFirmware, true);
                            return;
                        }
                        else
                        {
                            LiberaForm(false);
                            timerRequest.Pause();

                            do
                            {
                                _iicReceiverStruct.CanProcced = false;
                                // If the board already reports bootloader mode, GetStatusGSM has
                                // resumed the timer, re-enabled the form and enabled the firmware
                                // button, so the loop returns without doing that again. A status
                                // read that timed out (Aguarde) has released the form as well, so
                                // no further entry command is sent and the failure is reported.
                                var statusGSM = GetStatusGSM();
                                if (statusGSM == I2CDataStructs.Returns.Boot)
                                {
                                    return;
                                }
                                if (statusGSM == I2CDataStructs.Returns.Aguarde)
                                    break;

                                _iicReceiverStruct.CanProcced = false;

                                SendEntryBootloaderGSM();
                                // Gives the board one second before the loop condition checks
                                // IsBoot again.
                                Thread.Sleep(1000);

                                // i counts the entry commands sent; after the third one (i = 3)
                                // the loop stops even if IsBoot is still false.
                                i++;

                            } while (!_m3cGSM.IsBoot && i < 3);

                            // After three failed tries, or a status read that timed out, the board
                            // is left in application mode and the form is released so the user can
                            // retry later.
                            if (!_m3cGSM.IsBoot)
                                System.Windows.Forms.MessageBox.Show("Não foi possível processar o BootLoader. Espera 30s e tente novamente");


                            // Also runs after a timed-out status read, which has already resumed
                            // the timer and released the form.
                            timerRequest.Resume();
                            LiberaForm(true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A thrown exception still re-enables the form and resumes the timer, so the
                    // UI does not stay locked.
                    Logger.Error(ex);
                    timerRequest.Resume();
                    LiberaForm(true);
                }
            });
        }
        internal I2CDataStructs.Returns GetStatusGSM()
        {
            // ExpectedData is set before the connection check, so it is set even when Error is
            // returned.
            _iicReceiverStruct.ExpectedData = GSMConstants.Retornos.Status;
            
            if (!ServiceConnected || !DeviceActive(_ipToConnect))
                return I2CDataStructs.Returns.Error;

            readStatus();
            // On timeout the form and timer are restored here, and the caller receives Aguarde
            // without having to restore them.
            if (!Wait(3))
            {
                LiberaForm(true);
                timerRequest.Resume();
                return I2CDataStructs.Returns.Aguarde;
            }

            // Invoke runs the display on the UI thread, because this method is called from worker
            // tasks.
            this.Invoke((MethodInvoker)delegate
            {
                mostrarStatusGSM(toStatus);
            });

            // Only in boot mode does this method restore the form and timer itself. On the
            // Aplicacao path the caller keeps ownership of both.
            if (_m3cGSM.IsBoot)
            {
                SetControlEnabled(btEnviarFirmware, true);
                LiberaForm(true);
                timerRequest.Resume();
                return I2CDataStructs.Returns.Boot;
            }

            return I2CDataStructs.Returns.Aplicacao;
        }
        /// <summary>
        /// Unlike GetStatusGSM, this method pauses timerRequest itself and resumes it on every path
        /// after the connection check. An Error return leaves the timer as it was.
        /// </summary>
        internal I2CDataStructs.Returns GetStatusFXS(M5CFXS fxs)
        {
            if (!ServiceConnected || !DeviceActive(_ipToConnect)) return I2CDataStructs.Returns.Error;
            timerRequest.Pause();
            // Switches BoardType to M5CFXS, so GSM operations that follow must set it back to
            // M3CGSM.
            _iicReceiverStruct.BoardType = typeof(M5CFXS);
            ReadChannelStatusFXS(fxs);

            // Waits up to 5 for a Status reply. Only this timeout path also releases the form.
            if (!WaitResponse(GSMConstants.Retornos.Status, 5))
            {
                SetMessage("A operação não pode ser concluida.");
                LiberaForm(true);
                timerRequest.Resume();
                return I2CDataStructs.Returns.Aguarde;
            }

            this.Invoke((MethodInvoker)delegate
            {
                // The raw reply bytes are passed to the display on the UI thread.
                mostrarStatusFXS(_iicReceiverStruct.ReceivedDataArray);
            });

            if (fxs.IsBoot)
            {
                timerRequest.Resume();
                return I2CDataStructs.Returns.Boot;
            }
            timerRequest.Resume();
            return I2CDataStructs.Returns.Aplicacao;
        }
        private void btEnviarFirmware_Click(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Requires a selected channel (Index above 0).
                    if (_m3cGSM.Index > 0)
                    {
                        _iicReceiverStruct.BoardType = typeof(M3CGSM);
                        LiberaForm(false);
                        timerRequest.Pause();

                        var r = UpdateFirmwareGSM();
                        // The form and timer are restored before the result is examined, so an
                        // error message appears on an already usable form.
                        LiberaForm(true);
                        timerRequest.Resume();

                        // These four outcomes show the enum name as the message; any other result
                        // clears the message.
                        if (r.Returns == I2CDataStructs.Returns.ArqInvalido ||
                            r.Returns == I2CDataStructs.Returns.Error ||
                            r.Returns == I2CDataStructs.Returns.Aguarde ||
                            r.Returns == I2CDataStructs.Returns.ErroTempo) SetMessage(r.Returns.ToString());
                        else SetMessage("");
                        LiberaForm(true);

                        ResetAdvance();
                        // The button is disabled after every attempt. GetStatusGSM and
                        // btBootLoader_Click enable it again when the board reports bootloader
                        // mode.
                        SetControlEnabled(btEnviarFirmware, false);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        //MÉTODOS DE VALIDAÇÃO
        private void txtNumFidelizador_Leave(object sender, EventArgs e)
        {
        }

        private void txtDigiLocal_Leave(object sender, EventArgs e)
        {
            // Left-pads to two characters with zeros, so "5" becomes "05" and empty text becomes
            // "00". Longer text is left as is.
            if (txtDigiLocal.Text.Length < 2)
            {
                txtDigiLocal.Text = txtDigiLocal.Text.PadLeft(2, '0');
            }
        }

        private void DigitosDDD_Leave(object sender, EventArgs e)
        {
            // Same two-digit zero padding as the other fields.
            if (DigitosDDD.Text.Length < 2)
            {
                DigitosDDD.Text = DigitosDDD.Text.PadLeft(2, '0');
            }
        }

        private void CodigoLocal_Leave(object sender, EventArgs e)
        {
            // Same padding, which keeps the "51" default unchanged.
            if (CodigoLocal.Text.Length < 2)
            {
                CodigoLocal.Text = CodigoLocal.Text.PadLeft(2, '0');
            }
        }

        private void tempoMaxEntrante_Leave(object sender, EventArgs e)
        {
            // Same padding, matching the "00" default.
            if (tempoMaxEntrante.Text.Length < 2)
            {
                tempoMaxEntrante.Text = tempoMaxEntrante.Text.PadLeft(2, '0');
            }
        }

        private void tempoMaxSainte_Leave(object sender, EventArgs e)
        {
            // Same padding, matching the "00" default.
            if (tempoMaxSainte.Text.Length < 2)
            {
                tempoMaxSainte.Text = tempoMaxSainte.Text.PadLeft(2, '0');
            }
        }

        private void txtNumFidelizador_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
        }
        private void txtNumFidelizador_TextChanged(object sender, EventArgs e)
        {
        }
        //EVENTOS
        private void cbChannelNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Non-empty text selects a channel. The text is parsed as a byte, so "3" gives
                // Index 3, CheckChannel receives the zero-based 2, and LoadInfoAuto reads that
                // channel.
                if (!string.IsNullOrEmpty(cbChannelNumber.Text))
                {
                    SetControlEnabled(new List<Control>() { btCarregar, btEnviar, btDefault, btResetGSM }, true);
                    dadosToolStripMenuItem.Enabled = true;
                    // Convert.ToByte throws on text that is not numeric or is above 255, and the
                    // catch then puts Index back to 0.
                    _m3cGSM.Index = Convert.ToByte(cbChannelNumber.Text);

                    MethodInvoker mi = new MethodInvoker(() => CheckChannel(_m3cGSM.Index - 1));
                    // Invoke called on the UI thread runs the delegate directly, so CheckChannel
                    // finishes before LoadInfoAuto.
                    this.Invoke(mi);
                    LoadInfoAuto(cbChannelNumber);
                }
                else
                {
                    // Index 0 is the "no channel" value that other handlers check. CheckChannel
                    // receives 255 in this case instead of a channel position.
                    _m3cGSM.Index = 0;
                    SetControlEnabled(new List<Control>() { btCarregar, btEnviar, btDefault, btResetGSM }, false);
                    dadosToolStripMenuItem.Enabled = false;

                    MethodInvoker mi = new MethodInvoker(() => CheckChannel(255));
                    this.Invoke(mi);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                _m3cGSM.Index = 0;
            }
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmAbout().ShowDialog();
        }
        private void btCarregar_Click(object sender, EventArgs e)
        {
            // The button is passed as the source control to LoadInfoAuto.
            LoadInfoAuto(btCarregar);
        }

        private void btEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                SetMessage("");
                // Multi-config mode skips both the connection check and the confirmations and
                // sends to every checked channel.
                if (_enableMultipleConfig)
                {
                    SendGroupConfig();
                }
                else
                {
                    if (ServiceConnected && DeviceActive(_ipToConnect) && _m3cGSM.Index != 0)
                    {
                        // Both confirmations appear only when notifications are on; declining
                        // either one cancels the send.
                        if (ShowNotifications && MessageBox.Show("Todos os numeros da lista de CallBack serão substituidos. Deseja Continuar?",
                            "Lanrorel: Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            return;
                        if (ShowNotifications && MessageBox.Show("Para alterar as configurações do controle de minutos é necessário resetar a contagem atual. Deseja Continuar?",
                           "Lanrorel: Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            return;
                        // The outer catch covers only the code before the task starts, and
                        // exceptions inside the task do not reach it.
                        Task.Factory.StartNew(() =>
                        {
                            timerRequest.Pause();
                            LiberaForm(false);
                            _iicReceiverStruct.BoardType = typeof(M3CGSM);
                            // -1 is passed for the single-channel path, whereas SendGroupConfig
                            // passes a one-based channel number.
                            if (SendConfigGSM(-1) != I2CDataStructs.Returns.Ok) SetMessage("Erro ao enviar os dados");
                            else SetMessage("");

                            ResetAdvance();
                            LiberaForm(true);
                            timerRequest.Resume();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        private void SendGroupConfig()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Thirty checkboxes whose list position is the zero-based channel number, from
                    // chGSM0 at 0 to chGSM29 at 29.
                    List<CheckBox> channelBoxes = new List<CheckBox>() {
                        chGSM0, chGSM1, chGSM2, chGSM3, chGSM4, chGSM5, chGSM6, chGSM7, chGSM8, chGSM9, chGSM10, chGSM11,
                        chGSM12, chGSM13, chGSM14, chGSM15, chGSM16, chGSM17, chGSM18, chGSM19, chGSM20, chGSM21, chGSM22,
                        chGSM23, chGSM24, chGSM25, chGSM26, chGSM27, chGSM28, chGSM29 };
                    List<byte> selectedChannels = new List<byte>();
                    int i;
                    for (i = 0; i < channelBoxes.Count; i++)
                    {
                        // A channel is sent only when its box is both enabled and checked.
                        if ((channelBoxes[i].Enabled && channelBoxes[i].Checked))
                            selectedChannels.Add((byte)i);
                    }
                    LiberaForm(false);
                    timerRequest.Pause();
                    foreach (var index in selectedChannels)
                    {
                        // The message shows the zero-based number and SendConfigGSM gets index +
                        // 1, so chGSM4 shows "Canal 4" and configures channel 5.
                        SetMessage(String.Format("Canal {0}",index));
                        // The next iteration's "Canal" text overwrites an error message, so only
                        // the last channel's result stays visible.
                        if (SendConfigGSM(index + 1) != I2CDataStructs.Returns.Ok) SetMessage("Erro ao enviar os dados");
                        else SetMessage("");
                        ResetAdvance();
                    }
                    LiberaForm(true);
                    timerRequest.Resume();
                    // Runs even when no channel was selected; in that case the form and timer
                    // still go through their disable and resume steps.
                    RedefFormConfig();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }
        private void SendGroupConfigFXS()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Fifty checkboxes, with array position i standing for channel i + 1.
                    CheckBox[] channelBoxes = {
                        chCanalFXS1, chCanalFXS2, chCanalFXS3, chCanalFXS4, chCanalFXS5, chCanalFXS6, chCanalFXS7, chCanalFXS8, chCanalFXS9, chCanalFXS10,
                        chCanalFXS11, chCanalFXS12, chCanalFXS13, chCanalFXS14, chCanalFXS15, chCanalFXS16, chCanalFXS17, chCanalFXS18, chCanalFXS19,  chCanalFXS20,
                        chCanalFXS21, chCanalFXS22, chCanalFXS23, chCanalFXS24, chCanalFXS25, chCanalFXS26, chCanalFXS27, chCanalFXS28, chCanalFXS29, chCanalFXS30,
                        chCanalFXS31, chCanalFXS32, chCanalFXS33, chCanalFXS34, chCanalFXS35, chCanalFXS36, chCanalFXS37, chCanalFXS38, chCanalFXS39, chCanalFXS40,
                        chCanalFXS41, chCanalFXS42, chCanalFXS43, chCanalFXS44, chCanalFXS45, chCanalFXS46, chCanalFXS47, chCanalFXS48, chCanalFXS49, chCanalFXS50
                        
                    };
                    List<M5CFXS> selectedChannels = new List<M5CFXS>();
                    for (int i = 0; i < channelBoxes.Length; i++)
                    {
                        if ((channelBoxes[i].Enabled && channelBoxes[i].Checked))
                        {
                            selectedChannels.Add(new M5CFXS(i + 1));
                        }
                    }

                    // Channels are grouped by the low 7 bits of their slave address; for example,
                    // 0x91 & 0x7F = 0x11, so addresses 0x91 and 0x11 land in the same group.
                    // Groups keep the order in which each key first appears.
                    List<IGrouping<int, M5CFXS>> addresses = selectedChannels.GroupBy(t => t.SlaveAddress & 0x7F).ToList();
                    timerRequest.Pause();
                    foreach (IGrouping<int, M5CFXS> grp in addresses)
                    {
                        // The 64-byte buffer matches the 0x40 bytes read and written at address
                        // 0xFC00.
                        byte[] conf = new byte[64];
                        // When several selected channels share an address, the block is built from
                        // zeros with the first two members applied. Channels beyond the second are
                        // not applied.
                        if (grp.Count() > 1)
                        {
                            List<M5CFXS> gp = grp.ToList();
                            this.Invoke((MethodInvoker)delegate
                            {
                                conf = AlterDataFromArray(gp[0], conf);
                                conf = AlterDataFromArray(gp[1], conf);
                            });

                            // The block at 0xFC00 is erased before it is written, and each step
                            // must answer within Wait(5).
                            var erase = new I2CErasePacket((byte)grp.Key, 0xFC00);
                            SendDataDiag(_ipToConnect, MCRequestCommands.EraseDataForFXS, erase);
                            if (!Wait(5))
                            {
                                // Each step has its own error code. A failure resumes the timer
                                // and abandons the remaining groups.
                                SetMessage("Error 1610");
                                timerRequest.Resume();
                                return;
                            }

                            var data = new I2CWritePacket((byte)grp.Key, 0xFC00);
                            data.AppendData(conf);
                            SendDataDiag(_ipToConnect, MCRequestCommands.WriteDataForFXS, data);

                            if (!Wait(5))
                            {
                                SetMessage("Error 1622");
                                timerRequest.Resume();
                                return;
                            }
                            continue;
                        }

                        // With only one channel selected, the current 64 bytes are read first and
                        // that channel's change is applied to them. The other settings stored in
                        // the block are kept rather than zeroed.
                        if (grp.Count() == 1)
                        {
                            List<M5CFXS> gp = grp.ToList();
                            var read = new I2CReadPacket((byte)grp.Key, 0xFC00, 0x40);
                            SendDataDiag(_ipToConnect, MCRequestCommands.SingleReadForGSM, read);
                            if (!WaitResponse(GSMConstants.Retornos.ReadConfigFXS, 5))
                            {
                                SetMessage("Error 1638");
                                timerRequest.Resume();
                                return;
                            }
                            this.Invoke((MethodInvoker)delegate
                            {
                                // The third argument true makes AlterDataFromArray work on the
                                // bytes just read instead of a fresh buffer.
                                conf = AlterDataFromArray(gp[0], _iicReceiverStruct.ReceivedDataArray, true);
                            });

                            var erase = new I2CErasePacket((byte)grp.Key, 0xFC00);
                            SendDataDiag(_ipToConnect, MCRequestCommands.EraseDataForFXS, erase);
                            if (!Wait(5))
                            {
                                SetMessage("Error 1654");
                                timerRequest.Resume();
                                return;
                            }

                            var credata = new I2CWritePacket((byte)grp.Key, 0xFC00);
                            credata.AppendData(conf);
                            SendDataDiag(_ipToConnect, MCRequestCommands.WriteDataForFXS, credata);
                            if (!Wait(5))
                            {
                                SetMessage("Error 1666");
                                timerRequest.Resume();
                                return;
                            }
                            continue;
                        }
                    }
                    // The form is never disabled by this method, so only the timer needs resuming.
                    timerRequest.Resume();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        private void btDefault_Click(object sender, EventArgs e)
        {
            // RestoreDefault is sent only with a selected channel and a live, active board.
            if (_m3cGSM.Index != 0 && ServiceConnected && DeviceActive(_ipToConnect))
            {
                _iicReceiverStruct.BoardType = typeof(M3CGSM);
                SendDataDiag(_ipToConnect, MCRequestCommands.SingleReadForGSM, new I2CCommandPacket(_m3cGSM.Index, GSMConstants.Commands.RestoreDefault));
            }
            // The two-second sleep runs on the UI thread whether or not the command was sent, then
            // the form reloads the channel as btCarregar would.
            Thread.Sleep(2000);
            btCarregar_Click(btDefault, new EventArgs());

        }

        private void cbFidelizador_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
