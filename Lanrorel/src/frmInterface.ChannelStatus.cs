/*
 * Turns per-channel status bytes read from the GSM and FXS boards into check box colours, status
 * texts, tooltips and channel combo entries, and packs form fields into the byte blocks the
 * configuration commands send. exibeStatus and exibeStatusFXS are the entry points: they smooth
 * each reading against the last one, then call AddItem/AddFXSItem or RemoveItem/RemoveFXSItem so
 * the channel combos and the _listGSMBoards/_listFXSBoards lists stay in step. The FXS path then
 * rebuilds the slot combo in SetChannelsFXSFirmware, and both paths end in initToolTip. Wait and
 * WaitResponse block the calling thread on the shared _iicReceiverStruct flag, which another
 * thread has to raise. checkTipo reads the firmware type byte out of the loaded firmware tables.
 */
namespace Lanrorel
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;

    using Lanrorel.Driver;
    using Lanrorel.ProtocolControl;
    using Lanrorel.ProtocolControl.M5C_FXS;
    using Lanrorel.Utils;

    using M3CGSM = Lanrorel.ProtocolControl.M3C.M3CGSM;

    #endregion

    public partial class frmInterface : Form
    {
        /// <summary>
        /// Puts the progress bar back to zero through SetProgressBarAdvance.
        /// </summary>
        private void ResetAdvance()
        {
            SetProgressBarAdvance(0, false);
        }

        /// <summary>
        /// Clears CanProcced and then polls it every 100 ms, so the call only returns true once
        /// another thread sets the flag again after this call started. With the default of 5 it
        /// gives up and returns false after about five seconds.
        /// </summary>
        private bool Wait(int wait = 5)
        {
            _iicReceiverStruct.CanProcced = false;
            // A wait of -1 has no deadline: the loop runs until the flag is set and always returns
            // true.
            if (wait == -1)
            {
                while (!_iicReceiverStruct.CanProcced)
                {
                    Thread.Sleep(100);
                }

                return true;
            }

            // The deadline uses wall-clock DateTime.Now with 100 ms steps, so a timeout is noticed
            // up to one sleep late.
            DateTime dt = DateTime.Now.AddSeconds(wait);
            while (!_iicReceiverStruct.CanProcced)
            {
                Thread.Sleep(100);
                if (DateTime.Now > dt)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Works like Wait with a deadline, but first stores the expected response type in the
        /// shared receiver struct. It returns false if CanProcced is still false once wait seconds
        /// have passed.
        /// </summary>
        private bool WaitResponse(int type, int wait = 5)
        {
            _iicReceiverStruct.CanProcced = false;
            // ExpectedData is written after CanProcced is cleared and before polling starts, so
            // the flag is never checked while the old expectation is still in place.
            _iicReceiverStruct.ExpectedData = type;
            DateTime dt = DateTime.Now.AddSeconds(wait);
            while (!_iicReceiverStruct.CanProcced)
            {
                Thread.Sleep(100);
                if (DateTime.Now > dt)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Enables or disables the three tabs together. With the default it enables them; with
        /// false it locks them during a long operation.
        /// </summary>
        private void LiberaForm(bool libera = true)
        {               
            try
            {
                MethodInvoker invoker = () =>
                {
                    tabPage.Enabled = libera;
                    tabFXS.Enabled = libera;
                    tabGSM.Enabled = libera;
                };
                // Invoke runs the lambda on the UI thread and waits for it, so the method can be
                // called from a worker thread. Any exception, for example from a form that is
                // already disposed, is logged at Critical level and not rethrown.
                this.Invoke(invoker);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.Critical);
            }
           
        }


        /// <summary>
        /// Scans the firmware index for the entry whose address is
        /// GSMConstants.Adresses.TipoFirmware and reports whether its single data byte decodes to
        /// 32. It returns false if the entry is missing, null or longer than one byte.
        /// </summary>
        private bool checkTipo()
        {
            // Only the first matching entry among the 2048 slots is examined; the method returns
            // as soon as it finds one.
            for (ushort i = 0; i < 2048; i++)
            {
                if (indexerFirmware[i, 0] == GSMConstants.Adresses.TipoFirmware)
                {
                    // A type entry must hold exactly one byte. A longer one fails here, and an
                    // empty array would throw on the read just below.
                    if ((dadosFirmware[i] == null) || (dadosFirmware[i].Length > 1))
                    {
                        return (false);
                    }

                    int b = dadosFirmware[i][0];
                    // Precedence makes this ((b ^ 0xFF) - 128) & 0xFF. For example, a stored 0x5F
                    // gives 0xA0 = 160, then 160 - 128 = 32, so the check passes.
                    b = (b ^ 0xFF) - 128 & 0xff;

                    if (b == 32)
                    {
                        return (true);
                    }
                    return (false);
                }
            }
            return (false);
        }
        /// <summary>
        /// Same lookup and decoding as checkTipo(), but the decoded byte is compared with the type
        /// passed in instead of the fixed 32.
        /// </summary>
        private bool checkTipo(byte type)
        {
            for (ushort i = 0; i < 2048; i++)
            {
                if (indexerFirmware[i, 0] == GSMConstants.Adresses.TipoFirmware)
                {
                    if ((dadosFirmware[i] == null) || (dadosFirmware[i].Length > 1))
                    {
                        return (false);
                    }

                    int b = dadosFirmware[i][0];
                    b = (b ^ 0xFF) - 128 & 0xff;

                    if (b == type)
                    {
                        return (true);
                    }
                    return (false);
                }
            }
            return (false);
        }
        /// <summary>
        /// Refreshes the tooltip of every GSM and FXS channel check box from the status strings set
        /// by exibeStatus and exibeStatusFXS. Each SetToolTip runs on the UI thread through Invoke.
        /// </summary>
        public void initToolTip()
        {
            try
            {

                // The list position is the channel index: chGSM0 is paired with _channelsGSM[0],
                // up to chGSM29 with _channelsGSM[29], so _channelsGSM needs at least 30 entries.
                List<CheckBox> ch_list = new List<CheckBox>
                {
                    chGSM0, chGSM1,  chGSM2,  chGSM3,  chGSM4,  chGSM5,  chGSM6,  chGSM7,  chGSM8,    chGSM9,
                    chGSM10, chGSM11,  chGSM12, chGSM13, chGSM14, chGSM15, chGSM16, chGSM17, chGSM18, chGSM19,
                    chGSM20, chGSM21,  chGSM22, chGSM23, chGSM24, chGSM25, chGSM26, chGSM27, chGSM28, chGSM29
                };

                for (int c = 0; c < ch_list.Count; c++)
                {
                    // num is a fresh copy for each pass. Without it every lambda would capture the
                    // shared loop variable c, and because Invoke is synchronous the value could
                    // still be right by chance; the copy keeps it correct either way.
                    int num = c;
                    // A null status or operator string is shown as empty, so the tooltip is the
                    // status text followed directly by the operator text.
                    this.Invoke(new MethodInvoker(() => this.toolTip1.SetToolTip(ch_list[num], (_channelsGSM[num].Status_STR ?? "") + (_channelsGSM[num].OP_STR ?? ""))));
                }

                ch_list = new List<CheckBox>
                {
                    chCanalFXS1,    chCanalFXS2,    chCanalFXS3,    chCanalFXS4,    chCanalFXS5,    chCanalFXS6,    chCanalFXS7,    chCanalFXS8,    chCanalFXS9,    chCanalFXS10,
                    chCanalFXS11,    chCanalFXS12,    chCanalFXS13,    chCanalFXS14,    chCanalFXS15,   chCanalFXS16,   chCanalFXS17,   chCanalFXS18,   chCanalFXS19,   chCanalFXS20,
                    chCanalFXS21,    chCanalFXS22,    chCanalFXS23,    chCanalFXS24,    chCanalFXS25,   chCanalFXS26,   chCanalFXS27,   chCanalFXS28,   chCanalFXS29,   chCanalFXS30,
                    chCanalFXS31,    chCanalFXS32,    chCanalFXS33,    chCanalFXS34,    chCanalFXS35,   chCanalFXS36,   chCanalFXS37,   chCanalFXS38,   chCanalFXS39,   chCanalFXS40,
                    chCanalFXS41,    chCanalFXS42,    chCanalFXS43,    chCanalFXS44,    chCanalFXS45,   chCanalFXS46,   chCanalFXS47,   chCanalFXS48,   chCanalFXS49,   chCanalFXS50,
                };

                // The FXS tooltips show only the status text. chCanalFXS1 maps to _channelsFXS[0],
                // so _channelsFXS needs at least 50 entries.
                for (int j = 0; j < ch_list.Count; j++)
                {
                    int num = j;
                    this.Invoke(new MethodInvoker(() => this.toolTip1.SetToolTip(ch_list[num], _channelsFXS[num].Status_STR ?? "")));
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Builds the list payload as 8-byte records: every callback entry first, then every
        /// blacklist entry, each from toArray with its last byte replaced by a list marker. For
        /// example, 2 callback numbers and 1 blacklisted number give 24 bytes, with the blacklist
        /// record at offset 16.
        /// </summary>
        private byte[] getListas()
        {
            // The buffer is sized for exactly one 8-byte record per entry, so an empty pair of
            // lists returns an empty array.
            int count = (this.lstCallback.Items.Count + this.lstBlacklist.Items.Count) * 8;
            byte[] bytes = new byte[count];
            int index = 0;
            foreach (string str in this.lstCallback.Items)
            {
                byte[] record = toArray(str, 8);
                // The marker overwrites the eighth byte, so only the first 14 digits of a number
                // reach the output.
                record[7] = 0xff;
                Array.Copy(record, 0, bytes, index, 8);
                index += 8;
            }
            foreach (string str in this.lstBlacklist.Items)
            {
                byte[] record = toArray(str, 8);
                // Blacklist records use 0x22 as their marker where callback records use 0xFF,
                // which is the only difference between the two kinds.
                record[7] = 0x22;
                Array.Copy(record, 0, bytes, index, 8);
                index += 8;
            }
            return bytes;
        }

        /// <summary>
        /// Packs a string of hex digits into length bytes, two digits per byte, padding the end
        /// with 'f'. For example, "1234" with length 8 becomes 12 34 FF FF FF FF FF FF.
        /// </summary>
        private static byte[] toArray(string num, int length = 8)
        {
            byte[] buffer = new byte[length];
            // Padding to length * 2 characters fills unused nibbles with F. An odd digit count
            // fills the last half-byte, so "123" begins 12 3F FF.
            num = num.PadRight(length * 2, 'f');
            int byteIndex = 0;
            for (int i = 0; i < num.Length; i += 2)
            {
                // Each pair is parsed in base 16, so a character other than a hex digit throws
                // FormatException. A string longer than length * 2 characters also fails, because
                // the output buffer holds only length bytes.
                buffer[byteIndex] = Convert.ToByte(num.Substring(i, 2), 0x10);
                byteIndex++;
            }
            return buffer;
        }

        /// <summary>
        /// Lists in label28 the error texts for the set bits of c, one per line. Bit 0 selects
        /// erroCelular[1] and bit 6 selects erroCelular[7].
        /// </summary>
        private void mostrarErro(byte c)
        {
            label28.Text = "";
            // The loop runs seven times, so bit 7 of c is never looked at and erroCelular[0] is
            // never used. For example, c = 0x05 shows erroCelular[1] and erroCelular[3].
            for (int i = 1; i < 8; i++)
            {
                if ((c & 1) == 1)
                {
                    label28.Text = label28.Text + erroCelular[i] + "\n";
                }
                // Each pass shifts the next bit into position 0, where the test above checks it.
                c = (byte)(c >> 1);
            }
        }

        /// <summary>
        /// Applies one status reading of the GSM channels. It smooths each byte against the
        /// previous reading, then sets each check box colour and enabled state, _channelsGSM status
        /// byte and text, and combo membership, and finally refreshes the tooltips.
        /// </summary>
        private void exibeStatus(byte[] dBytes)
        {
            // A nonzero byte is remembered. A zero that follows a remembered value is replaced by
            // that value once, and the memory is cleared, so a channel has to read zero twice in a
            // row before it shows as absent. For example, the readings 1, 0, 0 are shown as 1, 1,
            // 0.
            for (int i = 0; i < dBytes.Length; i++)
            {
                if (dBytes[i] != 0)
                {
                    _listLastRead[i] = dBytes[i];
                }
                else if (_listLastRead[i] != 0)
                {
                    // The swap changes the caller's array in place and leaves zero in
                    // _listLastRead, which is why the second zero in a row goes through unchanged.
                    byte a = dBytes[i];
                    dBytes[i] = _listLastRead[i];
                    _listLastRead[i] = a;
                }
            }

            // _listGSMBoards is kept in step with the channel combo by AddItem and RemoveItem, so
            // it is not cleared here: only channels new to the combo are added below.
            CheckBox[] boxArray = new CheckBox[] { chGSM0, chGSM1, chGSM2, chGSM3, chGSM4, chGSM5, chGSM6, chGSM7, chGSM8, chGSM9, chGSM10, chGSM11, chGSM12, chGSM13, chGSM14, chGSM15, chGSM16, chGSM17, chGSM18, chGSM19, chGSM20, chGSM21, chGSM22, chGSM23, chGSM24, chGSM25, chGSM26, chGSM27, chGSM28, chGSM29 };
            // Only the first 30 bytes are shown, one per chGSM box, so dBytes needs at least 30
            // entries. Channel j appears in the combo as the number j + 1.
            for (int j = 0; j < boxArray.Length; j++)
            {
                _channelsGSM[j].Status_BYTE = dBytes[j];
                // Each known status ends with continue. Status 7, 9 to 15 and any value without a
                // case leave the switch with break and fall through to the Unknown handling after
                // it.
                switch (dBytes[j])
                {
                    case 0:
                        boxArray[j].Enabled = false;
                        boxArray[j].ForeColor = Color.White;
                        _channelsGSM[j].Status_STR = "Ausente";
                        // Absent channels are disabled and taken out of the combo and board list,
                        // but only if they are there, so a channel absent in every reading is not
                        // removed again.
                        if (cbChannelNumber.Items.Contains(j + 1))
                        {
                            RemoveItem(j + 1);
                        }
                        continue;

                    case 1:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.DarkGreen;
                        _channelsGSM[j].Status_STR = "Idle";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 2:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.DarkBlue;
                        _channelsGSM[j].Status_STR = "Canal Ocupado";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 3:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Olive;
                        _channelsGSM[j].Status_STR = "Chamada Entrante";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 4:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Red;
                        _channelsGSM[j].Status_STR = "Chamada desligada";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 5:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.DarkSlateGray;
                        _channelsGSM[j].Status_STR = "Executando CallBack";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 6:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.DarkOrange;
                        _channelsGSM[j].Status_STR = "CallBack";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    // Status 7 and 9 to 15 are not given a meaning of their own; break sends them
                    // to the Unknown handling after the switch.
                    case 7:
                        break;

                    case 8:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Crimson;
                        _channelsGSM[j].Status_STR = "Esperando Atendimento";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 9:
                        break;

                    case 10:
                        break;

                    case 11:
                        break;

                    case 12:
                        break;

                    case 13:
                        break;

                    case 14:
                        break;

                    case 15:
                        break;

                    case 0x10:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.DimGray;
                        _channelsGSM[j].Status_STR = "Canal Desabilitado";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0x11:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Indigo;
                        _channelsGSM[j].Status_STR = "Plano Corporativo Ativo";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0xF0:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.IndianRed;
                        _channelsGSM[j].Status_STR = "Bootloader";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0xFF:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Red;
                        _channelsGSM[j].Status_STR = "ERRO";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0x12:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.DodgerBlue;
                        _channelsGSM[j].Status_STR = "AutoTeste";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0x15:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Gold;
                        _channelsGSM[j].Status_STR = "AutoTeste Calling";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    // 20 is 0x14, which lies between the 0x13 and 0x15 AutoTeste states around it.
                    case 20:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Green;
                        _channelsGSM[j].Status_STR = "AutoTeste Receiving";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0x13:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.GreenYellow;
                        _channelsGSM[j].Status_STR = "AutoTeste Waiting";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0x16:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Goldenrod;
                        _channelsGSM[j].Status_STR = "AutoTeste Wait Hangup";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0xFE:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.CadetBlue;
                        _channelsGSM[j].Status_STR = "Protocolo Incompatível";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0xFC:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.Coral;
                        _channelsGSM[j].Status_STR = "Faltando Data/Hora";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    case 0xFD:
                        boxArray[j].Enabled = true;
                        boxArray[j].ForeColor = Color.OrangeRed;
                        _channelsGSM[j].Status_STR = "Minutos esgotados";
                        if (!cbChannelNumber.Items.Contains(j + 1))
                        {
                            AddItem(j + 1);
                        }
                        continue;

                    default:
                        break;
                }
                // Reached only through break. The channel stays enabled and in the combo, shown in
                // brown.
                boxArray[j].Enabled = true;
                boxArray[j].ForeColor = Color.Brown;
                // Convert.ToString with base 16 gives lowercase hex, padded to two digits, so a
                // status of 0x0A appears as "Unknown0a".
                _channelsGSM[j].Status_STR = "Unknown" + Convert.ToString(dBytes[j], 0x10).PadLeft(2, '0');
                if (!cbChannelNumber.Items.Contains(j + 1))
                {
                    AddItem(j + 1);
                }
            }
            // The tooltips are rebuilt only after every _channelsGSM entry has its new Status_STR.
            initToolTip();
        }

        /// <summary>
        /// exibe a leitura de status dos módulos
        /// </summary>
        /// <param name="dBytes">status dos 50 canais...</param>
        private void exibeStatusFXS(byte[] dBytes)
        {

            // Applies the same two-zeros-in-a-row smoothing as exibeStatus, using
            // _listLastReadFXS, and also changes dBytes in place.
            for (int i = 0; i < dBytes.Length; i++)
            {
                if (dBytes[i] != 0)
                {
                    _listLastReadFXS[i] = dBytes[i];
                }
                else
                {
                    if (_listLastReadFXS[i] != 0)
                    {
                        byte swp = dBytes[i];
                        dBytes[i] = _listLastReadFXS[i];
                        _listLastReadFXS[i] = swp;
                    }
                }
            }


            // The array position is the channel index: chCanalFXS1 is index 0 and appears in
            // cbFXSChannels as 1, so dBytes needs at least 50 entries.
            CheckBox[] ChBoxChannelFXS = new[]
            {
                chCanalFXS1,   chCanalFXS2,  chCanalFXS3,   chCanalFXS4,   chCanalFXS5,   chCanalFXS6,   chCanalFXS7,
                chCanalFXS8,   chCanalFXS9,  chCanalFXS10,  chCanalFXS11,  chCanalFXS12,  chCanalFXS13,  chCanalFXS14,
                chCanalFXS15,  chCanalFXS16, chCanalFXS17,  chCanalFXS18,  chCanalFXS19,  chCanalFXS20,  chCanalFXS21,
                chCanalFXS22,  chCanalFXS23, chCanalFXS24,  chCanalFXS25,  chCanalFXS26,  chCanalFXS27,  chCanalFXS28,
                chCanalFXS29,  chCanalFXS30, chCanalFXS31,  chCanalFXS32,  chCanalFXS33,  chCanalFXS34,  chCanalFXS35,
                chCanalFXS36,  chCanalFXS37, chCanalFXS38,  chCanalFXS39,  chCanalFXS40,  chCanalFXS41,  chCanalFXS42,
                chCanalFXS43,  chCanalFXS44, chCanalFXS45,  chCanalFXS46,  chCanalFXS47,  chCanalFXS48,  chCanalFXS49,
                chCanalFXS50
            };

            // BeginUpdate - Remove piscamento incessante dos status na combobox de canais
            // da lista de módulos.
            cbFXSChannels.BeginUpdate();

            // Unlike the GSM path, every case here ends with break, and any value without a case
            // goes to default. Only SAusente disables the box and removes the channel.
            for (int Index = 0; Index < ChBoxChannelFXS.Length; Index++)
            {
                _channelsFXS[Index].Status_BYTE = dBytes[Index];

                switch (dBytes[Index])
                {
                    case FXSConstats.SAusente:
                        {
                            ChBoxChannelFXS[Index].Enabled = false;
                            ChBoxChannelFXS[Index].ForeColor = Color.White;
                            _channelsFXS[Index].Status_STR = "Ausente";

                            // Removal only happens when the channel is in the combo, which keeps
                            // _listFXSBoards and the combo from being changed twice for the same
                            // absent channel.
                            if (cbFXSChannels.Items.Contains(Index + 1))
                            {
                                RemoveFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SIdle:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.DarkGreen;
                            _channelsFXS[Index].Status_STR = "Idle";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SBusy:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.DarkBlue;
                            _channelsFXS[Index].Status_STR = "Canal Ocupado";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SCallRequired:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.Olive;
                            _channelsFXS[Index].Status_STR = "Chamada Requisitada";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SHangup:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.Blue;
                            _channelsFXS[Index].Status_STR = "Chamada Desligada";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SOnCall:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.Crimson;
                            _channelsFXS[Index].Status_STR = "Em Chamada";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SRinging:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.CadetBlue;
                            _channelsFXS[Index].Status_STR = "Ringing";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SBootLoader:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.Maroon;
                            _channelsFXS[Index].Status_STR = "BootLoader";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SDisable:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.Gray;
                            _channelsFXS[Index].Status_STR = "Desabilitado";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    case FXSConstats.SError:
                        {
                            ChBoxChannelFXS[Index].Enabled = true;
                            ChBoxChannelFXS[Index].ForeColor = Color.Red;
                            _channelsFXS[Index].Status_STR = "ERRO";

                            if (!cbFXSChannels.Items.Contains(Index + 1))
                            {
                                AddFXSItem(Index + 1);
                            }
                        }
                        break;

                    // Unknown FXS values stay enabled and in the combo, shown in brown with a
                    // lowercase two-digit hex suffix such as "Unknown1f".
                    default:
                        ChBoxChannelFXS[Index].Enabled = true;
                        ChBoxChannelFXS[Index].ForeColor = Color.Brown;
                        _channelsFXS[Index].Status_STR = "Unknown" + Convert.ToString(dBytes[Index], 16).PadLeft(2, '0');

                        if (!cbFXSChannels.Items.Contains(Index + 1))
                        {
                            AddFXSItem(Index + 1);
                        }
                        break;
                }
            }

            // EndUpdate - Remove piscamento incessante dos status na combobox de canais
            // da lista de módulos.
            cbFXSChannels.EndUpdate();

            // The slot combo is rebuilt after the channel loop, because it groups _listFXSBoards,
            // which AddFXSItem and RemoveFXSItem have just updated.
            SetChannelsFXSFirmware();

            initToolTip();
        }

        /// <summary>
        /// Adds channel num to the GSM combo on the UI thread and appends a matching M3CGSM board.
        /// It does not check for duplicates; exibeStatus checks the combo first.
        /// </summary>
        private void AddItem(int num)
        {
            this.cbChannelNumber.Invoke(new MethodInvoker(delegate {
                this.cbChannelNumber.Items.Add(num);
            }));

            // The board is appended after the synchronous Invoke, so the combo entry always exists
            // before the board list includes the channel.
            _listGSMBoards.Add(new M3CGSM(num));
        }

        /// <summary>
        /// The FXS version of AddItem: it adds num to cbFXSChannels on the UI thread and appends an
        /// M5CFXS for that channel, with no duplicate check.
        /// </summary>
        private void AddFXSItem(int num)
        {
            this.cbFXSChannels.Invoke(new MethodInvoker(() => this.cbFXSChannels.Items.Add(num)));
 
            _listFXSBoards.Add(new M5CFXS(num));

        }

        /// <summary>
        /// Removes channel num from the GSM combo and from _listGSMBoards. If the channel is
        /// selected, it also clears the selection and resets _m3cGSM.Index to 0.
        /// </summary>
        private void RemoveItem(int num)
        {
            this.cbChannelNumber.Invoke(new MethodInvoker(delegate {
                // The selected item is compared as text, so a selected 7 matches num 7 whether the
                // item is stored as an int or as a string.
                if (Convert.ToString(this.cbChannelNumber.SelectedItem) == num.ToString("0"))
                {
                    // The selection is cleared before the item is removed, and the current board
                    // index is reset to 0, meaning no channel is selected.
                    this.cbChannelNumber.SelectedIndex = -1;
                    this.cbChannelNumber.Items.Remove(num);
                    _m3cGSM.Index = 0;
                }
                else
                {
                    this.cbChannelNumber.Items.Remove(num);
                }
            }));

            // Only the first board with this Index is removed. If none is found the list is left
            // unchanged.
            var IndexFound = _listGSMBoards.FindIndex(t => t.Index == num);
            if (IndexFound != -1)
            {
                _listGSMBoards.RemoveAt(IndexFound);
            }

            // Nenhum Item Selecionado, remove a referência.
            if (_m3cGSM.Index == num)
            {
                // This also covers a board that was pointed at channel num without the combo
                // showing it as selected.
                _m3cGSM.Index = 0;
            }            
        }

        /// <summary>
        /// The FXS version of RemoveItem: it works on cbFXSChannels, _listFXSBoards and
        /// _m5cFXS.Channel in the same order.
        /// </summary>
        private void RemoveFXSItem(int num)
        {
            this.cbFXSChannels.Invoke(new MethodInvoker(() =>
            {
                if (Convert.ToString(cbFXSChannels.SelectedItem) == num.ToString("0"))
                {
                    this.cbFXSChannels.SelectedIndex = -1;
                    this.cbFXSChannels.Items.Remove(num);
                    _m5cFXS.Channel = 0;
                }
                else
                {
                    this.cbFXSChannels.Items.Remove(num);
                }
            }));

            // Boards are matched by Channel, the same number AddFXSItem passed to the M5CFXS
            // constructor.
            var IndexFound = _listFXSBoards.FindIndex(t => t.Channel == num);
            if (IndexFound != -1) 
            {
                _listFXSBoards.RemoveAt(IndexFound);
            }

            // Nenhum Item Selecionado, remove a referência.
            if (_m5cFXS.Channel == num)
            {
                _m5cFXS.Channel = 0;
            }            
        }

        /// <summary>
        /// Rebuilds cbSlotsFXS with one label per slave address, listing the channels found on it.
        /// If the slot that was selected no longer exists, it resets the FXS firmware target and
        /// disables both firmware buttons.
        /// </summary>
        public void SetChannelsFXSFirmware()
        {

            try
            {
                // The current selection is read before the combo is changed, so the check below
                // compares against the slot the user had chosen.
                var selectedType = Convert.ToString(cbSlotsFXS.SelectedItem);

                bool sameType = false;
                List<string> listBoards = new List<string>();

                // GroupBy keeps the order in which each address first appears and the order of the
                // boards within a group, so labels follow the order of _listFXSBoards.
                var result = _listFXSBoards.GroupBy(t => t.UnsignedSlaveAddress);

                foreach (var item in result)
                {
                    string ch = "";

                    var ListChannel = item.ToList();

                    for (int i = 0; i < ListChannel.Count; i++)
                    {
                        // Channels are written with two digits and joined by "/". For example,
                        // channels 3 and 4 on the same address give "03/04".
                        ch += ListChannel[i].Channel.ToString("00");
                        if (i + 1 < ListChannel.Count) ch += "/";
                    }

                    // sameType is true only if one of the new labels is exactly the selected one,
                    // so adding or losing a channel on that address counts as a different slot.
                    if (ch == selectedType) sameType = true;

                    listBoards.Add(ch);

                }

                cbSlotsFXS.BeginUpdate();

                // Remove Itens repetidos
                List<string> toRemoveItems = new List<string>();
                // Stale labels are collected first and removed in a second pass, because removing
                // from Items while enumerating it would throw.
                foreach (var item in cbSlotsFXS.Items)
                {
                    if (!listBoards.Contains(item as string))
                    {
                        toRemoveItems.Add((string)item);
                    }

                }

                // After this pass only labels that still exist remain, so an unchanged selection
                // keeps its entry and is not cleared.
                foreach (var it in toRemoveItems)
                {
                    cbSlotsFXS.Items.Remove(it);
                }

                // Adiciona os reconhecidos
                foreach (string ch in listBoards)
                {
                    if (!cbSlotsFXS.Items.Contains(ch))
                    {
                        cbSlotsFXS.Items.Add(ch);
                    }
                }

                cbSlotsFXS.EndUpdate();

                // 255 is used as the channel number of the placeholder firmware target once the
                // chosen slot is gone. Both buttons stay disabled until they are enabled again
                // elsewhere.
                if (!sameType)
                {
                    _firmwareFXS = new M5CFXS(255);
                    SetControlEnabled(btBootLoaderFXS, false);
                    SetControlEnabled(btEnviarFirmwareFXS, false);
                }
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Packs the eight option check boxes into one flag byte, one bit each from chCallBack (bit
        /// 0) to chenableMinuteCtrl (bit 7). For example, callback plus whitelist gives 1 + 8 = 9.
        /// </summary>
        private byte readDataFromFormCheckBox()
        {
            int data = 0;
            data += this.chCallBack.Checked ? 1 : 0;
            data += this.chFidelizador.Checked ? 2 : 0;
            data += this.chBloqueioID.Checked ? 4 : 0;
            data += this.chWhitelist.Checked ? 8 : 0;
            data += this.chBloqueioEntrante.Checked ? 16 : 0;
            data += this.chUnableChannel.Checked ? 32 : 0;
            data += this.chEnablePrior.Checked ? 64 : 0;
            data += this.chenableMinuteCtrl.Checked ? 128 : 0;

            // The sum is at most 255, so the cast never loses bits.
            return ((byte)data);
        }

        /// <summary>
        /// Collects the form's settings into a list that is read by position, not by name: index 0
        /// is the flag byte, 1 to 4 are SIM1, 5 to 8 are SIM2, and the last three are the text
        /// fields. Adding or reordering entries shifts every index after the change.
        /// </summary>
        private List<object> getInfo()
        {
            return new List<object>
            {
                readDataFromFormCheckBox(),
                rdOPSim1.Checked,
                mskSIM1.Text,
                cbSim1.SelectedIndex,
                txtPIN1.Text,
                rdOPSim2.Checked,
                mskSIM2.Text,
                cbSim2.SelectedIndex,
                txtPIN2.Text,
                cbBanda1.SelectedIndex, cbBanda2.SelectedIndex,
                trackTx.Value, trackRx.Value,
                chDigitos.Checked,
                chCallBackAll.Checked,
                cbPermissao.SelectedIndex,
                cbIni1.SelectedIndex,
                cbIni2.SelectedIndex,
                cbIni3.SelectedIndex,
                cbIni4.SelectedIndex,
                cbIni5.SelectedIndex,
                cbIni6.SelectedIndex,
                cbIni7.SelectedIndex,
                cbIni8.SelectedIndex,
                cbIni9.SelectedIndex,
                CodigoLocal.Text, tempoMaxEntrante.Text, tempoMaxSainte.Text
            };
        }

        /// <summary>
        /// Builds the 64-byte configuration block from the form. Every position has a fixed
        /// meaning, and bytes 26, 27 and 32 to 63 stay zero.
        /// </summary>
        private byte[] readConfigFromForm()
        {
            try
            {
                // A new array starts as all zero, so any byte not assigned below is sent as zero.
                var byteConfig = new byte[64];

                byteConfig[0] = 0;           

                byteConfig[1] = readDataFromFormCheckBox();         // B[1]

                // The digit fields are parsed as decimal. Empty text, text that is not a number,
                // or a value above 255 throws, and the exception reaches the caller.
                byteConfig[2] = Convert.ToByte(this.txtDigiLocal.Text);    // B[2]

                byteConfig[3] = Convert.ToByte(this.DigitosDDD.Text);      // B[3]

                // Byte 4 is 0 when SIM1 is the chosen operator SIM and 1 otherwise.
                byteConfig[4] = (rdOPSim1.Checked) ? (byte)0 : (byte)1;              // B[4]

                // Bytes 5 to 13 always carry the fixed values 1 to 9, whatever the form shows.
                var temp = new byte[9];
                temp[0] = 1;        // B[5]
                temp[1] = 2;
                temp[2] = 3;
                temp[3] = 4;
                temp[4] = 5;        // B[9]
                temp[5] = 6;        // B[10]
                temp[6] = 7;        // B[11]
                temp[7] = 8;
                temp[8] = 9;
                // ConstrainedCopy copies all nine bytes or none, so it fills positions 5 to 13.
                Array.ConstrainedCopy(temp, 0, byteConfig, 5, temp.Length);

                // B[14]
                byteConfig[14] = Convert.ToByte(this.CodigoLocal.Text,16);
                // CodigoLocal is parsed as hex, and a zero result is sent as 0xFF. For example,
                // "1A" gives 0x1A, while "0" or "00" gives 0xFF.
                if (byteConfig[14] == 0) byteConfig[14] = 0xFF;

                // Convert.ToByte throws if a track bar value is above 255 or below zero.
                byteConfig[15] = Convert.ToByte(this.trackTx.Value);   // B[15]

                byteConfig[16] = Convert.ToByte(this.trackRx.Value);   // B[16]

                // Operator codes are looked up in operadora by combo index. Index 0 and no
                // selection (-1) both give 0xFF.
                byteConfig[17] = cbSim1.SelectedIndex > 0? Convert.ToByte(this.operadora[cbSim1.SelectedIndex]) : (byte)0xff;    // B[17]

                byteConfig[18] = cbSim2.SelectedIndex > 0 ? Convert.ToByte(this.operadora[cbSim2.SelectedIndex]) : (byte)0xff;    // B[18]

                // The masked SIM fields are parsed as hex when not empty; empty gives 0xFF.
                byteConfig[19] = !String.IsNullOrEmpty(this.mskSIM1.Text) ? Convert.ToByte(mskSIM1.Text, 16) : (byte)0xff;

                byteConfig[20] = !String.IsNullOrEmpty(this.mskSIM2.Text) ? Convert.ToByte(mskSIM2.Text, 16) : (byte)0xff;

                byteConfig[21] = Convert.ToByte(this.tempoMaxEntrante.Text);

                byteConfig[22] = Convert.ToByte(this.tempoMaxSainte.Text);

                // Band index 6 is sent as 0xFF; every other index is sent as is, so no selection
                // (-1) becomes 0xFF through the byte cast.
                byteConfig[23] = (this.cbBanda1.SelectedIndex != 6) ? (byte)cbBanda1.SelectedIndex : (byte)0xff;

                byteConfig[24] = (this.cbBanda2.SelectedIndex != 6) ? (byte)cbBanda2.SelectedIndex : (byte)0xff;

                byteConfig[25] = this.chCallBackAll.Checked? (byte) 1 : (byte) 0;

                // Each PIN is padded with 'f' to four hex digits and split into two bytes. For
                // example, "12" becomes "12ff", written as 0x12 then 0xFF.
                string strPin = this.txtPIN1.Text.PadRight(4, 'f');
                byte high = Convert.ToByte(strPin.Substring(0, 2), 0x10);
                byte low = Convert.ToByte(strPin.Substring(2, 2), 0x10);

                // PIN1 goes to bytes 28 and 29 and PIN2 to bytes 30 and 31.
                byteConfig[0x1c] = high;
                byteConfig[0x1d] = low;

                strPin = this.txtPIN2.Text.PadRight(4, 'f');
                high = Convert.ToByte(strPin.Substring(0, 2), 0x10);
                low = Convert.ToByte(strPin.Substring(2, 2), 0x10);
                byteConfig[30] = high;
                byteConfig[0x1f] = low;

                return byteConfig;
            }
            catch (Exception)
            {
                // Parsing errors are rethrown unchanged, so the caller gets the original
                // FormatException or OverflowException.
                throw;
            }
        }

        /// <summary>
        /// Builds the 12-byte minute-control block: SIM1 expiry, SIM2 expiry, SIM1 limit (4 bytes)
        /// and tolerance, then SIM2 limit (4 bytes) and tolerance. An empty field counts as 0.
        /// </summary>
        private byte[] readFormDataMinCtrl()
        {
            try
            {
                var byteConfig = new byte[12];               

                int index = 0;
                string strTemp = "";
                int t = 0;
                strTemp = String.IsNullOrEmpty(txtExpireSIM1.Text) ? "0" : txtExpireSIM1.Text;
                // The expiry byte is the typed number, plus 0xE0 when the value radio button is
                // not checked. For example, "5" with the button unchecked gives 0xE5.
                byteConfig[index++] = (byte)(Convert.ToByte(strTemp) + (rbExpireValSIM1.Checked ? 0 : 0xE0));

                strTemp = String.IsNullOrEmpty(txtExpireSIM2.Text) ? "0" : txtExpireSIM2.Text;
                byteConfig[index++] = (byte) (Convert.ToByte(strTemp) + (rbExpireValSIM2.Checked ? 0 : 0xE0));

                strTemp = String.IsNullOrEmpty(txtLimitMinSIM1.Text) ? "0" : txtLimitMinSIM1.Text;
                // The limit is entered in minutes and sent in seconds. For example, 100 minutes
                // gives 6000, which is 0x00001770.
                t = Convert.ToInt32(strTemp)*60;
                var bTemp = BitConverter.GetBytes(t);
                // Reversing the BitConverter output puts the most significant byte first on a
                // little-endian machine, so 6000 is written as 00 00 17 70.
                Array.Reverse(bTemp);
                Array.ConstrainedCopy(bTemp,0,byteConfig, index, 4);
                index += 4;

                strTemp = String.IsNullOrEmpty(txtToleranceMinSIM1.Text) ? "0" : txtToleranceMinSIM1.Text;
                // The tolerance is a single decimal byte, so a value above 255 throws.
                byteConfig[index++] = Convert.ToByte(strTemp);

                strTemp = String.IsNullOrEmpty(txtLimitMinSIM2.Text) ? "0" : txtLimitMinSIM2.Text;
                t = Convert.ToInt32(strTemp) * 60;
                bTemp = BitConverter.GetBytes(t);
                Array.Reverse(bTemp);
                Array.ConstrainedCopy(bTemp, 0, byteConfig, index, 4);
                index += 4;

                strTemp = String.IsNullOrEmpty(txtToleranceMinSIM2.Text) ? "0" : txtToleranceMinSIM2.Text;
                byteConfig[index++] = Convert.ToByte(strTemp);

                return byteConfig;
            }
            catch (Exception)
            {
                // As in readConfigFromForm, any conversion error is passed on to the caller
                // unchanged.
                throw;
            }
        }

    }
}
