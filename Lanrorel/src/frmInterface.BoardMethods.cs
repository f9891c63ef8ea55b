/*
 * Builds and sends I2C packets that configure GSM and FXS boards over a remote diagnostic link,
 * and keeps the form's channel selectors, tabs and buttons in step with the selected board. The
 * GSM path is a retrying state machine (send_config) that erases the config area, writes the
 * config read from the form, sets the active SIM and writes the minute-control block, each step
 * waiting on Wait(3) before moving on. FXS helpers patch a channel's config block with the form's
 * values, send erase, write and read requests, and decode status and config replies back onto the
 * form. Most form changes made from worker code go through Invoke. _m3cGSM.Index holds the 1-based
 * selected GSM channel, and 0 means none is selected.
 */
using Lanrorel.ContractsWCF;
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.ProtocolControl;
using Lanrorel.ProtocolControl.M3C;
using Lanrorel.ProtocolControl.M5C_FXS;
using Lanrorel.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Lanrorel.ProtocolControl.M3C.I2CDataStructs;

namespace Lanrorel
{
    public partial class frmInterface : Form
    {
        #region Métodos GSM
        /// <summary>
        /// Runs the GSM configuration sequence only when a channel is selected and the service and
        /// device are reachable. Otherwise it reports "Desconectado" and returns ConnectFailure.
        /// </summary>
        private Returns send_config()
        {
            try
            {
                if(_m3cGSM.Index != 0 && ServiceConnected && DeviceActive(_ipToConnect))
                {
                    // The initial state differs from next_state, so the first pass only moves into
                    // REMOVE_NFA and does not count as a retry.
                    const DataSteps INIT_STATE = DataSteps.REMOVE_LAST_ITEM_NFA;
                    DataSteps state = INIT_STATE, next_state = DataSteps.REMOVE_NFA;
                    var count = 0;
                    var done = false;
                    // A failing step keeps next_state unchanged, so the next pass increments count
                    // and repeats it. Because the step still runs after count reaches 3, each step
                    // gets up to four attempts: count is 0, 1, 2 and 3 on those passes, and the
                    // loop then stops. A success resets count to 0 before the following step.
                    while(count < 3 && !done)
                    {
                        if(state != next_state)
                        {
                            state = next_state;
                        }
                        else
                        {
                            count++;
                        }
                        switch(state)
                        {
                            case DataSteps.REMOVE_NFA:
                                if(EraseConfig() == Returns.Success)
                                {
                                    count = 0;
                                    next_state = DataSteps.WRITING_NFA;
                                }
                                break;
                            case DataSteps.WRITING_NFA:
                                if(WriteConfig() == Returns.Success)
                                {
                                    count = 0;
                                    next_state = DataSteps.WRITING_SIM_NFA;
                                }
                                break;
                            case DataSteps.WRITING_SIM_NFA:
                                if(SetUsedSIMCard() == Returns.Success)
                                {
                                    count = 0;
                                    next_state = DataSteps.WRITING_MINUTE_CONTROL_LAST_ITEM_NFA;
                                }
                                break;
                            case DataSteps.WRITING_MINUTE_CONTROL_LAST_ITEM_NFA:
                                if(WriteMinuteControlConfig() == Returns.Success)
                                {
                                    count = 0;
                                    next_state = DataSteps.DONE_NFA;
                                }
                                break;
                            // Reached only on the pass after WriteMinuteControlConfig succeeds. By
                            // then count is 0, so the check below returns Success.
                            case DataSteps.DONE_NFA:
                                done = true;
                                break;
                        }
                    }
                    // Success requires reaching DONE_NFA. A step that keeps failing leaves count
                    // at 3 and done false.
                    if(count < 3 && done)
                    {
                        return Returns.Success;
                    }
                    return Returns.SendFailure;
                }
                SetMessage("Desconectado");
                return Returns.ConnectFailure;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return Returns.Fail;
            }
        }

