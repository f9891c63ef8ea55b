/*
 * Handles the FXS board side of the form: picking a channel from 50 checkboxes or a combo box,
 * reading and writing that channel's configuration over I2C through SendDataDiag, restoring
 * defaults, loading a firmware file, entering the bootloader and running the firmware update, plus
 * DEBUG-only trace helpers and a GSM minute-counter reset. _m5cFXS is the board and channel for
 * configuration, _firmwareFXS is the board for firmware work, and _iicReceiverStruct carries the
 * board type and the received reply data between request and wait. Each exchange runs on a
 * background task that calls LiberaForm(false) and pauses timerRequest first, then restores both
 * on every exit path. The firmware flow needs this order: a file is loaded, the bootloader button
 * puts the board in boot mode and enables the send button, and the send button runs
 * UpdateFirmwareFXS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Lanrorel.ProtocolControl;
using Lanrorel.ProtocolControl.M3C;
using Lanrorel.ProtocolControl.M5C_FXS;
using Lanrorel.Driver;
using Lanrorel.Security;
using System.ServiceModel;
using Lanrorel.RecUtils;
using System.Reflection;
using Lanrorel.Utils;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Portabilidade;

namespace Lanrorel
{
    public partial class frmInterface : Form
    {

        /// <summary>
        /// Drives the firmware update as a state machine, one step per pass. It returns an Abort
        /// status on the first hard failure, a "tries exceeded" status after three passes without
        /// progress, or the success status the End step fills in.
        /// </summary>
        public I2CDataStructs.Status UpdateFirmwareFXS()
        {
            // Action and Returns are filled in as steps run; this object is returned as is on
            // Abort, and also when the loop stops because the device or the service dropped.
            I2CDataStructs.Status status = new I2CDataStructs.Status();
            var returns = I2CDataStructs.Returns.AnUknownError;
            // tries counts passes since the last reset; steps that make progress set it back to 0,
            // so three passes in a row without a reset end the loop.
            var tries = 0;
            I2CDataStructs.FirmwareStep stepOld = I2CDataStructs.FirmwareStep.NoAction;
            I2CDataStructs.FirmwareStep stepCurrent = I2CDataStructs.FirmwareStep.NoAction;
            // step is the step requested next and stepCurrent the one run in this pass; a new step
            // only becomes current at the top of the next pass, so every transition costs one pass
            // and one try.
            I2CDataStructs.FirmwareStep step = I2CDataStructs.FirmwareStep.StartBootLoader;

            try
            {                
                // Device and service are checked again before every pass, so a disconnect stops
                // the update between steps with tries below 3.
                while (tries < 3 && DeviceActive(_ipToConnect) && ServiceConnected)
                {
                    tries++;

                    if (stepCurrent != step)
                    {
                        stepOld = stepCurrent;
                        stepCurrent = step;
                        // Abort keeps the action of the step that failed.
                        if (step != I2CDataStructs.FirmwareStep.Abort) status.Action = step;
                    }
                    else if (stepOld == stepCurrent && stepCurrent == step)
                    {
                        stepCurrent = I2CDataStructs.FirmwareStep.End;
                    }

                    
                    switch (stepCurrent)
                    {
                        case I2CDataStructs.FirmwareStep.StartBootLoader:
                            returns = SendEraseFirmwareCommand(_firmwareFXS.UnsignedSlaveAddress);
                            if (returns == I2CDataStructs.Returns.OK)
                            {
                                step = I2CDataStructs.FirmwareStep.WaitEraseFinish;
                                tries = 0;
                            }
                            else if (returns != I2CDataStructs.Returns.NoResponse)
                            {
                                status.Action = stepCurrent;
                                status.Returns = returns;
                                step = I2CDataStructs.FirmwareStep.Abort;
                            }
                            break;

                        case I2CDataStructs.FirmwareStep.WaitEraseFinish:
                            // Moves on without polling the board; erase completion is not checked
                            // in this step.
                            step = I2CDataStructs.FirmwareStep.SenddingData;

                            break;

                        case I2CDataStructs.FirmwareStep.SenddingData:                            
                            // Unlike the erase step, any result other than OK, NoResponse
                            // included, aborts at once; status.Action still holds SenddingData
                            // from the step change.
                            returns = SendFirmwareData(_firmwareFXS.UnsignedSlaveAddress);
                            if (returns == I2CDataStructs.Returns.OK)
                            {
                                tries = 0;
                                step = I2CDataStructs.FirmwareStep.StartRestartBoard;
                            }
                            else
                            {
                                status.Returns = returns;
                                step = I2CDataStructs.FirmwareStep.Abort;
                            }
                            break;

                        case I2CDataStructs.FirmwareStep.StartRestartBoard:                            
                            // Pass-through step that only spends one pass before the exit command
                            // is sent.
                            step = I2CDataStructs.FirmwareStep.WaitRestartBoard;
                            break;

                        case I2CDataStructs.FirmwareStep.WaitRestartBoard:
                            // The exit command's result is not checked; the one-second sleep comes
                            // before the status query on the next pass.
                            SendCommandExitBootloaderFXS(_firmwareFXS.UnsignedSlaveAddress);
                            Thread.Sleep(1000);
                            step = I2CDataStructs.FirmwareStep.BootLoaderFinished;
                            break;

                        case I2CDataStructs.FirmwareStep.BootLoaderFinished:
                            returns = GetStatusFXS(_firmwareFXS);
                            // On a clean run tries goes: StartBootLoader resets it to 0, then
                            // WaitEraseFinish 1, SenddingData 2 and reset, StartRestartBoard 1,
                            // WaitRestartBoard 2, BootLoaderFinished 3. Finished resets it and End
                            // runs on the next pass. InProgress here leaves tries at 3, so the
                            // loop stops and the tries-exceeded status comes back with Returns
                            // InProgress and Action BootLoaderFinished.
                            if (returns == I2CDataStructs.Returns.Finished)
                            {
                                tries = 0;
                                step = I2CDataStructs.FirmwareStep.End;
                            }
                            else if (returns == I2CDataStructs.Returns.InProgress)
                            {
                                step = I2CDataStructs.FirmwareStep.WaitRestartBoard;
                            }
                            else
                            {
                                // Any other status answer aborts; Action stays BootLoaderFinished.
                                step = I2CDataStructs.FirmwareStep.Abort;
                                status.Returns = returns;
                            }
                            break;

                        case I2CDataStructs.FirmwareStep.End:
                            // Action goes back to NoAction because the process is over, and the
                            // success text is set as Reason.
                            status.Action = I2CDataStructs.FirmwareStep.NoAction;
                            status.Returns = I2CDataStructs.Returns.OK;
                            status.Reason = "Processo de Atualização de firmware finalizado com sucesso";
                            tries = 0;
                            break;

                        case I2CDataStructs.FirmwareStep.Abort:
                            // Reached on the pass after the failing step, because of the one-pass
                            // delay on transitions.
                            return status;

                        default:
                            // Steps without a case reset tries and leave step as it is.
                            tries = 0;
                            break;
                    }

                    // Once End is current, the loop exits after the End case has filled in the
                    // status. tries was zeroed there, so the tries check below does not fire.
                    if (stepCurrent == I2CDataStructs.FirmwareStep.End)
                        break;
                }

                // tries can reach 3 only through the loop condition, since Abort returns inside
                // the loop and End exits with tries at 0. The fresh status carries the last
                // returns and the step then current.
                if (tries >= 3)
                {
                    return new I2CDataStructs.Status { Returns = returns, Action = stepCurrent, Reason = "Numero de tentativas estourado" };
                }

                return status;
            }
            catch(Exception ex)
            {
                // The exception is logged and turned into an Error status with its message as
                // Reason, so callers always get a status back.
                Logger.Error(ex, Logger.ErrorLevel.level0);
                return new I2CDataStructs.Status { Returns = I2CDataStructs.Returns.Error, Action = I2CDataStructs.FirmwareStep.NoAction,Posistion = point.Posistion,Reason = ex.Message };
            }
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void chCallBack_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Calls to these Conditional("DEBUG") helpers, including the evaluation of their
        /// arguments, are left out of builds without the DEBUG symbol. Each writes only while
        /// frDiagIIC exists and is not disposed.
        /// </summary>
        [Conditional("DEBUG")]
        private void PrintDebugTCPLayer(Lanrorel.Driver.Enumeradores.MCRequestCommands en, Lanrorel.ProtocolControl.I2CPacket pack)
        {
            // The packet data is read before the window check; the line printed is the command
            // name followed by _iicReceiverStruct.ExpectedData, then the bytes if there are any.
            var arr = pack.GetData();
            if (frDiagIIC != null && !frDiagIIC.IsDisposed)
            {
                frDiagIIC.PrintString(en.ToString() + " - " + _iicReceiverStruct.ExpectedData);
                if (arr != null)
                {
                    frDiagIIC.SetMessage(arr.ToArray());
                }
            }
        }

        /// <summary>
        /// Same output as the packet overload, with the bytes given directly as a list.
        /// </summary>
        [Conditional("DEBUG")]
        private void PrintDebugTCPLayer(Lanrorel.Driver.Enumeradores.MCRequestCommands en, List<byte> list)
        {
            if (frDiagIIC != null && !frDiagIIC.IsDisposed)
            {
                frDiagIIC.PrintString(en.ToString() + " - " + _iicReceiverStruct.ExpectedData);
                if (list != null)
                {
                    frDiagIIC.SetMessage(list.ToArray());
                }
            }
        }

        [Conditional("DEBUG")]
        private void PrintDebugMessage(string mess)
        {
            if (frDiagIIC != null && !frDiagIIC.IsDisposed)
            {
                frDiagIIC.PrintString(mess);
            }
        }

        /// <summary>
        /// With bytes, prints a "Received:" line followed by the data; with b null, prints a
        /// "Release" line only.
        /// </summary>
        [Conditional("DEBUG")]
        private void PrintDebug(string source, byte[] b = null)
        {
            if (frDiagIIC != null && !frDiagIIC.IsDisposed)
            {
                if (b != null)
                {
                    frDiagIIC.PrintString(source + " Received:");
                    frDiagIIC.SetMessage(b);
                }
                else
                {
                    frDiagIIC.PrintString(source + " Release");
                }
            }
        }

        [Conditional("DEBUG")]
        private void PrintDataIICProvider(string msg, IEnumerable<byte> b = null)
        {
            if (frDiagIIC != null && !frDiagIIC.IsDisposed)
            {
                // The byte sequence is copied to an array for the window; null is passed through
                // as null.
                frDiagIIC.PrintI2CString(msg, b != null ? b.ToArray() : null);
            }
        }

        [Conditional("DEBUG")]
        private void PrintDataTCPProvider(string msg, IEnumerable<byte> b = null)
        {
            if (frDiagIIC != null && !frDiagIIC.IsDisposed)
            {
                frDiagIIC.PrintTCPString(msg, b != null ? b.ToArray() : null);
            }
        }

        private void ChooseFXSChannel(object sender,EventArgs e)
        {
            // vect[i] is the checkbox for channel i + 1, so the zero-based array maps onto
            // one-based channels; the same 50-entry list is rebuilt in the select-all and clear
            // handlers.
            var vect = new CheckBox[] { chCanalFXS1, chCanalFXS2, chCanalFXS3, chCanalFXS4, chCanalFXS5,
                                        chCanalFXS6, chCanalFXS7, chCanalFXS8, chCanalFXS9, chCanalFXS10,
                                        chCanalFXS11, chCanalFXS12, chCanalFXS13, chCanalFXS14, chCanalFXS15,
                                        chCanalFXS16, chCanalFXS17, chCanalFXS18, chCanalFXS19, chCanalFXS20,
                                        chCanalFXS21, chCanalFXS22, chCanalFXS23, chCanalFXS24, chCanalFXS25,
                                        chCanalFXS26, chCanalFXS27, chCanalFXS28, chCanalFXS29, chCanalFXS30,
                                        chCanalFXS31, chCanalFXS32, chCanalFXS33, chCanalFXS34, chCanalFXS35,
                                        chCanalFXS36, chCanalFXS37, chCanalFXS38, chCanalFXS39, chCanalFXS40,
                                        chCanalFXS41, chCanalFXS42, chCanalFXS43, chCanalFXS44, chCanalFXS45,
                                        chCanalFXS46, chCanalFXS47, chCanalFXS48, chCanalFXS49, chCanalFXS50};

            // In multiple-configuration mode the sender's check state is flipped and nothing else
            // happens: no channel is selected and no configuration is loaded.
            if (_enableMultipleConfig)
            {
                // The exact type is compared, so a control derived from CheckBox does not match.
                if (sender.GetType() == typeof(CheckBox))
                {
                    var ch = sender as CheckBox;
                    if(ch != null)
                    {
                        ch.Checked = !ch.Checked;
                    }
                }
            }
            else
            {
                if (!_enableMultipleConfig && sender.GetType() == typeof(CheckBox))
                {
                    CheckBox ch = (CheckBox)sender;
                    int i = 0;

                    // Linear search; if the sender is not one of the 50 boxes, i ends equal to
                    // vect.Length and nothing happens.
                    for (i = 0; i < vect.Length; i++)
                    {
                        if (ch == vect[i])
                            break;
                    }

                    if (i < vect.Length)
                    {
                        // Only an unchecked box changes the selection; a box already checked keeps
                        // its state but still reaches LoadFXSConfig below.
                        if (!ch.Checked)
                        {
                            // For example, chCanalFXS7 is found at index 6 and sets Channel to 7.
                            _m5cFXS.Channel = (byte)((i + 1));
                            ch.Checked = true;

                            // Combo items are compared as boxed ints, hence the cast from byte.
                            // Setting SelectedIndex to a different item raises
                            // cbFXSChannels_SelectedIndexChanged, which sets Channel again from
                            // the combo text.
                            if (cbFXSChannels.Items.Contains((int)_m5cFXS.Channel))
                            {
                                cbFXSChannels.SelectedIndex = cbFXSChannels.Items.IndexOf((int)_m5cFXS.Channel);
                            }


                            // Keeps a single selection by unchecking every other box.
                            for (i = 0; i < vect.Length; i++)
                            {
                                if (ch != vect[i])
                                    vect[i].Checked = false;
                            }
                        }
                        // The sender is not btCarregarFXS, so LoadFXSConfig loads only when
                        // chLoadAutoFXS is checked.
                        LoadFXSConfig(sender);
                    }
                }
            }
        }

        private void cbFXSChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text means no channel is chosen; the buttons that act on a channel are
                // enabled or disabled to match.
                if (!string.IsNullOrEmpty(cbFXSChannels.Text))
                {                    
                    SetControlEnabled(new List <Control>() { btCarregarFXS, btEnviarFXS, btDefaultFXS }, true);

                    // Convert.ToByte throws for non-numeric text or values above 255; the catch
                    // then sets Channel to 0 and logs.
                    _m5cFXS.Channel = Convert.ToByte(cbFXSChannels.Text);
                    dadosToolStripMenuItem.Enabled = true;
                    // CheckChannelFXS takes a zero-based index, so channel 12 passes 11; Invoke
                    // runs it on the UI thread and waits for it.
                    this.Invoke(new MethodInvoker(() => {CheckChannelFXS(_m5cFXS.Channel - 1, sender);}));
                    LoadFXSConfig(cbFXSChannels);
                }
                else
                {                    
                    SetControlEnabled(new List<Control>() { btCarregarFXS, btEnviarFXS, btDefaultFXS }, false);

                    // Channel 0 is the no-channel value that btEnviarFXS_Click tests before
                    // sending, and 255 is passed to CheckChannelFXS in that case.
                    _m5cFXS.Channel = 0;
                    dadosToolStripMenuItem.Enabled = false;
                    this.Invoke(new MethodInvoker(() => { CheckChannelFXS(255, sender); }));
                }
            }
            catch (Exception ex)
            {
                _m5cFXS.Channel = 0;
                Logger.Error(ex, Logger.ErrorLevel.level0);
            }
        }

        private void linkSelectAllFXS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CheckBox[] vect = new CheckBox[] { chCanalFXS1, chCanalFXS2, chCanalFXS3, chCanalFXS4, chCanalFXS5,
                                        chCanalFXS6, chCanalFXS7, chCanalFXS8, chCanalFXS9, chCanalFXS10,
                                        chCanalFXS11, chCanalFXS12, chCanalFXS13, chCanalFXS14, chCanalFXS15,
                                        chCanalFXS16, chCanalFXS17, chCanalFXS18, chCanalFXS19, chCanalFXS20,
                                        chCanalFXS21, chCanalFXS22, chCanalFXS23, chCanalFXS24, chCanalFXS25,
                                        chCanalFXS26, chCanalFXS27, chCanalFXS28, chCanalFXS29, chCanalFXS30,
                                        chCanalFXS31, chCanalFXS32, chCanalFXS33, chCanalFXS34, chCanalFXS35,
                                        chCanalFXS36, chCanalFXS37, chCanalFXS38, chCanalFXS39, chCanalFXS40,
                                        chCanalFXS41, chCanalFXS42, chCanalFXS43, chCanalFXS44, chCanalFXS45,
                                        chCanalFXS46, chCanalFXS47, chCanalFXS48, chCanalFXS49, chCanalFXS50};

            // Only enabled boxes are changed; disabled channels keep their check state.
            foreach (CheckBox ch in vect)
            {
                if (ch.Enabled)
                {
                    ch.Checked = true;
                }
            }
        }

        private void linkClearSelectionFXS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CheckBox[] vect = new CheckBox[] { chCanalFXS1, chCanalFXS2, chCanalFXS3, chCanalFXS4, chCanalFXS5,
                                        chCanalFXS6, chCanalFXS7, chCanalFXS8, chCanalFXS9, chCanalFXS10,
                                        chCanalFXS11, chCanalFXS12, chCanalFXS13, chCanalFXS14, chCanalFXS15,
                                        chCanalFXS16, chCanalFXS17, chCanalFXS18, chCanalFXS19, chCanalFXS20,
                                        chCanalFXS21, chCanalFXS22, chCanalFXS23, chCanalFXS24, chCanalFXS25,
                                        chCanalFXS26, chCanalFXS27, chCanalFXS28, chCanalFXS29, chCanalFXS30,
                                        chCanalFXS31, chCanalFXS32, chCanalFXS33, chCanalFXS34, chCanalFXS35,
                                        chCanalFXS36, chCanalFXS37, chCanalFXS38, chCanalFXS39, chCanalFXS40,
                                        chCanalFXS41, chCanalFXS42, chCanalFXS43, chCanalFXS44, chCanalFXS45,
                                        chCanalFXS46, chCanalFXS47, chCanalFXS48, chCanalFXS49, chCanalFXS50};

            foreach (CheckBox ch in vect)
            {
                if (ch.Enabled)
                {
                    ch.Checked = false;
                }
            }
        }

        private void btEnviarFXS_Click(object sender, EventArgs e)
        {
            SetMessage("");

            
            // Group mode hands off to SendGroupConfigFXS; single mode needs a channel other than 0
            // and a connected service.
            if (_enableMultipleConfig)
            {
                SendGroupConfigFXS();
            }
            else if (_m5cFXS.Channel != 0 && ServiceConnected)
            {
                // The form stays locked and timerRequest paused for the whole read, erase and
                // write sequence, and every exit path resumes the timer and releases the form.
                Task.Factory.StartNew(() =>
                {
                    LiberaForm(false);
                    timerRequest.Pause();
                    _iicReceiverStruct.BoardType = typeof(M5CFXS);                    

                    // Read-modify-write: the channel's current configuration is read first, so the
                    // bytes sent are built from what the board returned.
                    ReadChannelConfigurationAll(_m5cFXS);
                    if (!WaitResponse(GSMConstants.Retornos.ReadConfigFXS, 5))
                    {
                        SetMessage("A operação não pode ser concluida.");
                        LiberaForm(true);
                        timerRequest.Resume();
                        return;

                    }

                    byte[] datatoSend = null;
                    // Invoke blocks until the delegate has run on the UI thread, so datatoSend is
                    // assigned before the null check below.
                    this.Invoke(new MethodInvoker(() => { datatoSend = AlterDataFromArray(_m5cFXS, _iicReceiverStruct.ReceivedDataArray, true);}));
                    // A null result skips the erase and the write; the form is still released at
                    // the end.
                    if (datatoSend != null)
                    {
                        // Bit 7 of SlaveAddress is masked off to get the bus address; btDefaultFXS
                        // uses that bit to pick the channel 2 address. A SlaveAddress of 0x85
                        // gives 0x05.
                        var slave = (byte)(_m5cFXS.SlaveAddress & 0x7f);
                        // The erase must be acknowledged within the wait before the write is sent;
                        // a timeout at either step stops the sequence with a message.
                        EraseConfigurationFXS(slave);

                        if (!Wait(5))
                        {
                            SetMessage("A operação não pode ser concluida.");
                            LiberaForm(true);
                            timerRequest.Resume();
                            return;
                        }

                        WriteConfigurationFXS(slave, datatoSend);

                        if (!Wait(5))
                        {
                            SetMessage("A operação não pode ser concluida.");
                            LiberaForm(true);
                            timerRequest.Resume();
                            return;
                        }
                    }

                    // On success the message set at the start stays empty.
                    LiberaForm(true);
                    timerRequest.Resume();
                });
            }
        }

        private void btCarregarFXS_Click(object sender, EventArgs e)
        {
            LoadFXSConfig(btCarregarFXS);
        }

        private void btResetFXS_Click(object sender, EventArgs e)
        {

        }

        private void btDefaultFXS_Click(object sender, EventArgs e)
        {
            // A SlaveAddress of 255 means no board is selected; the command is sent only with a
            // board, a connected service and an active device.
            if (_m5cFXS.SlaveAddress != 255 &&
                ServiceConnected &&
                DeviceActive(_ipToConnect))
            {
                // Bit 7 selects the address: 0x85 picks ConfigAdrressChannel2 and bus address
                // 0x05, while 0x05 picks ConfigAdrressChannel1.
                var dVal = (_m5cFXS.SlaveAddress & 0x80) == 0x80 ? FXSConstats.ConfigAdrressChannel2 : FXSConstats.ConfigAdrressChannel1;
                var slave = (_m5cFXS.SlaveAddress & 0x7f);
                // v2 is put in little-endian order so v2[0] is the low byte; the bytes are then
                // appended high first, so a value of 0x0120 would go out as 0x01, 0x20. Only the
                // two lowest bytes are sent.
                var v2 = BitConverter.GetBytes(dVal);
                if (!BitConverter.IsLittleEndian)
                    Array.Reverse(v2);

                var pack = new I2CCommandPacket((byte)slave, GSMConstants.Commands.RestoreDefault);

                pack.AppendData(v2[1]);
                pack.AppendData(v2[0]);
                pack.AppendData(0x40);

                // Sent without waiting for a reply.
                SendDataDiag(_ipToConnect, MCRequestCommands.SendI2CCommand, pack);
            }
        }

        private void btFirmwareArquivoFXS_Click(object sender, EventArgs e)
        {
            ExternalTools.Firmware firmware = new ExternalTools.Firmware();

            using (OpenFileDialog ChooseFirmware = new OpenFileDialog())
            {
                ChooseFirmware.Filter = "Firmware (*.pin)|*.pin";
                ChooseFirmware.FilterIndex = 2;
                ChooseFirmware.RestoreDirectory = true;

                if (ChooseFirmware.ShowDialog() == DialogResult.OK)
                {
                    //Get the path of specified file
                    string filePath = ChooseFirmware.FileName;

                    // If the file cannot be opened, the firmware fields and the controls are left
                    // as they were.
                    if (!firmware.OpenFirmware16(filePath))
                    {
                        SetMessage("Não foi possível abrir o arquivo selecionado");
                        return;
                    }

                    FileInfo fi = new FileInfo(filePath);
                    // These fields are replaced before the type check, so a rejected file still
                    // overwrites them; only the disabled bootloader button stops it from being
                    // used.
                    indexerFirmware = firmware.vector;
                    dadosFirmware = firmware.data;

                    if (checkTipo(FXSConstats.FirmwareType) == false)
                    {
                        SetLabelText(lblFirmwareFXS, "Arquivo Carregado Inválido", true);
                        txtFileFirmwareFXS.Text = "";
                        btBootLoaderFXS.Enabled = false;
                        return;
                    }
                    txtFileFirmwareFXS.Text = fi.Name;

                    // reorganiza_firmware runs only for a file that passed the type check.
                    reorganiza_firmware();

                    SetLabelText(lblFirmwareFXS, "", true);

                    btBootLoaderFXS.Enabled = true;
                }
            }
        }

        private void btBootLoaderFXS_Click(object sender, EventArgs e)
        {
            // The confirmation is asked only when ShowNotifications is set; otherwise the process
            // starts at once.
            if (ShowNotifications && MessageBox.Show("Uma vez que o processo for iniciado, não poderá parar. Deseja continuar o processo?", "Lanrorel: Aviso",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    int tries = 0;

                    // 255 is the no-slot value; the other firmware handlers test it too.
                    if (_firmwareFXS.UnsignedSlaveAddress != 255)
                    {
                        _iicReceiverStruct.BoardType = typeof(M5CFXS);
                        LiberaForm(false);
                        timerRequest.Pause();
                        // Up to three passes: read the status, stop early if the board is already
                        // in bootloader mode, else send the entry command and wait one second
                        // before IsBoot is tested again.
                        do
                        {
                            _iicReceiverStruct.CanProcced = false;
                            // A status read that timed out has released the form and resumed
                            // polling, so no further entry command is sent and the failure is
                            // reported below.
                            if (GetStatusFXS(_firmwareFXS) == I2CDataStructs.Returns.Aguarde)
                                break;

                            // The send button is enabled only when a firmware file name is shown,
                            // because the update sends the loaded file data.
                            if (_firmwareFXS.IsBoot)
                            {
                                if (txtFileFirmwareFXS.Text != "")
                                {
                                    SetControlEnabled(btEnviarFirmwareFXS, true);
                                }
                                LiberaForm(true);
                                timerRequest.Resume();
                                return;
                            }
                            _iicReceiverStruct.CanProcced = false;
                            SendEntryBootloaderFXS();


                            Thread.Sleep(1000);

                            tries++;
                        } while (!_firmwareFXS.IsBoot && tries < 3);

                        // After three entry commands without IsBoot, the user is told to wait and
                        // try again.
                        if (!_firmwareFXS.IsBoot)
                        {
                            MessageBox.Show("Não foi possível processar o BootLoader. Espera 30s e tente novamente");
                        }
                        else if (_firmwareFXS.IsBoot)
                        {
                            SetControlEnabled(btEnviarFirmwareFXS, true);
                        }
                        timerRequest.Resume();
                        LiberaForm(true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, Logger.ErrorLevel.level0);
                    timerRequest.Resume();
                    LiberaForm(true);
                }
            });

        }

        private void btEnviarFirmwareFXS_Click(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {                    
                    // Nothing runs without a slot (255).
                    if (_firmwareFXS.UnsignedSlaveAddress != 255)
                    {
                        _iicReceiverStruct.BoardType = typeof(M5CFXS);
                        LiberaForm(false);
                        timerRequest.Pause();

                        // The whole update runs synchronously on this task thread.
                        var result = UpdateFirmwareFXS();

                        LiberaForm(true);
                        timerRequest.Resume();
                        // Only these four codes are shown to the user; any other result, including
                        // the tries-exceeded status with InProgress, clears the message.
                        if (result.Returns == I2CDataStructs.Returns.Failed ||
                            result.Returns == I2CDataStructs.Returns.Timeout ||
                            result.Returns == I2CDataStructs.Returns.NoResponse ||
                            result.Returns == I2CDataStructs.Returns.Error)
                        {

                            SetMessage($"{result.Returns}");

                        }
                        else
                        {
                            SetMessage("");
                        }
                        

                        LiberaForm(true);
                        // The send button is disabled afterwards, so another update needs the
                        // bootloader button first.
                        ResetAdvance();
                        SetControlEnabled(btEnviarFirmwareFXS, false);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, Logger.ErrorLevel.level0);
                }
            });
        }

        private void cbSlotsFXS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The slot number is the text before the first '/', trimmed: an item "3 / ..."
                // gives "3".
                var str = cbSlotsFXS.GetItemText(cbSlotsFXS.SelectedItem);
                if (!string.IsNullOrEmpty(str))
                {
                    var res = str.Split(new char[] { '/' });
                    if (res.Length > 0)
                    {
                        var s = res[0];
                        s = s.Trim();
                        Int16 sval = -1;
                        // Text that does not parse as Int16 falls through to the 0xff board below.
                        if (Int16.TryParse(s, out sval))
                        {
                            _firmwareFXS = new M5CFXS(sval);
                            
                            LiberaForm(false);
                            // Task.Wait(1000) returns after at most one second; a status read that
                            // takes longer keeps running after the form is released.
                            Task.Factory.StartNew(() => { return GetStatusFXS(_firmwareFXS); }).Wait(1000);
                            LiberaForm(true);
                            
                            return;
                        }
                    }
                }

                // The 0xff board is used for empty or unparsable text and for any exception.
                _firmwareFXS = new M5CFXS(0xff);
            }
            catch (Exception)
            {
                _firmwareFXS = new M5CFXS(0xff);
            }
        }

        private void LoadFXSConfig(object sender)
        {
            // Only the load button forces a load; every other caller needs the auto-load checkbox
            // checked.
            if (sender != btCarregarFXS)
            {
                if(!chLoadAutoFXS.Checked)
                {
                    return;
                }
            }
            if (_m5cFXS.SlaveAddress != 255 &&
                ServiceConnected &&
                DeviceActive(_ipToConnect))
            {
                Task.Factory.StartNew(() =>
                {
                    LiberaForm(false);
                    timerRequest.Pause();
                    _iicReceiverStruct.BoardType = typeof(M5CFXS);

                    // The status is read first because it decides whether the configuration is
                    // read at all.
                    ReadChannelStatusFXS(_m5cFXS);
 
                    if (!WaitResponse(GSMConstants.Retornos.Status, 5))
                    {
                        SetMessage("A operação não pode ser concluida.");
                        LiberaForm(true);
                        timerRequest.Resume();
                        return;
                    }

                    this.Invoke(new MethodInvoker(() =>
                    {

                        // _m5cFXS goes by ref, so ShowFXSStatus can update it, IsBoot included,
                        // before the check below.
                        ShowFXSStatus(_iicReceiverStruct.ReceivedDataArray, ref _m5cFXS);
                    }));
                    // The received data is cleared before the next request.
                    _iicReceiverStruct.ReceivedDataList = null;

                    // A board in bootloader mode has its status shown but no configuration read.
                    if (!_m5cFXS.IsBoot)
                    {

                        ReadChannelConfiguration(_m5cFXS);
                        if (!WaitResponse(GSMConstants.Retornos.ReadConfigFXS, 5))
                        {
                            SetMessage("A operação não pode ser concluida.");
                            LiberaForm(true);
                            timerRequest.Resume();
                            return;
                        }
                        this.Invoke(new MethodInvoker(() => { ShowFXSConfiguration(_iicReceiverStruct.ReceivedDataArray); }));

                        // On this path the form is released before the received data is cleared
                        // and the timer resumed.
                        LiberaForm(true);
                    }
                    else
                    {
                        LiberaForm(true);
                        timerRequest.Resume();
                        return;
                    }
                    _iicReceiverStruct.ReceivedDataList = null;
                    timerRequest.Resume();
                });

            }
        }

        private void btResetCountSIM1_Click(object sender, EventArgs e)
        {
            // The confirmation is asked only when ShowNotifications is set.
            if (ShowNotifications && MessageBox.Show("A contagem do controle de minutos será resetada. Deseja Continuar?", "Lanrorel: Aviso",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Index 0 means no GSM board is selected; the returned code is not used here.
            if (_m3cGSM.Index != 0 &&
                ServiceConnected &&
                DeviceActive(_ipToConnect))
            {
                SendResetMinuteControlCommand();
            }
        }

        private I2CDataStructs.Returns SendResetMinuteControlCommand()
        {
            _iicReceiverStruct.BoardType = typeof(M3CGSM);

            // The packet is addressed by the GSM board index.
            var pack = new I2CCommandPacket(_m3cGSM.Index, GSMConstants.Commands.ResetMinuteCounterSIM);

            SendDataDiag(_ipToConnect, MCRequestCommands.SendI2CCommand, pack);

            // NoResponse when Wait(5) returns false, OK otherwise; only the wait is checked, not
            // the reply content.
            if (!Wait(5))
            {
                return I2CDataStructs.Returns.NoResponse;
            }
            return I2CDataStructs.Returns.OK;
        }

        private void btResetCountSIM2_Click(object sender, EventArgs e)
        {
            if (_m3cGSM.Index != 0 &&
                ServiceConnected &&
                DeviceActive(_ipToConnect))
            {
                _iicReceiverStruct.BoardType = typeof(M3CGSM);
            }
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, and the base class is
        /// disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
