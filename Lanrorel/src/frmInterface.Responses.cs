/*
 * Handles this form's user-interface events and its replies from the device and the service. Menu,
 * combo-box and list-editing handlers read or change form state, with file work going through
 * _fileTools. provider_OnI2CMessage and provider_OnResponseRequest sort each reply by request
 * type, label byte and _iicReceiverStruct.ExpectedData, and set _iicReceiverStruct.CanProcced to
 * true to release whatever is waiting for that reply. provider_OnResponseRequest is serialized by
 * the _slmTp semaphore. timerConnection_Tick reopens the service channel when it is down and, at
 * most once every five seconds, sends the polling requests whose replies come back through
 * provider_OnResponseRequest.
 */
using Lanrorel.ContractsWCF;
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Driver.Interfaces;
using Lanrorel.ExternalTools;
using Lanrorel.Properties;
using Lanrorel.ProtocolControl;
using Lanrorel.ProtocolControl.M3C;
using Lanrorel.RecUtils;
using Lanrorel.Utils;
using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Timers;
using Lanrorel.Constants;
using System.Diagnostics;

namespace Lanrorel
{
    public partial class frmInterface : Form
    {
        #region Form Settings

        /// <summary>
        /// Maps the permission choice to a fixed set of selections for cbIni1 to cbIni9. For
        /// example, index 2 selects items 2, 3, 4 and 5 in the first four boxes and item 0 in the
        /// other five. An index outside 0 to 3, including -1 when nothing is selected, leaves all
        /// nine boxes unchanged.
        /// </summary>
        private void cbPermissao_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbPermissao.SelectedIndex)
            {
                // Index 0 puts every one of the nine boxes back on item 0.
                case 0:
                    cbIni1.SelectedIndex = 0;
                    cbIni2.SelectedIndex = 0;
                    cbIni3.SelectedIndex = 0;
                    cbIni4.SelectedIndex = 0;
                    cbIni5.SelectedIndex = 0;
                    cbIni6.SelectedIndex = 0;
                    cbIni7.SelectedIndex = 0;
                    cbIni8.SelectedIndex = 0;
                    cbIni9.SelectedIndex = 0;
                    break;
                case 1:
                    cbIni1.SelectedIndex = 6;
                    cbIni2.SelectedIndex = 7;
                    cbIni3.SelectedIndex = 8;
                    cbIni4.SelectedIndex = 9;
                    cbIni5.SelectedIndex = 0;
                    cbIni6.SelectedIndex = 0;
                    cbIni7.SelectedIndex = 0;
                    cbIni8.SelectedIndex = 0;
                    cbIni9.SelectedIndex = 0;
                    break;
                case 2:
                    cbIni1.SelectedIndex = 2;
                    cbIni2.SelectedIndex = 3;
                    cbIni3.SelectedIndex = 4;
                    cbIni4.SelectedIndex = 5;
                    cbIni5.SelectedIndex = 0;
                    cbIni6.SelectedIndex = 0;
                    cbIni7.SelectedIndex = 0;
                    cbIni8.SelectedIndex = 0;
                    cbIni9.SelectedIndex = 0;
                    break;
                // Index 3 is the only preset that fills all nine boxes, with items 1 to 9 in
                // order.
                case 3:
                    cbIni1.SelectedIndex = 1;
                    cbIni2.SelectedIndex = 2;
                    cbIni3.SelectedIndex = 3;
                    cbIni4.SelectedIndex = 4;
                    cbIni5.SelectedIndex = 5;
                    cbIni6.SelectedIndex = 6;
                    cbIni7.SelectedIndex = 7;
                    cbIni8.SelectedIndex = 8;
                    cbIni9.SelectedIndex = 9;
                    break;
            }
        }

        /// <summary>
        /// readConfig's result goes to setInfo only when it is not null, so a null result leaves
        /// every form field as it was.
        /// </summary>
        private void menuAbrir_Click(object sender, EventArgs e)
        {
            string[] strCfg = null;
            if ((strCfg = _fileTools.readConfig()) != null)                
                setInfo(strCfg);            
        }

        /// <summary>
        /// Takes a snapshot of the form through getInfo and passes it to _fileTools.saveActual. The
        /// Save As handler below passes the same snapshot to SalvarConfig instead.
        /// </summary>
        private void menuSalvar_Click(object sender, EventArgs e)
        {
            _fileTools.saveActual(getInfo());
        }

        private void menuSalvarComo_Click(object sender, EventArgs e)
        {           
            _fileTools.SalvarConfig(getInfo());
        }

        private void sairToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
        #region Debug Panel

        /// <summary>
        /// Shows the track bar value as lowercase hexadecimal text, for example 255 becomes "ff"
        /// and 16 becomes "10".
        /// </summary>
        private void trackRx_Scroll(object sender, EventArgs e)
        {
            txtRx.Text = Convert.ToString(this.trackRx.Value, 16);
        }

        private void trackTx_Scroll(object sender, EventArgs e)
        {
            txtTx.Text = Convert.ToString(this.trackTx.Value, 16);
        }

        private void txtRx_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void txtTx_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion
        #region General Purpose Methods

        public void chGSM0_Click(object sender, EventArgs args)
        {            
        }

        /// <summary>
        /// AllowFewerDigits is read by button15_Click and button9_Click. When it is true, those
        /// handlers skip their 8-character minimum.
        /// </summary>
        private void chDigitos_CheckedChanged(object sender, EventArgs e)
        {
            AllowFewerDigits = chDigitos.Checked;
        }

        /// <summary>
        /// Left-pads the masked text with '0' to at least two characters, so "7" becomes "07". Text
        /// that is already two or more characters long is left as it is. The Leave handlers below
        /// apply the same padding.
        /// </summary>
        private void mskSIM1_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            mskSIM1.Text = mskSIM1.Text.PadLeft(2, '0');
        }

        private void deviceToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selects the device whose ToString() equals the clicked menu text. The break keeps only
        /// the first match, and when nothing matches the current device, address and form layout
        /// stay unchanged.
        /// </summary>
        private void deviceToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string result = e.ClickedItem.Text;            
            foreach (Device d in devices.Where(dev => dev.ToString() == result))
            {
                // The IP and port stored here are the ones timerConnection_Tick checks and polls.
                // dev is read by the response handlers to tell FXS devices from other devices.
                _ipToConnect = d.IP;
                _portToConnect = d.Port;
                deviceToolStripMenuItem.Text = result;
                dev = d;
                ConfigureForm(d.Info);                
                break;
            }
        }

        #endregion

        #region Interface status Events

        /// <summary>
        /// DEPRECATED
        /// </summary>
        private void cbStartProccess_CheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {

        }

        private void linkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Lists the thirty channel check boxes chGSM0 to chGSM29. Disabled boxes are skipped,
            // so they keep whatever state they already had.
            List<CheckBox> listCheckBoxes = new List<CheckBox> { chGSM0, chGSM1,chGSM2,chGSM3,chGSM4,chGSM5,chGSM6,chGSM7,chGSM8,chGSM9,chGSM10,chGSM11,chGSM12,chGSM13,chGSM14,chGSM15,chGSM16,chGSM17,chGSM18,chGSM19,chGSM20,chGSM21,chGSM22,chGSM23,chGSM24,chGSM25,chGSM26,chGSM27,chGSM28,chGSM29 };

            foreach (CheckBox checkBox in listCheckBoxes)
            {
                if (checkBox.Enabled)
                {
                    checkBox.Checked = true;
                }
            }
        }

        private void linkDeselectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same thirty boxes as Select All. Only the enabled ones are cleared.
            List<CheckBox> listCheckBoxes = new List<CheckBox> { chGSM0, chGSM1, chGSM2, chGSM3, chGSM4, chGSM5, chGSM6, chGSM7, chGSM8, chGSM9, chGSM10, chGSM11, chGSM12, chGSM13, chGSM14, chGSM15, chGSM16, chGSM17, chGSM18, chGSM19, chGSM20, chGSM21, chGSM22, chGSM23, chGSM24, chGSM25, chGSM26, chGSM27, chGSM28, chGSM29 };

            foreach (CheckBox checkBox in listCheckBoxes)
            {
                if (checkBox.Enabled)
                {
                    checkBox.Checked = false;
                }
            }
        }

        private void chGSM25_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rejects any key that is neither numeric nor a control character. Control characters such
        /// as Backspace pass through. Char.IsNumber also accepts numeric Unicode symbols beyond '0'
        /// to '9'.
        /// </summary>
        private void Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void mskSIM2_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            mskSIM2.Text = mskSIM2.Text.PadLeft(2, '0');
        }

        private void mskSIM1_Leave(object sender, EventArgs e)
        {
            mskSIM1.Text = mskSIM1.Text.PadLeft(2, '0');
        }

        private void mskSIM2_Leave(object sender, EventArgs e)
        {
            mskSIM2.Text = mskSIM2.Text.PadLeft(2, '0');
        }

        #region Connection Events

        /// <summary>
        /// Reports the failed connection on the status line, then blocks the calling thread for one
        /// second before returning to the provider.
        /// </summary>
        private void provider_OnCantConnect(IAudioProvider audioProvider, object parameter = null)
        {
            SetMessage("Desconectado");
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Invoke runs the clearing on the form's thread and waits for it to finish. The channel
        /// combo box and _listGSMBoards are therefore empty before the one-second pause starts.
        /// </summary>
        private void provider_OnLostConnection(IAudioProvider audioProvider, object parameter = null)
        {
            SetMessage("Reconectando");
            this.Invoke(new MethodInvoker(() =>
            {
                cbChannelNumber.Items.Clear();
                _listGSMBoards.Clear();
            }));
            Thread.Sleep(1000);
        }

        #endregion

        #region I2C Responses

        /// <summary>
        /// Handles I2C replies from the provider. When data is null, a 66-byte zero-filled buffer
        /// is used instead, so the byte checks below read zero rather than failing. A non-null
        /// reply is used at its own length. A reply shorter than two bytes throws at the byte-1
        /// check, and the catch below logs the exception.
        /// </summary>
        private void provider_OnI2CMessage(MCRequestCommands request, System.Collections.Generic.List<byte> data)
        {
            try
            {
                byte[] dataArray = new byte[66];
                if (data != null)                
                    dataArray = data.ToArray();

                switch (request)
                {
                    case MCRequestCommands.N_RCV_I2C:
                        // Byte 1 of the reply is compared with the label addresses. A status reply
                        // is passed to validaStatus before the waiting sender is released.
                        if (dataArray[1] == (byte)LabelAddress.GSM_STATUS_LABEL_ADDRESS)
                        {
                            validaStatus(dataArray);
                            Thread.Sleep(400);
                            // Setting CanProcced to true is the signal that releases a sender
                            // waiting for this reply. Each reply this handler recognizes ends by
                            // setting it.
                            _iicReceiverStruct.CanProcced = true;
                        }
                        else if (dataArray[1] == (byte)LabelAddress.READ_WRITE_LABEL_ADDRESS)
                        {
                            Thread.Sleep(400);
                            _iicReceiverStruct.CanProcced = true;
                        }
                        // This switch runs after the label checks above no matter what they
                        // matched, so one reply can both release the sender through a label match
                        // and go through an ExpectedData branch.
                        switch (_iicReceiverStruct.ExpectedData)
                        {
                            case GSMConstants.Retornos.Config: //Organiza config
                                // organizaConfig gets a new list built from dataArray.
                                // organizaAgenda, just below, gets the original data list as it
                                // was passed in.
                                organizaConfig(new List<byte>(dataArray));
                                Thread.Sleep(400);
                                _iicReceiverStruct.CanProcced = true;
                                break;
                            case GSMConstants.Retornos.Agenda: //Organiza Agenda
                                organizaAgenda(data);
                                _iicReceiverStruct.CanProcced = true;
                                break;
                            case 8:
                                Int32 isGsmAtual = dataArray[0];
                                _iicReceiverStruct.CanProcced = true;
                                break;
                            case GSMConstants.Retornos.RetLFirmware:
                                // The raw reply is kept in retRead for the code that asked to read
                                // firmware.
                                retRead = dataArray;
                                _iicReceiverStruct.CanProcced = true;
                                break;
                            case GSMConstants.Retornos.EraseFirmware:
                                _iicReceiverStruct.CanProcced = true;
                                break;
                            case 24:
                                _iicReceiverStruct.CanProcced = true;
                                break;
                        }
                        break;
                    // A confirmed write releases the sender and then holds this thread for 200 ms.
                    // An unconfirmed write releases the sender with no delay.
                    case MCRequestCommands.N_WRITE_I2C_CONF:
                        _iicReceiverStruct.CanProcced = true;
                        Thread.Sleep(200);
                        break;
                    case MCRequestCommands.N_WRITE_I2C_NOCONF:
                        _iicReceiverStruct.CanProcced = true;
                        break;
                    case MCRequestCommands.ONLINE_SET_CONFIGURATIONS:
                        // NOT USED
                        break;
                    case MCRequestCommands.ONLINE_SET_GSM_ACTUAL:
                        // NOT USED
                        break;
                    case MCRequestCommands.ONLINE_SET_GET_STATUS_ACTUAL:
                        break;
                    case MCRequestCommands.ONLINE_SET_SIM_CHANGE:
                        // NOT USED
                        break;
                    case MCRequestCommands.ONLINE_SET_SIM_CHANGE_MULTIPLE:
                        // NOT USED
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex,  Logger.ErrorLevel.Critic);
            }
        }

        #endregion

        #region Diag Responses

        private void provider_OnResponseRequest(MCRequestCommands request, System.Collections.Generic.IEnumerable<byte> data = null)
        {
            try
            {
                // Waits up to 1000 ms for exclusive access. Release in the finally block runs on
                // every exit, including the early return while closing, so every path releases
                // exactly once.
                _slmTp.Wait(1000);
                // Replies that arrive while the form is closing are dropped before any shared
                // state is touched.
                if (_closingForm) return;
                // While a job waits for its I2C replies (timer paused), the boards' polled tables do not
                // overwrite the reply it is about to read.
                if (timerRequest.IsPauseRequired() && (request == MCRequestCommands.ONLINE_SET_STATUS_DATA || request == MCRequestCommands.ONLINE_SET_CHNUM_DATA
                    || request == MCRequestCommands.NEW_SET_SC_DATA || request == MCRequestCommands.NEW_SET_LOAD_ITR)) return;
                // ReceivedDataList is replaced on every call, either with a new copy of data or
                // with null, so no value from an earlier reply survives into this one.
                if (data != null)                
                    _iicReceiverStruct.ReceivedDataList = new List<byte>(data);                
                else                
                    _iicReceiverStruct.ReceivedDataList = null;                

                switch (request)
                {
                    // A raw I2C reply is first copied into the caller's DataPointer buffer, up to
                    // the shorter of the two lengths. For example, a 10-byte reply into a 64-byte
                    // buffer copies 10 bytes, and a 100-byte reply copies 64. The reply is then
                    // sorted by its byte 1 and by ExpectedData.
                    case MCRequestCommands.N_RCV_I2C:    //Recebe dados realizado via I2C Raw
                    {
                        if (_iicReceiverStruct.ReceivedDataList != null)
                        {
                            if (_iicReceiverStruct.ReceivedDataList != null && _iicReceiverStruct.ReceivedDataList.Count >= 0)
                            {
                                if (_iicReceiverStruct.DataPointer != null)
                                {
                                    //Copy response
                                    var copyLength = (_iicReceiverStruct.DataPointer.Length > _iicReceiverStruct.ReceivedDataList.Count)
                                        ? _iicReceiverStruct.ReceivedDataList.Count
                                        : _iicReceiverStruct.DataPointer.Length;
                                    //Array Copy seems better (more efficient) than Buffer Copy                   
                                    Array.ConstrainedCopy(_iicReceiverStruct.ReceivedDataList.ToArray(), 0, _iicReceiverStruct.DataPointer, 0, copyLength);
                                }

                                // The status check and the SIM error reset check each stand alone.
                                // From the SIM reidentify check onward, the conditions form a
                                // single else-if chain, so at most one of those branches runs.
                                // ExpectedData is only looked at when byte 1 matched none of the
                                // label checks earlier in the chain. A reply shorter than two
                                // bytes throws here, and the catch logs it and shows "Erro 1014".
                                if (_iicReceiverStruct.ReceivedDataList[1] == (byte)LabelAddress.GSM_STATUS_LABEL_ADDRESS)
                                {
                                    validaStatus(_iicReceiverStruct.ReceivedDataArray);
                                    Thread.Sleep(400);
                                    _iicReceiverStruct.CanProcced = true;

                                }
                                // A SIM error reset is only acknowledged when the reply carries
                                // the matching label and the sender is waiting for that same
                                // operation.
                                if (_iicReceiverStruct.ReceivedDataList[1] == (byte)LabelAddress.DDR_SIM_ERROR_RESET &&
                                    _iicReceiverStruct.ExpectedData == (byte)LabelAddress.SIM_ERROR_RESET)
                                {
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                if (_iicReceiverStruct.ReceivedDataList[1] == (byte)LabelAddress.DDR_SIM_REIDENTIFY &&
                                    _iicReceiverStruct.ExpectedData == (byte)LabelAddress.SIM_REIDENTIFY)
                                {
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ReceivedDataList[1] == (byte)LabelAddress.READ_WRITE_LABEL_ADDRESS)
                                {
                                    Thread.Sleep(400);
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ReceivedDataList[1] == (byte)LabelAddress.RESET_LABEL_ADDRESS)
                                {
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == GSMConstants.Retornos.Config) //Organiza config
                                {
                                    organizaConfig(_iicReceiverStruct.ReceivedDataList);
                                    Thread.Sleep(400);
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == GSMConstants.Retornos.MinuteExpire || _iicReceiverStruct.ExpectedData == GSMConstants.Retornos.GetMinuteLeft1)
                                {
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == GSMConstants.Retornos.Agenda) //Organiza Agenda
                                {
                                    // LABEL AGENDA
                                    organizaAgenda(_iicReceiverStruct.ReceivedDataList);
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == (byte)LabelAddress.SIM_AVALIAVEL) //Organiza Sim
                                {
                                    // LABEL SIM_AVALIABLE
                                    simCardAvaliable = _iicReceiverStruct.ReceivedDataArray;
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == (byte)LabelAddress.SIM_UTILIZADO) //Organiza Sim
                                {
                                    // LABEL SIM_USED
                                    simCardUsed = _iicReceiverStruct.ReceivedDataArray;
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == 8)
                                {
                                    Int32 isGsmAtual = _iicReceiverStruct.ReceivedDataArray[0];
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == GSMConstants.Retornos.RetLFirmware)
                                {
                                    retRead = _iicReceiverStruct.ReceivedDataArray;
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == GSMConstants.Retornos.EraseFirmware)
                                {
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == GSMConstants.Retornos.WriteFirmware)
                                {
                                    _iicReceiverStruct.CanProcced = true;
                                }
                                else if (_iicReceiverStruct.ExpectedData == 24)
                                {
                                    _iicReceiverStruct.CanProcced = true;
                                }    
                            }
                        }
                        break;
                    }
                    case MCRequestCommands.N_WRITE_I2C_CONF:
                         _iicReceiverStruct.CanProcced = true;
                        Thread.Sleep(200);
                        break;
                    case MCRequestCommands.N_WRITE_I2C_NOCONF:
                        _iicReceiverStruct.CanProcced = true;
                        break;
                    // A status table reaches exibeStatus only while the timer is not paused.
                    // Invoke runs exibeStatus on the form's thread and blocks until it returns,
                    // and _slmTp stays held the whole time.
                    case MCRequestCommands.ONLINE_SET_STATUS_DATA:
                        if (!timerRequest.IsPauseRequired())
                        {                            
                            this.Invoke(new MethodInvoker(() =>
                            {
                                exibeStatus(_iicReceiverStruct.ReceivedDataArray);                                
                            }));
                        }
                        break;

                    //Agregado para receber o novo pacote de servico de RSSI do GSM
                    case MCRequestCommands.ONLINE_SET_CHNUM_DATA:
                        // Channel data updates the channel view only for devices that are not FXS.
                        // FXS devices show their status through NEW_SET_SC_DATA instead.
                        if (_iicReceiverStruct.ReceivedDataList != null)
                        {
                            if (dev.Info.TypeDevice != DeviceType.FXS)
                                UpdateChannelInfo(_iicReceiverStruct.ReceivedDataList);
                        }
                        break;
                    case MCRequestCommands.NEW_SET_SC_DATA:
                        if (_iicReceiverStruct.ReceivedDataList != null)
                        {
                            // Channel status is shown only for FXS devices, and only while the
                            // timer is not paused.
                            if (!timerRequest.IsPauseRequired() && dev.Info.TypeDevice == DeviceType.FXS)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    exibeStatusFXS(_iicReceiverStruct.ReceivedDataArray);
                                }));
                            }
                        }
                        break;
                    case MCRequestCommands.NEW_SET_LOAD_ITR:
                        if (_iicReceiverStruct.ReceivedDataList != null)
                        {
                            byte[] Itr = _iicReceiverStruct.ReceivedDataList.ToArray();
                        }
                        break;
                    case MCRequestCommands.ONLINE_SET_CONFIGURATIONS:
                    case MCRequestCommands.ONLINE_SET_GSM_ACTUAL:
                    case MCRequestCommands.ONLINE_SET_GET_STATUS_ACTUAL:
                    case MCRequestCommands.ONLINE_SET_SIM_CHANGE:
                    case MCRequestCommands.ONLINE_SET_SIM_CHANGE_MULTIPLE:
                        break;
                }
            }
            catch (Exception ex)
            {
                // While the form is closing, exceptions are swallowed without logging or a
                // message. At other times they are logged as critical and "Erro 1014" is shown on
                // the status line.
                if (!_closingForm)
                {
                    Logger.Error(ex, Logger.ErrorLevel.Critic);
                    SetMessage("Erro 1014");
                }
            }
            finally
            {
                _slmTp.Release();
            }
        }

        #endregion

        /// <summary>
        /// Timer update
        /// Keep connection, get data that monitors Socket state and devices statuses
        /// </summary>
        private void timerConnection_Tick(object sender, EventArgs e)
        {
            try
            {
                // A channel lost with the service is opened again once the service answers.
                if (!ServiceConnected)
                {
                    // TestConnection's result becomes ServiceConnected. An exception leaves the
                    // flag false, so the next tick tries to open a new channel again.
                    try { ServiceConnected = (serviceWcf = channelFactory.CreateChannel()).TestConnection(); }
                    catch (Exception) { }
                }
                // The form counts as connected only when the service answers and DeviceActive
                // reports the selected IP as active. Otherwise the else branch shows the other
                // logo and "Desconectado".
                if (ServiceConnected && DeviceActive(_ipToConnect))
                {
                    pictureBox1.Image = Resources.Logomarca_Dalnetra_RGB;
                    SetMessage("");                    

                    // Polling is limited by _lastUpdateOP. A tick that sends at time t moves the
                    // next allowed send to t + 5 s, and ticks before then do nothing. The deadline
                    // is also moved when _waitingReturn blocks the send, so a skipped round waits
                    // another five seconds.
                    if (DateTime.Now > _lastUpdateOP)
                    {
                        if (!_waitingReturn)
                        {
                            // FXS devices get two extra requests, for channel status and for
                            // NEW_SET_LOAD_ITR, ahead of the channel-number request that every
                            // device type gets. The replies arrive through
                            // provider_OnResponseRequest.
                            if (dev.Info.TypeDevice == DeviceType.FXS)
                            {
                                // Channel status
                                SendDataDiag(_ipToConnect, MCRequestCommands.NEW_SET_SC_DATA);
                                // Itenação
                                SendDataDiag(_ipToConnect, MCRequestCommands.NEW_SET_LOAD_ITR);
                            }
                            SendDataDiag(_ipToConnect, MCRequestCommands.ONLINE_SET_CHNUM_DATA);
                        }
                        _lastUpdateOP = DateTime.Now.AddSeconds(5);
                    }
                } 
                else
                {
                    pictureBox1.Image = Resources.Logomarca_Dalnetra_PB;                    
                    SetMessage("Desconectado");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex,  Logger.ErrorLevel.Critic);
            }
        }

        /// <summary>
        /// DEPRECATED
        /// </summary>
        private void timerStatus_Tick(object sender, EventArgs e)
        {
        }

        private void exportarListaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void exportarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> full = new List<string>();

            foreach (string t in lstCallback.Items)            
                full.Add(t);
            
                full.Add("split");

            foreach (string t in lstBlacklist.Items)            
                full.Add(t);

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Lista (*.lst)|*.lst";
            dlg.FilterIndex = 2;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _fileTools.salvarLista(full, dlg.FileName);
            }
        }

        /// <summary>
        /// Reuses the import handler with this menu item as sender. A file without the "split"
        /// marker therefore goes into lstCallback.
        /// </summary>
        private void importarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button8_Click(sender, new EventArgs());
        }

        #region Connection List Account Handlers

        /// <summary>
        /// Adds the text from txtAddL1 to lstCallback. The limit counts both lists together, so a
        /// full blacklist also blocks additions here. When validaNum rejects the number, label1
        /// reports it as already in the list.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            if ((lstCallback.Items.Count + lstBlacklist.Items.Count) >= MaxListLength)
            {
                SetLabelText(label1, "Numero maximo de numeros atingido", true);
                SetLabelText(label9, "Numero maximo de numeros atingido", true);
                return;
            }

            // With AllowFewerDigits on, any length that validaNum accepts is added. With it off,
            // the text needs at least eight characters: "1234567" is refused with a message, and
            // "12345678" goes on to validaNum.
            if (AllowFewerDigits)
            {
                if (!validaNum(txtAddL1.Text))
                {
                    SetLabelText(label1, "O numero já pertence a lista", true);
                    txtAddL1.Focus();
                    return;
                }
                lstCallback.Items.Add(txtAddL1.Text);
                atualizaLista();
                txtAddL1.Text = "";
                txtAddL1.Focus();
                SetLabelText(label1, "", false);
            }
            else
            {
                if (txtAddL1.Text.Length >= 8)
                {
                    if (!validaNum(txtAddL1.Text))
                    {
                        SetLabelText(label1, "O numero já pertence a lista", true);
                        txtAddL1.Focus();
                        return;
                    }
                    lstCallback.Items.Add(txtAddL1.Text);
                    atualizaLista();
                    txtAddL1.Text = "";
                    txtAddL1.Focus();
                    SetLabelText(label1, "", false);
                    SetLabelText(label9, "", false);
                }
                else
                {
                    SetLabelText(label1, "Numero de caracteres invalidos", true);
                    txtAddL1.Focus();
                }
            }
        }

        /// <summary>
        /// Deletes from the callback list by sending a simulated Delete key to lstCallback_KeyDown,
        /// after clearing both message labels.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            SetLabelText(label1, "", false);
            SetLabelText(label9, "", false);
            lstCallback_KeyDown(button6, new KeyEventArgs(Keys.Delete));
        }

        /// <summary>
        /// Clears the callback list only and then calls atualizaLista. The blacklist is left as it
        /// is.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            SetLabelText(label1, "", false);
            SetLabelText(label9, "", false);
            this.lstCallback.Items.Clear();
            atualizaLista();
        }

        /// <summary>
        /// Button import handler for both listA and listB
        /// sender import - listB
        /// other import - listA
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            // Set once the "split" marker has been read. It stays set for the rest of the file, so
            // a second marker changes nothing.
            bool afterSplit = false;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Listas";
            dlg.CheckPathExists = true;
            dlg.Filter = "Lista (*.lst;*.txt)|*.lst;*.txt|Todos os arquivos(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string p = dlg.FileName;
                List<string> lines = new List<string>();
                _fileTools.readList(ref lines, p);

                // A file containing "split" is divided by the marker no matter which button
                // started the import. The marker line itself is never added.
                if (lines.Contains("split"))
                {
                    foreach (string line in lines)
                    {
                        if (line == "split")
                        {
                            afterSplit = true;
                            continue;
                        }

                        if (!afterSplit)
                        {
                            if (line.IsNumeric())
                                AddEntry(lstCallback, line);
                        }
                        else
                        {
                            if (line.IsNumeric())
                                AddEntry(lstBlacklist, line);
                        }
                    }
                }
                else
                {
                    // Without the marker, every line goes to the list chosen by sender: button10
                    // sends to lstBlacklist, and any other sender sends to lstCallback.
                    foreach (string line in lines)
                    {
                        if (line.IsNumeric())
                        {
                            // Lines for which IsNumeric is false are skipped. AddEntry also drops
                            // duplicates and everything after the combined limit is reached, and
                            // its false result is not reported. The 8-character rule and validaNum
                            // are not applied on import.
                            AddEntry(sender == button10 ? lstBlacklist : lstCallback, line);
                        }

                    }

                }
                // atualizaLista runs once, after the whole file has been added.
                atualizaLista();
            }
        }

        /// <summary>
        /// Returns false when the two lists together already hold MaxListLength entries, whichever
        /// list is the target, or when the target list already has str. Duplicates are only checked
        /// within the target list, so one number can sit in both lists.
        /// </summary>
        public bool AddEntry(ListBox list, string str)
        {
            int count = lstCallback.Items.Count + lstBlacklist.Items.Count;

            if (count >= MaxListLength)
                return false;
            else
            {
                if (!list.Items.Contains(str))
                {
                    list.Items.Add(str);
                    return true;
                }
                else
                    return false;
            }
        }

        private void txtAddL1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the add handler. Backspace and DEL (127) pass through unchanged.
            if (e.KeyChar == '\r')
            {
                button15_Click(sender, new EventArgs());
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)127)
            {
                return;
            }
            else if (e.KeyChar < '/' || e.KeyChar > ':')
            {
                e.KeyChar = (char)0;
            }
        }

        private void txtAddL1_TextChanged(object sender, EventArgs e)
        {
            // Removes every character other than '0' to '9' from the text. This also cleans text
            // that did not arrive as a key press, such as pasted text.
            var regex = new Regex("[^0-9]");
            txtAddL1.Text = regex.Replace(txtAddL1.Text, "");
            
        }

        /// <summary>
        /// Passes itself as sender so that button8_Click sends a file without the marker into
        /// lstBlacklist.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            button8_Click(button10, new EventArgs());
        }

        /// <summary>
        /// Clears the blacklist only and then calls atualizaLista.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            SetLabelText(label1, "", false);
            SetLabelText(label9, "", false);
            this.lstBlacklist.Items.Clear();
            atualizaLista();
        }

        /// <summary>
        /// Deletes from the blacklist by sending a simulated Delete key to lstBlacklist_KeyDown.
        /// The sender passed is button6.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            SetLabelText(label1, "", false);
            SetLabelText(label9, "", false);
            lstBlacklist_KeyDown(button6, new KeyEventArgs(Keys.Delete));
        }

        /// <summary>
        /// Works like button15_Click but adds txtAddL2 to lstBlacklist and reports on label9. The
        /// limit still counts both lists together, and the same 8-character rule applies when
        /// AllowFewerDigits is off.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if ((lstCallback.Items.Count + lstBlacklist.Items.Count) >= MaxListLength)
            {
                SetLabelText(label1, "Numero maximo de numeros atingido", true);
                SetLabelText(label9, "Numero maximo de numeros atingido", true);
                return;
            }

            if (AllowFewerDigits)
            {
                if (!validaNum(txtAddL2.Text))
                {
                    SetLabelText(label9, "O numero já pertence a lista", true);
                    txtAddL2.Focus();
                    return;
                }
                lstBlacklist.Items.Add(txtAddL2.Text);
                atualizaLista();
                txtAddL2.Text = "";
                txtAddL2.Focus();
                SetLabelText(label9, "", false);
            }
            else
            {
                if (txtAddL2.Text.Length >= 8)
                {
                    if (!validaNum(txtAddL2.Text))
                    {
                        SetLabelText(label9, "O numero já pertence a lista", true);
                        txtAddL2.Focus();
                        return;
                    }
                    lstBlacklist.Items.Add(txtAddL2.Text);
                    atualizaLista();
                    txtAddL2.Text = "";
                    txtAddL2.Focus();
                    SetLabelText(label1, "", false);
                    SetLabelText(label9, "", false);
                }
                else
                {
                    SetLabelText(label9, "Numero de caracteres invalidos", true);
                    txtAddL2.Focus();
                }
            }
        }

        private void txtAddL2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter runs the blacklist add handler. The filtering of other keys matches
                // txtAddL1_KeyPress.
                button9_Click(sender, new EventArgs());
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)127)
            {
                return;
            }
            else if (e.KeyChar < '/' || e.KeyChar > ':')
            {
                e.KeyChar = (char)0;
            }
        }

        private void txtAddL2_TextChanged(object sender, EventArgs e)
        {
            // Keeps only the digits '0' to '9' in txtAddL2, the same way txtAddL1_TextChanged
            // does.
            var regex = new Regex("[^0-9]");
            txtAddL2.Text = regex.Replace(txtAddL2.Text, "");
        }       

        #endregion
    }
}