        /// <summary>
        /// Writes the concatenated callback and blacklist data from getListas to the agenda area in
        /// 64-byte packets. If both lists are empty, nothing is sent and the result is still
        /// Success.
        /// </summary>
        private Returns WriteLista()
        {
            if(lstCallback.Items.Count > 0 || lstBlacklist.Items.Count > 0)
            {
                uint address = GSMConstants.Adresses.EnderecoAgenda;
                int j = 0, tot = 0, per = 0;
                var source = getListas().ToList();
                tot = source.Count;
                while(source.Count > 0)
                {
                    // Every packet carries 64 bytes. A final partial chunk is padded with zeros,
                    // but the address only advances by the real length.
                    var array = new byte[64];
                    var length = source.Count < 64 ? source.Count : 64;
                    Array.ConstrainedCopy(source.ToArray(), 0, array, 0, length);
                    var packet = new I2CWritePacket(_m3cGSM.Index, address);
                    packet.AppendData(array);
                    SendDataDiag(_ipToConnect, MCRequestCommands.IIC_Bulk_Write_Extended, packet);
                    if(!Wait(3))
                    {
                        Logger.Error(new TimeoutException(), $"Write CallBack {address - GSMConstants.Adresses.EnderecoAgenda}-- Timed Out", Logger.ErrorLevel.INFORMATION);
                        return Returns.ProtocolTimeout;
                    }
                    address += (ushort)(length);
                    source.RemoveRange(0, length);
                    j += length;
                    // Progress is on a 0 to 1000 scale. For example, with 200 bytes the chunks are
                    // 64, 64, 64 and 8, so progress goes 320, 640, 960, 1000.
                    per = Convert.ToInt16((Convert.ToDouble(j) / Convert.ToDouble(tot)) * 1000);
                    SetProgressBarAdvance(per);
                }
            }
            return Returns.Success;
        }

        /// <summary>
        /// Erases eight 1024-byte blocks starting at 0xDC00, so the last erase starts at 0xF800.
        /// Each block must be acknowledged within Wait(3), otherwise the method stops with
        /// ProtocolTimeout.
        /// </summary>
        private Returns EraseLista()
        {
            try
            {
                // Progress starts at 400 and rises by 40 per block, ending at 720 after the eighth
                // block.
                var j = 400;
                var i = 0;
                var address = (ushort)0;
                while(i < 8)
                {
                    uint add = 0xDC00u + address;
                    var packet = new I2CErasePacket(_m3cGSM.Index, add);
                    SendDataDiag(_ipToConnect, MCRequestCommands.IIC_Bulk_Erase_Extended, packet);
                    if(!Wait(3))
                    {
                        // The logged value is the offset from 0xDC00, not the absolute address.
                        Logger.Error(new TimeoutException(), $"Erase CallBack {address}-- Timed Out", Logger.ErrorLevel.INFORMATION);
                        return Returns.ProtocolTimeout;
                    }
                    i++;
                    j += 40;
                    SetProgressBarAdvance(j);
                    address += 1024;
                }
                return Returns.Success;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return Returns.Fail;
            }
        }

        /// <summary>
        /// Reads the 64-byte config from the form on the UI thread through Invoke, then writes it
        /// to the config address as one packet.
        /// </summary>
        private Returns WriteConfig()
        {
            try
            {
                var toWriteConfig = new byte[64];
                // Invoke blocks until the lambda has run, so toWriteConfig already holds the form
                // data when the packet is built.
                this.Invoke(new MethodInvoker(() => { toWriteConfig = readConfigFromForm(); }));
                var packet = new I2CWritePacket(_m3cGSM.Index, GSMConstants.Adresses.EnderecoConfig);
                packet.AppendData(toWriteConfig);
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_Bulk_Write_Extended, packet);
                if(!Wait(3))
                {
                    return Returns.ProtocolTimeout;
                }
                return Returns.Success;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return Returns.Fail;
            }
        }

        /// <summary>
        /// Writes the minute-control data from readFormDataMinCtrl to the minute-expire address,
        /// using the same Invoke-then-write pattern as WriteConfig.
        /// </summary>
        private Returns WriteMinuteControlConfig()
        {
            try
            {
                var toWriteMinuteControl = new byte[12];
                this.Invoke(new MethodInvoker(() => { toWriteMinuteControl = readFormDataMinCtrl(); }));
                var packet = new I2CWritePacket(_m3cGSM.Index, GSMConstants.Adresses.EnderecoMinExpire);
                packet.AppendData(toWriteMinuteControl);
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_Bulk_Write_Extended, packet);
                if(!Wait(3))
                {
                    return Returns.ProtocolTimeout;
                }
                return Returns.Success;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return Returns.Fail;
            }
        }

        /// <summary>
        /// Erases the config area before WriteConfig runs; send_config makes this its first step.
        /// </summary>
        private Returns EraseConfig()
        {
            try
            {
                var packet = new I2CErasePacket(_m3cGSM.Index, GSMConstants.Adresses.EnderecoConfig);
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_Bulk_Erase_Extended, packet);
                if(!Wait(3))
                {
                    Logger.Error(new TimeoutException(), "Erase Config - Timed Out", Logger.ErrorLevel.INFORMATION);
                    return Returns.ProtocolTimeout;
                }
                return Returns.Success;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return Returns.Fail;
            }
        }

        private Returns SetUsedSIMCard()
        {
            try
            {
                // The single payload byte is 0 when rdOPSim1 is checked and 1 otherwise.
                var packet = new I2CCommandPacket(_m3cGSM.Index, GSMConstants.Commands.SetUsedSimCard, new byte[] { (byte)(rdOPSim1.Checked ? 0 : 1) });
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_RemoteCommand, packet);
                if(!Wait(3))
                {
                    return Returns.ProtocolTimeout;
                }
                return Returns.Success;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return Returns.Fail;
            }
        }
        #endregion

        #region Métodos FXS
        /// <summary>
        /// Returns a copy of a channel's config block with the form's FXS fields written over it.
        /// It returns null when the block is shorter than 60 bytes or when any conversion fails,
        /// for example non-numeric text or a value above 255 in a masked box.
        /// </summary>
        private byte[] AlterDataFromArray(M5CFXS board, byte[] src, bool removeHeader = false)
        {
            try
            {
                // Strips a two-byte header first. If src has fewer than 2 bytes, this throws and
                // the catch returns null.
                if(removeHeader)
                {
                    var aux = new byte[src.Length - 2];
                    Array.ConstrainedCopy(src, 2, aux, 0, aux.Length);
                    src = aux;
                }
                if(src.Length < 60) return null;
                var array = new byte[src.Length];
                Array.ConstrainedCopy(src, 0, array, 0, array.Length);

                // Bit 0x80 of the slave address marks the second channel, whose fields start at
                // offset 34 instead of 2. For the first channel, bytes 2 to 4 and 6 to 9 are
                // written and byte 5 is skipped.
                byte index = (board.SlaveAddress & 0x80) != 0 ? (byte)34 : (byte)2;
                array[index++] = Convert.ToByte(mskDigitsLocalFXS.Text);
                array[index++] = Convert.ToByte(mskDigitsDDDFXS.Text);
                array[index++] = Convert.ToByte(mskFlashTimeFXS.Text);
                index++;// posição reservada para o campo: flags
                array[index++] = (byte)cbInversaoPortabilidade.SelectedIndex;
                array[index++] = (byte)cbBinaTypeFXS.SelectedIndex;
                array[index++] = (byte)cbWaveFormFXS.SelectedIndex;
                array[index++] = (byte)(chDisableFXSChannel.Checked ? 1 : 0);
                return array;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the erase for the FXS config area at 0xFC00 without waiting for an acknowledgment.
        /// </summary>
        private void EraseConfigurationFXS(byte add)
        {
            var packet = new I2CErasePacket(add, 0xFC00);
            SendDataDiag(_ipToConnect, MCRequestCommands.IIC_Bulk_Erase_Extended, packet);
        }

        /// <summary>
        /// A null buffer, as returned by AlterDataFromArray on failure, sends nothing. Like the
        /// erase, the write does not wait for an acknowledgment.
        /// </summary>
        private void WriteConfigurationFXS(byte add, byte[] datatoWrite)
        {
            if(datatoWrite != null)
            {
                var packet = new I2CWritePacket(add, 0xFC00);
                packet.AppendData(datatoWrite);
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_Bulk_Write_Extended, packet);
            }
        }

        /// <summary>
        /// Requests 64 bytes of one channel's config and only sends the request. Bit 0x80 picks the
        /// channel 2 start address and is then cleared, so only the low seven bits are used as the
        /// I2C address.
        /// </summary>
        private void ReadChannelConfiguration(M5CFXS board)
        {
            try
            {
                var add = board.SlaveAddress;
                ushort start = ((add & 0x80) != 0) ? FXSConstats.ConfigAdrressChannel2 : FXSConstats.ConfigAdrressChannel1;//FC20
                add = (byte)(add & 0x7F);
                var packet = new I2CReadPacket(add, start, 64);
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_RemoteCommand, packet);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Same request as ReadChannelConfiguration, but it takes the address from
        /// UnsignedSlaveAddress.
        /// </summary>
        private void ReadChannelConfigurationAll(M5CFXS board)
        {
            try
            {
                var add = board.UnsignedSlaveAddress;
                ushort start = ((add & 0x80) != 0) ? FXSConstats.ConfigAdrressChannel2 : FXSConstats.ConfigAdrressChannel1;//FC20
                add = (byte)(add & 0x7F);
                var packet = new I2CReadPacket(add, start, 64);
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_RemoteCommand, packet);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Fills the FXS form fields from a config reply, reading from offset 4. Byte 7 is skipped,
        /// matching the reserved flags position that AlterDataFromArray also skips.
        /// </summary>
        private void ShowFXSConfiguration(byte[] data)
        {
            try
            {
                // Reads go up to data[11]. With 8 to 11 bytes, the later reads throw, the catch
                // swallows the exception, and only the fields read before that point change.
                if(data == null || data.Length < 8) return;
                var index = 4;
                mskDigitsLocalFXS.Text = data[index++].ToString("00");
                mskDigitsDDDFXS.Text = data[index++].ToString("00");
                mskFlashTimeFXS.Text = data[index++].ToString("00");
                index++;
                // An out-of-range inversion value falls back to item 0. The two combo boxes below
                // instead keep their current selection.
                this.cbInversaoPortabilidade.SelectedIndex = data[index] >= cbInversaoPortabilidade.Items.Count ? 0 : data[index];
                index++;
                var cb = data[index++];
                if(cb < cbBinaTypeFXS.Items.Count)
                {
                    cbBinaTypeFXS.SelectedIndex = cb;
                }
                cb = data[index++];
                if(cb < cbWaveFormFXS.Items.Count)
                {
                    cbWaveFormFXS.SelectedIndex = cb;
                }
                chDisableFXSChannel.Checked = !(data[index++] == 0);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// The expected reply kind is stored in the shared receiver struct before the status
        /// command is sent.
        /// </summary>
        private void ReadChannelStatusFXS(M5CFXS board)
        {
            try
            {
                var packet = new I2CCommandPacket(board.UnsignedSlaveAddress, GSMConstants.Commands.Status);
                _iicReceiverStruct.ExpectedData = GSMConstants.Retornos.ReadStatusFXS;
                SendDataDiag(_ipToConnect, MCRequestCommands.IIC_RemoteCommand, packet);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Decodes a status reply starting at offset 2. data[3] is the product id, data[4] and
        /// data[5] are the firmware version, bit 0 of data[7] is the codec error, and data[2] equal
        /// to 0xFF means bootloader.
        /// </summary>
        private void ShowFXSStatus(byte[] data, ref M5CFXS board)
        {
            try
            {
                var index = 2;
                if(data.Length < 8) return;
                if(data == null || data.Length < 15) return;
                if(data[index + 1] == (byte)Prid.M5CFXS)
                {
                    txtEquipFirmwareFXS.Text = "M5C-FXS ";
                    SetMessage("");
                    // For example, data[4]=1 and data[5]=3 display "M5C-FXS 1.3".
                    txtEquipFirmwareFXS.Text += Convert.ToString(data[index + 2]);
                    txtEquipFirmwareFXS.Text += "." + Convert.ToString(data[index + 3]);
                }
                else
                {
                    txtEquipFirmwareFXS.Text = "";
                    SetMessage("Equipamento não identificado");
                    // An unknown product returns early, so lblErrorFXS and board.IsBoot keep their
                    // previous values.
                    return;
                }
                lblErrorFXS.Text = (data[index + 5] & 0x01) != 0 ? "Erro no Codec de áudio" : "";
                if(data[index] == 0xFF)
                {
                    SetMessage("BootLoader");
                    board.IsBoot = true;
                }
                else board.IsBoot = false;
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Loads the GSM configuration only when the load button is the sender or auto-load is
        /// checked. The load runs on a background task, which is why ChooseChannel's checkbox
        /// clicks load only when chLoadAuto is on.
        /// </summary>
        private void LoadInfoAuto(object sender)
        {
            try
            {
                if(sender != btCarregar && !chLoadAuto.Checked)
                {
                    return;
                }
                if(_m3cGSM.Index != 0 && ServiceConnected && DeviceActive(_ipToConnect))
                {
                    // Polling is paused and the form is locked around LoadConfigGSM, then both are
                    // restored in reverse order.
                    Action act = () =>
                    {
                        timerRequest.Pause();
                        LiberaForm(false);
                        _iicReceiverStruct.BoardType = typeof(M3CGSM);
                        LoadConfigGSM(sender);
                        LiberaForm(true);
                        timerRequest.Resume();
                    };
                    Task.Factory.StartNew(act);
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Maps a 0-based FXS channel to its I2C address. Each board has six channels over three
        /// addresses, with two channels per address, and an odd channel within a pair sets bit
        /// 0x80. For example, channel 7 gives board 1, pair 0, r=3 and odd, so 0x83. Channel 59
        /// gives 29 | 0x80 = 0x9D. Channels of 60 or more give 0xFF.
        /// </summary>
        private static byte GetFXSAddressByChannel(int channel)
        {
            try
            {
                if(channel < 60)
                {
                    var board = channel / 6;
                    var b = (channel % 6) / 2;
                    var r = board * 3 + b;
                    if(((channel % 6) % 2) != 0) r = r | 0x80;
                    return (byte)r;
                }
                else return 0xFF;
            }
            catch(Exception)
            {
                return 0xFF;
            }
        }
        #endregion

        /// <summary>
        /// Lets only numeric and control keys such as backspace through. char.IsNumber also accepts
        /// non-ASCII numeric characters.
        /// </summary>
        private void Numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        #region Métodos comuns
        /// <summary>
        /// A GSM device shows only the GSM tab. GSM_FXS shows both tabs. Any other type leaves the
        /// tabs unchanged. TabPages.Add appends, so a re-added tab goes to the end.
        /// </summary>
        private void ConfigureForm(DeviceInfo info)
        {
            try
            {
                if(info.TypeDevice == DeviceType.GSM)
                {
                    if(!tabControl.TabPages.Contains(tabGSM)) tabControl.TabPages.Add(tabGSM);
                    if(tabControl.TabPages.Contains(tabFXS)) tabControl.TabPages.Remove(tabFXS);
                }
                else if(info.TypeDevice == DeviceType.GSM_FXS)
                {
                    if(!tabControl.TabPages.Contains(tabGSM)) tabControl.TabPages.Add(tabGSM);
                    if(!tabControl.TabPages.Contains(tabFXS)) tabControl.TabPages.Add(tabFXS);
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Formats op as at least two digits, so 5 becomes "05", and returns its position in
        /// operadora, or -1 if it is absent.
        /// </summary>
        private int IndexOfOP(int op)
        {
            try
            {
                var abrv = Convert.ToString(op).PadLeft(2, '0');
                for(var i = 0; i < operadora.Length; i++)
                {
                    if(operadora[i] == abrv)
                    {
                        return i;
                    }
                }
                return -1;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Each byte maps by position to the 30 GSM checkboxes. A zero disables the box and strikes
        /// it through. A nonzero byte restores the normal font but leaves Enabled as it was. More
        /// than 30 bytes throws, since there is no catch.
        /// </summary>
        private void EnableChannel(byte[] bytes)
        {
            var list = new List<CheckBox>() { chGSM0, chGSM1, chGSM2, chGSM3, chGSM4, chGSM5, chGSM6, chGSM7, chGSM8, chGSM9, chGSM10,
            chGSM11, chGSM12, chGSM13, chGSM14, chGSM15, chGSM16, chGSM17, chGSM18, chGSM19, chGSM20, chGSM21, chGSM22, chGSM23,
            chGSM24, chGSM25, chGSM26, chGSM27, chGSM28, chGSM29 };
            int i = 0;
            for(i = 0; i < bytes.Length; i++)
            {
                if(bytes[i] == 0)
                {
                    list[i].Enabled = false;
                    list[i].Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Strikeout);
                }
                else list[i].Font = new Font("Microsoft Sans Serif", 8.25F);
            }
        }

        /// <summary>
        /// Builds lowercase two-digit hex text, so {0x0A, 0xFF} becomes "0aff". Null or empty input
        /// gives "".
        /// </summary>
        private static string ConvertArray(IEnumerable<byte> bt)
        {
            string codificado = "";
            if(bt != null)
            {
                foreach(byte b in bt)
                {
                    codificado += Convert.ToString(b, 16).PadLeft(2, '0');
                }
            }
            return codificado;
        }

        /// <summary>
        /// Resets the GSM controls on the UI thread for the current mode and clears the selected
        /// channel to 0. Multiple mode shows the select-all links, disables per-channel actions and
        /// enables only send. Single mode enables the channel combo and the file button and leaves
        /// btEnviar unchanged.
        /// </summary>
        private void RedefFormConfig()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    if(_enableMultipleConfig)
                    {
                        _m3cGSM.Index = 0;
                        linkSelectAll.Enabled = true;
                        linkDeselectAll.Enabled = true;
                        linkSelectAll.Visible = true;
                        linkDeselectAll.Visible = true;
                        cbChannelNumber.Enabled = false;
                        btCarregar.Enabled = false;
                        btResetGSM.Enabled = false;
                        btEnviar.Enabled = true;
                        btArquivo.Enabled = false;
                        btBootLoader.Enabled = false;
                        btEnviarFirmware.Enabled = false;
                        btDefault.Enabled = false;
                    }
                    else
                    {
                        _m3cGSM.Index = 0;
                        linkSelectAll.Enabled = false;
                        linkDeselectAll.Enabled = false;
                        linkSelectAll.Visible = false;
                        linkDeselectAll.Visible = false;
                        cbChannelNumber.Enabled = true;
                        btCarregar.Enabled = false;
                        btResetGSM.Enabled = false;
                        btArquivo.Enabled = true;
                        btBootLoader.Enabled = false;
                        btEnviarFirmware.Enabled = false;
                        btDefault.Enabled = false;
                    }
                }
                catch(Exception ex)
                {
                    Logger.Error(ex);
                }
            }));
        }

        /// <summary>
        /// Like RedefFormConfig, but it first clears the GSM and FXS checkbox selections through
        /// their link handlers and the channel combo, then resets the FXS controls as well. In
        /// single mode both send buttons are disabled.
        /// </summary>
        private void RedefAndResetFormConfig()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    // The handlers are called with placeholder sender and event arguments.
                    linkDeselectAll_LinkClicked(new object(), new LinkLabelLinkClickedEventArgs(new LinkLabel.Link(), MouseButtons.Left));
                    linkClearSelectionFXS_LinkClicked(new object(), new LinkLabelLinkClickedEventArgs(new LinkLabel.Link(), MouseButtons.Left));
                    cbChannelNumber.SelectedIndex = -1;
                    if(_enableMultipleConfig)
                    {
                        _m3cGSM.Index = 0;
                        linkSelectAll.Enabled = true;
                        linkDeselectAll.Enabled = true;
                        linkSelectAll.Visible = true;
                        linkDeselectAll.Visible = true;
                        cbChannelNumber.Enabled = false;
                        btCarregar.Enabled = false;
                        btResetGSM.Enabled = false;
                        btEnviar.Enabled = true;
                        btArquivo.Enabled = false;
                        btBootLoader.Enabled = false;
                        btEnviarFirmware.Enabled = false;
                        btDefault.Enabled = false;
                        //Form do FXS
                        _m5cFXS.Channel = 0;
                        linkSelectAllFXS.Enabled = true;
                        linkClearSelectionFXS.Enabled = true;
                        linkSelectAllFXS.Visible = true;
                        linkClearSelectionFXS.Visible = true;
                        cbFXSChannels.Enabled = false;
                        btCarregarFXS.Enabled = false;
                        btDefaultFXS.Enabled = false;
                        btEnviarFXS.Enabled = true;
                        btFirmwareArquivoFXS.Enabled = false;
                        btBootLoaderFXS.Enabled = false;
                        btEnviarFirmwareFXS.Enabled = false;
                        btResetFXS.Enabled = false;
                    }
                    else
                    {
                        _m3cGSM.Index = 0;
                        linkSelectAll.Enabled = false;
                        linkDeselectAll.Enabled = false;
                        linkSelectAll.Visible = false;
                        linkDeselectAll.Visible = false;
                        cbChannelNumber.Enabled = true;
                        btCarregar.Enabled = false;
                        btResetGSM.Enabled = false;
                        btEnviar.Enabled = false;
                        btArquivo.Enabled = true;
                        btBootLoader.Enabled = false;
                        btEnviarFirmware.Enabled = false;
                        btDefault.Enabled = false;
                        _m5cFXS.Channel = 0;
                        linkSelectAllFXS.Enabled = false;
                        linkClearSelectionFXS.Enabled = false;
                        linkSelectAllFXS.Visible = false;
                        linkClearSelectionFXS.Visible = false;
                        cbFXSChannels.Enabled = true;
                        btCarregarFXS.Enabled = false;
                        btResetFXS.Enabled = false;
                        btEnviarFXS.Enabled = false;
                        btFirmwareArquivoFXS.Enabled = true;
                        btBootLoaderFXS.Enabled = false;
                        btEnviarFirmwareFXS.Enabled = false;
                        btDefaultFXS.Enabled = false;
                    }
                }
                catch(Exception ex)
                {
                    Logger.Error(ex);
                }
            }));
        }

        private void Item_OnRightClick(object sender, MouseEventArgs e)
        {
            //Bloqueio do Click direito do CheckBox
        }

        /// <summary>
        /// In multiple mode, a click toggles the checkbox. In single mode, it selects exactly one
        /// channel, stores its 1-based number in _m3cGSM.Index (chGSM0 gives 1), syncs the channel
        /// combo and may trigger an auto-load.
        /// </summary>
        private void ChooseChannel(object sender, EventArgs args)
        {
            var chs = new CheckBox[] { chGSM0, chGSM1, chGSM2, chGSM3, chGSM4, chGSM5, chGSM6, chGSM7, chGSM8, chGSM9, chGSM10,
                chGSM11, chGSM12, chGSM13, chGSM14, chGSM15, chGSM16, chGSM17, chGSM18, chGSM19, chGSM20, chGSM21, chGSM22, chGSM23,
                chGSM24, chGSM25, chGSM26, chGSM27, chGSM28, chGSM29 };
            if(_enableMultipleConfig)
            {
                if(sender.GetType() == typeof(CheckBox))
                {
                    var j = sender as CheckBox;
                    if(j != null)
                    {
                        j.Checked = !j.Checked;
                    }
                }
            }
            else
            {
                if(!_enableMultipleConfig && sender.GetType() == typeof(CheckBox))
                {
                    var ch = (CheckBox)sender;
                    var index = 0;
                    for(index = 0; index < chs.Length; index++)
                    {
                        if(ch == chs[index])
                        {
                            break;
                        }
                    }
                    // index reaches 30 when the sender is not one of the GSM boxes. An already
                    // checked box is ignored, so clicking the current channel does not reload it.
                    if(index < 30 && !ch.Checked)
                    {
                        _m3cGSM.Index = (byte)(index + 1);
                        ch.Checked = true;
                        // The combo holds boxed ints, so the cast is needed for Contains and
                        // IndexOf to match.
                        if(cbChannelNumber.Items.Contains((int)_m3cGSM.Index))
                        {
                            cbChannelNumber.SelectedIndex = cbChannelNumber.Items.IndexOf((int)_m3cGSM.Index);
                        }
                        for(index = 0; index < chs.Length; index++)
                        {
                            if(ch != chs[index])
                            {
                                chs[index].Checked = false;
                            }
                        }
                        LoadInfoAuto(sender);
                    }
                }
            }
        }

        /// <summary>
        /// Checks only the 0-based box v and unchecks the rest. A v outside 0 to 29 unchecks all of
        /// them.
        /// </summary>
        private void CheckChannel(int v, object sender = null)
        {
            try
            {
                var chs = new CheckBox[] { chGSM0, chGSM1, chGSM2, chGSM3, chGSM4, chGSM5, chGSM6, chGSM7, chGSM8, chGSM9, chGSM10,
                chGSM11, chGSM12, chGSM13, chGSM14, chGSM15, chGSM16, chGSM17, chGSM18, chGSM19, chGSM20, chGSM21, chGSM22, chGSM23,
                chGSM24, chGSM25, chGSM26, chGSM27, chGSM28, chGSM29 };
                for(var i = 0; i < chs.Length; i++)
                {
                    chs[i].Checked = (i == v);
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Same as CheckChannel over the 50 FXS channel boxes.
        /// </summary>
        private void CheckChannelFXS(int v, object sender)
        {
            try
            {
                var chs = new CheckBox[] { chCanalFXS1, chCanalFXS2, chCanalFXS3, chCanalFXS4, chCanalFXS5, chCanalFXS6, chCanalFXS7,
                chCanalFXS8, chCanalFXS9, chCanalFXS10, chCanalFXS11, chCanalFXS12, chCanalFXS13, chCanalFXS14, chCanalFXS15,
                chCanalFXS16, chCanalFXS17, chCanalFXS18, chCanalFXS19, chCanalFXS20, chCanalFXS21, chCanalFXS22, chCanalFXS23,
                chCanalFXS24, chCanalFXS25, chCanalFXS26, chCanalFXS27, chCanalFXS28, chCanalFXS29, chCanalFXS30, chCanalFXS31,
                chCanalFXS32, chCanalFXS33, chCanalFXS34, chCanalFXS35, chCanalFXS36, chCanalFXS37, chCanalFXS38, chCanalFXS39,
                chCanalFXS40, chCanalFXS41, chCanalFXS42, chCanalFXS43, chCanalFXS44, chCanalFXS45, chCanalFXS46, chCanalFXS47,
                chCanalFXS48, chCanalFXS49, chCanalFXS50
                };
                for(var i = 0; i < chs.Length; i++)
                {
                    chs[i].Checked = (i == v);
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Handles a GSM status reply when its second byte is the remote-command response. The
        /// reply must be at least 24 bytes, because b[21] is read and there is no catch.
        /// </summary>
        private void validaStatus(byte[] dados)
        {
            if(dados == null) return;
            if(dados[1] == (byte)MCResponseCommands.IIC_RemoteCommand)
            {
                var b = new byte[dados.Length - 2];
                Array.Copy(dados, 2, b, 0, b.Length);
                _m3cGSM.StatusArray = b;
                // A first status byte of 0xFF means bootloader. Firmware sending is enabled only
                // in that case and only when a file path is entered.
                _m3cGSM.IsBoot = b[0] == 0xFF;
                if(_m3cGSM.IsBoot && TextExists(txtArquivo))
                {
                    SetControlEnabled(btEnviarFirmware, true);
                }
                // The agenda count is big-endian in b[14] and b[15]. For example, 0x01, 0x2C gives
                // 300, and toLista is then sized at 8 bytes per entry, so 2400 bytes.
                totalAgenda = b[14];
                totalAgenda <<= 8;
                totalAgenda += b[15];
                caraterMensagem = b[21];
                next = true;
                toLista = new byte[totalAgenda * 8];
                toStatus = b;
            }
        }

        /// <summary>
        /// Reads the control's Text on the UI thread. Invoke is synchronous, so r is set before it
        /// is returned.
        /// </summary>
        private bool TextExists(Control p)
        {
            var r = false;
            this.Invoke(new MethodInvoker(() =>
            {
                r = !string.IsNullOrEmpty(p.Text);
            }));
            return r;
        }

        /// <summary>
        /// Sets the status message and the progress bar in one call.
        /// </summary>
        private void ConfigForm(string str ="", int adv = 0, bool visible = true)
        {
            SetMessage(str);
            SetProgressBarAdvance(adv, visible);
        }

        private void ResetForm()
        {
            ResetAdvance();
            SetMessage("");
        }
        #endregion
    }
}
