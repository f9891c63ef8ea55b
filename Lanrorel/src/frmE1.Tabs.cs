/*
 * Moves settings between this form's controls and the byte blocks exchanged with a device, shows
 * live channel status, and saves or loads settings files. Each to* method unpacks a received block
 * into controls and its from* partner packs the controls back into bytes; phone-number fields pass
 * through Valida's transforms in one order going out and the reverse order coming back. A timer
 * asks the device for status while the status tab is open, and the exibe* methods turn each reply
 * byte into a label colour and a state string. Those strings are kept in the shared stateGSM,
 * stateE1 and stateFXS arrays, which initToolTip copies into tooltips. Most methods log failures
 * and ignore ObjectDisposedException, which can occur while the form is closing.
 */
using Lanrorel.ContractsWCF;
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.ExternalTools;
using Lanrorel.RecUtils;
using Lanrorel.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Lanrorel
{
    public partial class frmE1 : Form
    {
        #region Get and Set TXRX

        /// <summary>
        /// Packs the TX/RX tab into the five-byte block sent to the device: byte 0 holds RX gain in
        /// the high nibble and TX level in the low nibble, byte 1 the signature index, and the
        /// other three bytes are always zero.
        /// </summary>
        private List<byte> GetTXRXInfo()
        {
            // Any failure is logged and the method returns null, so callers must be ready for a
            // null block.
            try
            {
                // Convert.ToByte throws OverflowException for a value above 255, which lands in
                // the catch below.
                byte GainRX = Convert.ToByte(trLevelGainRX.Value);
                byte TXRaisedLevel = Convert.ToByte(trLevelTXE1.Value);
                // Shifting the gain left by four puts it in the high nibble. For example, gain 5
                // and TX 3 give 0x50 + 0x03 = 0x53.
                byte Save = (byte)((GainRX << 4) + TXRaisedLevel);
                // The 0x77 mask keeps bits 0-2 and 4-6, so each level is limited to 0..7. For
                // example, gain 9 gives 0x90 + 3 = 0x93, which the mask cuts to 0x13.
                Save &= 0x77;
                // The item is compared by its displayed text, so it has to match one of the
                // strings below exactly.
                string signature = cbSignatureType.GetItemText(cbSignatureType.SelectedItem);
                string[] signatures = { "B-1", "B-2", "B-3", "B-4", "B-5", "B-6", "B-7", "B-8" };

                // The loop finds the signature's position, sent as byte 1.
                byte x;
                // If nothing matches, the loop runs to the end and x is left at 8, which is one
                // past the last valid index.
                for (x = 0; x < signatures.Length; x++)
                {
                    if (signatures[x] == signature)
                    {
                        break;
                    }
                }
                // SetTXRXInfo reads byte 1 back as the signature index. Keep the two layouts in
                // step when changing either method.
                return new List<byte>() { Save, x, 0x00, 0x00, 0x00 };
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
            return null;
        }

        /// <summary>
        /// Unpacks byte 0 into the RX gain (high nibble) and the TX level (low nibble), and byte 1
        /// into the signature combo. This is the reverse of GetTXRXInfo.
        /// </summary>
        private void SetTXRXInfo(List<byte> list)
        {
            try
            {
                // For example, 0x53 gives gain 5 here and TX level 3 on the next assignment. A
                // value outside the trackbar's range throws, and the assignments after it are
                // skipped.
                trLevelGainRX.Value = (list[0] & 0xF0) >> 4;
                // Setting Value in code does not raise Scroll, so the handler is called directly
                // to run whatever it updates from the new value.
                trLevelGainRX_Scroll(new object(), new EventArgs());
                trLevelTXE1.Value = list[0] & 0x0F;
                trLevelTXE1_Scroll(new object(), new EventArgs());
                // Byte 1 is used as the list position, the same index GetTXRXInfo found by text.
                cbSignatureType.SelectedIndex = list[1];
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
        }
        #endregion
        /// <summary>
        /// Maps a signature index back to its label, so 0 gives "B-1". Any index outside 0..7
        /// throws IndexOutOfRangeException.
        /// </summary>
        public string GetTextFromIndex(int ind)
        {
            string[] signatures = { "B-1", "B-2", "B-3", "B-4", "B-5", "B-6", "B-7", "B-8" };
            return signatures[ind];
        }

        #region timerdisparaStatus
        /// <summary>
        /// Polls the device with status requests. The replies arrive separately and are then shown
        /// by the status display methods.
        /// </summary>
        private void timerStatusE1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Requests go out only while the service is connected, the device answers, and the
                // status tab is the one showing, so a hidden tab creates no traffic.
                if (this.ServiceConnected && this.DeviceActive(_ipToConnect) && tabControl.SelectedTab == tabStatusGSM)
                {
                    // The device is refreshed first so that the type check below uses current
                    // information.
                    RefreshDevice();
                    // E1 devices are asked for E1 status and cross status. FXS devices are asked
                    // for FXS status and E1 status.
                    if (dev.Info.TypeDevice == DeviceType.E1)
                    {
                        SendDataProtected(_ipToConnect, MCRequestCommands.StatusE1, null);
                        SendDataProtected(_ipToConnect, MCRequestCommands.StatusCross, null);
                    }
                    else if (dev.Info.TypeDevice == DeviceType.FXS)
                    {
                        SendDataProtected(_ipToConnect, MCRequestCommands.FXSStatus, null);
                        SendDataProtected(_ipToConnect, MCRequestCommands.StatusE1, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Preenchimento abas

        #region Labels
        /// <summary>
        /// Reads the configuration block. It needs at least 22 bytes: flag bytes 0, 2 and 3, then
        /// 18 area-code bytes starting at offset 4. Byte 1 is not read here.
        /// </summary>
        public void toConfig(byte[] dados)
        {
            try
            {
                // Invoke runs the updates on the UI thread, because this can be called from
                // another thread.
                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    // Byte 0 uses bit 0 for CRC and bit 3 for the clock reference, the same bits
                    // that fromConfig sets.
                    chHabilitaCRC.Checked = GetBit(dados[0], 0);
                    chEnableClockReference.Checked = GetBit(dados[0], 3);

                    // Bit 0 of byte 2 selects between the two local digit counts, 9 and 8.
                    txtNumLocais.Text = GetBit(dados[2], 0) ? "9" : "8";
                    // Bit 1 of byte 2 picks one radio button of the pair, and the code sets both
                    // so that exactly one stays checked.
                    if (GetBit(dados[2], 1))
                    {
                        radioCentral.Checked = false;
                        radioPABX.Checked = true;
                    }
                    else
                    {
                        radioCentral.Checked = true;
                        radioPABX.Checked = false;
                    }
                    chVarRamal.Checked = GetBit(dados[2], 2);
                    chID.Checked = GetBit(dados[2], 3);

                    chDisableDDR.Checked = GetBit(dados[3], 0);
                    chDiag.Checked = GetBit(dados[3], 1);

                    // ConstrainedCopy throws if dados is shorter than 22 bytes. The exception is
                    // caught and logged below.
                    var AreaCode = new byte[18];
                    Array.ConstrainedCopy(dados, 4, AreaCode, 0, AreaCode.Length);
                    SetRegisteredAreaCode(AreaCode);

                }));
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
        }

        /// <summary>
        /// Reads the PABX number block: bytes 0..3 hold the external number and byte 4 holds the
        /// DDD. Fewer than five bytes throws an exception, which is logged.
        /// </summary>
        public void toNrPABX(byte[] dados)
        {
            try
            {
                var val = new Valida();

                byte[] aux = { dados[0], dados[1], dados[2], dados[3] };

                // The DDD is decoded from its single byte by decrypting first and then
                // un-reversing.
                SetControlText(txtDDD, val.UnReverse(val.Decript(dados[4])));

                // BitConverter gives upper-case hex, so only "F" needs removing. For example,
                // {0x12,0x34,0x5F,0xFF} becomes "12345FFF" and then "12345".
                string Acum = BitConverter.ToString(aux).Replace("-", "");
                Acum = Acum.Replace("F", "");

                // The remaining digits are decrypted and then un-reversed, the reverse of the
                // Reverse-then-Encript order used in fromPABX.
                SetControlText(txtExterno, val.UnReverse(val.Decript(Acum)));
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
        }

        /// <summary>
        /// Decodes the default extension. Bytes are read until the first 0xFF. An empty array
        /// leaves the text box unchanged.
        /// </summary>
        private void toRamalPadrao(byte[] dados)
        {
            try
            {
                if (dados.Length < 1) { return; }

                var val = new Valida();
                var retorno = "";
                for (int x = 0; x < dados.Length; x++)
                {
                    if (dados[x] == 0xFF) { break; }
                    // Each byte becomes two lower-case hex digits, so {0x12,0x3F,0xFF} gives
                    // "123f". The 0xFF byte ends the data and is not added.
                    retorno += Convert.ToString(dados[x], 16).PadLeft(2, '0');
                }
                // In this method the string is un-reversed before the F digits are stripped and
                // before decryption, an order that differs from toNrPABX.
                retorno = val.UnReverse(retorno);
                // Both cases are stripped because Convert.ToString with base 16 produces
                // lower-case letters.
                retorno = retorno.Replace("F", "").Replace("f", "");
                SetControlText(txtRamalPadrao, val.Decript(retorno));
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
        }

        /// <summary>
        /// Decodes the extension base the same way toRamalPadrao does. An empty array just produces
        /// an empty string before decoding.
        /// </summary>
        private void toRamalBase(byte[] dados)
        {
            try
            {
                var val = new Valida();
                var retorno = "";

                for (int x = 0; x < dados.Length; x++)
                {
                    if (dados[x] == 0xFF) { break; }
                    retorno += Convert.ToString(dados[x], 16).PadLeft(2, '0');
                }
                retorno = val.UnReverse(retorno);
                retorno = retorno.Replace("F", "").Replace("f", "");
                SetControlText(txtBaseRamal, val.Decript(retorno));

            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
        }

        /// <summary>
        /// Shows byte 0 as the local digit count and byte 1 as the DDD digit count, both in
        /// decimal. This is the reverse of fromDigitosLocais.
        /// </summary>
        private void toLocais(byte[] dados)
        {
            try
            {
                string aux = Convert.ToString(dados[0]);
                SetControlText(txtNumLocais, aux);

                aux = Convert.ToString(dados[1]);
                SetControlText(txtNumDDD, aux);
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
        }
        #endregion
        #region campos
        /// <summary>
        /// Builds the PABX number block. The number's bytes come first and the DDD byte last,
        /// matching toNrPABX, which reads bytes 0..3 as the number and byte 4 as the DDD.
        /// </summary>
        private List<byte> fromPABX()
        {
            var val = new Valida();
            var retorno = new List<byte>();

            retorno.AddRange(val.Split(val.Encript(val.Reverse(txtExterno.Text))));

            // The encrypted DDD string is parsed as hex, so "11" becomes 0x11. Text that does not
            // parse as hex throws FormatException to the caller.
            retorno.Add(Convert.ToByte(val.Encript(val.Reverse(txtDDD.Text)), 16));

            return retorno;
        }

        /// <summary>
        /// Builds the configuration block that toConfig reads back: four flag bytes followed by the
        /// registered area codes.
        /// </summary>
        private List<byte> fromConfig()
        {
            var retorno = new List<byte>();

            byte aux = (chHabilitaCRC.Checked ? (byte)0x01 : (byte)0x00);
            // Bit 3 of byte 0 is the clock-reference flag, which matches GetBit(dados[0], 3) in
            // toConfig.
            aux += (byte)(chEnableClockReference.Checked ? 0x08 : 0x00);

            retorno.Add(aux);

            // Byte 1 holds the default extension's length minus one, so "1234" is sent as 3. An
            // empty field makes Convert.ToByte throw OverflowException, and ValidaForm keeps Send
            // disabled while that field is empty.
            aux = Convert.ToByte(txtRamalPadrao.Text.Length - 1);
            retorno.Add(aux);

            aux = 0;

            // Bit 0 of byte 2 is set from whether the current DDD appears in the nine-digit area
            // list. toConfig reads this same bit into the local digit count.
            if (lstArea9Dig.Items.Contains(txtDDD.Text))
            {
                aux |= 0x01;
            }
            if (radioPABX.Checked)
            {
                aux |= 0x02;
            }
            if (chVarRamal.Checked)
            {
                aux |= 0x04;
            }
            if (chID.Checked)
            {
                aux |= 0x08;
            }

            retorno.Add(aux);
            // Byte 3 carries the DDR-disable flag in bit 0 and the diagnostic flag in bit 1, the
            // bits toConfig reads.
            aux = (chDisableDDR.Checked ? (byte)0x01 : (byte)0x00);
            aux |= (chDiag.Checked ? (byte)0x02 : (byte)0x00);


            retorno.Add(aux);

            // toConfig copies 18 bytes from offset 4, so this list needs to supply at least that
            // many bytes for a round trip.
            retorno.AddRange(GetRegisteredAreaCode());
            return retorno;
        }

        /// <summary>
        /// Builds the extension base bytes by reversing, encrypting with 8 as the second argument,
        /// and splitting. toRamalBase undoes these steps.
        /// </summary>
        private List<byte> fromBRamais()
        {
            var val = new Valida();
            var retorno = new List<byte>();

            retorno.AddRange(val.Split(val.Encript(val.Reverse(txtBaseRamal.Text), 8)));

            return retorno;
        }

        /// <summary>
        /// Builds the default extension bytes the same way as fromBRamais. toRamalPadrao undoes
        /// these steps.
        /// </summary>
        private List<byte> fromRamalPadrao()
        {
            var val = new Valida();
            var retorno = new List<byte>();
            retorno.AddRange(val.Split(val.Encript(val.Reverse(txtRamalPadrao.Text), 8)));

            return retorno;
        }

        private List<byte> fromDigitosLocais()
        {
            // Both fields must hold whole numbers from 0 to 255. Empty or larger text makes
            // Convert.ToByte throw to the caller.
            return new List<byte>() { Convert.ToByte(txtNumLocais.Text), Convert.ToByte(txtNumDDD.Text) };
        }

        #endregion

        #endregion
        /// <summary>
        /// Verifica se a Firmware E1 está neste arquivo
        /// </summary>
        public bool VerificaFirmware()
        {
            // With no firmware data loaded the answer is false.
            if (dataFirmware != null)
            {
                var x = 0;
                var index = 0;
                // The index table is scanned until a row whose second column is 0. The first row
                // whose first column is 0x81FC gives the data block to check.
                for (x = 0; indexerFirmware[x, 1] != 0; x++)
                {
                    if (indexerFirmware[x, 0] == 0x81FC)
                    {
                        index = x;
                        break;
                    }
                }
                // index stays 0 when nothing matches, and 0 is treated as not found here, so this
                // returns false.
                if (index == 0)
                {
                    return false;
                }
                // The block counts as E1 firmware only if its first two bytes are 0x7E followed by
                // 0x5F.
                var firm = new byte[] { 0x7E, 0x5F };
                for (int i = 0; i < firm.Length; i++)
                {
                    if (dataFirmware[index][i] != firm[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        #region Liberação do form
        /// <summary>
        /// The parameter enables the controls when true and disables them when
        /// false. The connection timer is switched together with them.
        /// </summary>
        public void LiberaForm(bool libera)
        {
            try
            {
                // Invoke moves the changes onto the UI thread so that worker threads can lock or
                // unlock the form.
                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    tabConfig.Enabled = libera;
                    tabDignostico.Enabled = libera;
                    tabFirmware.Enabled = libera;
                    tabControl.Enabled = libera;
                    btCarregar.Enabled = libera;
                    btEnviar.Enabled = libera;
                    // The connection timer stops while the form is locked and starts again when it
                    // is unlocked.
                    timerConnection.Enabled = libera;
                    arquivoToolStripMenuItem.Enabled = libera;
                    dadosToolStripMenuItem.Enabled = libera;
                }));
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }
        }
        #endregion
        #region funcões
        /// <summary>
        /// Blocks the calling thread until the shared libera flag becomes true, which another
        /// thread must set. wait is a timeout in seconds, and 0 means wait with no limit.
        /// </summary>
        private bool Wait(int wait = 0)
        {
            // The flag is cleared first, so only a signal that arrives after this call ends the
            // wait.
            libera = false;
            if (wait != 0)
            {
                // With a timeout, the method returns false once the deadline passes without a
                // signal. For example, a wait of 3 gives up after about 3 seconds of 25 ms polls.
                DateTime espera = DateTime.Now.AddSeconds(wait);

                while (!libera)
                {
                    Thread.Sleep(25);
                    if (DateTime.Now > espera)
                    {
                        return false;
                    }
                }
                return true;
            }
            // With no timeout, the loop polls every 25 ms until the flag is set. Called on the UI
            // thread, this freezes the form for the whole wait.
            while (!libera)
            {
                Thread.Sleep(25);
            }
            return true;
        }

        /// <summary>
        /// Turns a device byte buffer into text. A null array or any failure gives an empty string.
        /// </summary>
        private string getString(byte[] array)
        {
            try
            {
                if (array != null)
                {
                    List<byte> lstBytesRemovedZero = new List<byte>();
                    var x = 0;
                    // Reading stops at the first zero byte, which is treated as the end of the
                    // string.
                    for (x = 0; x < array.Length; x++)
                    {
                        if (array[x] == 0)
                            break;
                        lstBytesRemovedZero.Add(array[x]);
                    }

                    // Only printable ASCII (32..126), LF and CR are kept. For example,
                    // {0x41,0x07,0x42,0x00,0x43} gives "AB".
                    var query = from t in lstBytesRemovedZero
                                where t > 31 && t < 127 || t == 10 || t == 13
                                select t;
                    string resultado = Encoding.UTF8.GetString(query.ToList().ToArray());
                    // Trim also removes any CR or LF that was kept at either end.
                    resultado = resultado.Trim();
                    return resultado;
                }

                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        private string getTime()
        {
            // Produces a timestamp prefix such as "14:05:09 - ".
            return String.Format("{0:HH:mm:ss} - ", DateTime.Now);
        }

        private static bool GetBit(byte b, int bitNumber)
        {
            // Tests one bit, counting from 0 at the least significant end. For example,
            // GetBit(0x09, 3) is true and GetBit(0x09, 1) is false.
            return (b & (1 << bitNumber)) != 0;
        }

        /// <summary>
        /// Shows the cross status on the 30 GSM labels. Byte i holds the TDM channel linked to GSM
        /// i+1, and 0 means no link.
        /// </summary>
        private void SetStatusCross(byte[] array)
        {

            try
            {
                List<Label> listGSM = new List<Label>() { lblGSM01, lblGSM02, lblGSM03, lblGSM04, lblGSM05, lblGSM06,
            lblGSM07, lblGSM08, lblGSM09, lblGSM10, lblGSM11, lblGSM12, lblGSM13, lblGSM14, lblGSM15, lblGSM16,
            lblGSM17, lblGSM18, lblGSM19, lblGSM20, lblGSM21, lblGSM22, lblGSM23, lblGSM24, lblGSM25, lblGSM26,
            lblGSM27, lblGSM28, lblGSM29, lblGSM30 };
                List<String> textGSM = new List<string>() { "GSM01", "GSM02", "GSM03", "GSM04", "GSM05", "GSM06",
            "GSM07", "GSM08", "GSM09", "GSM10", "GSM11", "GSM12", "GSM13", "GSM14", "GSM15", "GSM16",
            "GSM17", "GSM18", "GSM19", "GSM20", "GSM21", "GSM22", "GSM23", "GSM24", "GSM25", "GSM26",
            "GSM27", "GSM28", "GSM29", "GSM30" };
                // Replies shorter than 30 bytes are ignored and the labels keep their text.
                if (array.Length < 30)
                {
                    return;
                }
                // Any device type other than E1 is labelled as FXS.
                string tipoTDM = dev.Info.TypeDevice == DeviceType.E1 ? "E1" : "FXS";

                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    for (int x = listGSM.Count, i = 0; i < x; i++)
                    {
                        if (!IsDisposed)
                        {
                            // For example, array[4] = 7 on an E1 device makes the fifth label read
                            // "GSM05 -->  E1 07". A zero byte puts back the plain name.
                            listGSM[i].Text = array[i] == 0x00 ? textGSM[i] : String.Format("{0} -->  {1} {2}", textGSM[i], tipoTDM, array[i].ToString("00"));
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    Logger.Error(ex, Logger.ErrorLevel.Error, "");
                }
            }

        }



        /// <summary>
        /// Maps the first 30 status bytes to GSM label colours and state strings, then refreshes
        /// the tooltips. It sets controls directly, so it must run on the UI thread, and dBytes
        /// needs at least 30 entries.
        /// </summary>
        private void exibeStatus(byte[] dBytes)
        {
            Label[] lblStatus = { lblGSM01, lblGSM02, lblGSM03, lblGSM04, lblGSM05, lblGSM06,
            lblGSM07, lblGSM08, lblGSM09, lblGSM10, lblGSM11, lblGSM12, lblGSM13, lblGSM14, lblGSM15, lblGSM16,
            lblGSM17, lblGSM18, lblGSM19, lblGSM20, lblGSM21, lblGSM22, lblGSM23, lblGSM24, lblGSM25, lblGSM26,
            lblGSM27, lblGSM28, lblGSM29, lblGSM30 };
            for (int i = 0; i < 30; ++i)
            {
                switch (dBytes[i])
                {
                    // Code 0 disables the label. All other codes leave it enabled and show the
                    // state through the colour.
                    case 0:
                        lblStatus[i].Enabled = false;
                        lblStatus[i].ForeColor = Color.White;
                        stateGSM[i] = "Ausente";
                        break;
                    case 1:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.DarkGreen;
                        stateGSM[i] = "Idle";
                        break;
                    case 2:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.DarkBlue;
                        stateGSM[i] = "Canal Ocupado";
                        break;
                    case 3:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Olive;
                        stateGSM[i] = "Chamada Entrante";
                        break;
                    case 4:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Red;
                        stateGSM[i] = "Chamada desligada";
                        break;
                    case 5:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.DarkSlateGray;
                        stateGSM[i] = "Executando CallBack";
                        break;
                    case 6:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.DarkOrange;
                        stateGSM[i] = "CallBack";
                        break;
                    case 8:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Crimson;
                        stateGSM[i] = "Esperando Atendimento";
                        break;
                    case 0x10:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.DimGray;
                        stateGSM[i] = "Canal Desabilitado";
                        break;
                    case 0x11:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Indigo;
                        stateGSM[i] = "Plano Corporativo Ativo";
                        break;
                    case 0xF0:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.IndianRed;
                        stateGSM[i] = "Bootloader";
                        break;
                    case 0xFF:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Red;
                        stateGSM[i] = "ERRO";
                        break;
                    case 18:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.DodgerBlue;
                        stateGSM[i] = "AutoTeste";
                        break;
                    case 21:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Gold;
                        stateGSM[i] = "AutoTeste Calling";
                        break;
                    case 20:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Green;
                        stateGSM[i] = "AutoTeste Receiving";
                        break;
                    case 19:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.GreenYellow;
                        stateGSM[i] = "AutoTeste Waiting";
                        break;
                    case 22:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Goldenrod;
                        stateGSM[i] = "AutoTeste Wait Hangup";
                        break;
                    case 254:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.CadetBlue;
                        stateGSM[i] = "Protocolo Incompativel";
                        break;
                    case 252:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Coral;
                        stateGSM[i] = "Faltando Data/Hora";
                        break;
                    case 253:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.OrangeRed;
                        stateGSM[i] = "Minutos esgotados";
                        break;
                    // Codes not listed here show as "Unknown" plus two lower-case hex digits, so
                    // 0x2A gives "Unknown2a".
                    default:
                        lblStatus[i].Enabled = true;
                        lblStatus[i].ForeColor = Color.Brown;
                        stateGSM[i] = "" + "Unknown" + Convert.ToString(dBytes[i], 16).PadLeft(2, '0');
                        break;
                }
            }
            initToolTip();
        }

        /// <summary>
        /// Maps 30 E1 channel status bytes to label colours and state strings. Unlike the GSM
        /// codes, 0 here means Idle, and no code disables a label.
        /// </summary>
        private void exibeE1Status(byte[] dBytes)
        {
            Label[] lblE1Status = { lblChannelE101, lblChannelE102, lblChannelE103, lblChannelE104, lblChannelE105, lblChannelE106,
            lblChannelE107, lblChannelE108, lblChannelE109, lblChannelE110, lblChannelE111, lblChannelE112, lblChannelE113, lblChannelE114, lblChannelE115, lblChannelE116,
            lblChannelE117, lblChannelE118, lblChannelE119, lblChannelE120, lblChannelE121, lblChannelE122, lblChannelE123, lblChannelE124, lblChannelE125, lblChannelE126,
            lblChannelE127, lblChannelE128, lblChannelE129, lblChannelE130 };
            for (int i = 0; i < 30; ++i)
            {
                switch (dBytes[i])
                {
                    case 0:
                        lblE1Status[i].Enabled = true;
                        lblE1Status[i].ForeColor = Color.Green;
                        stateE1[i] = "Idle";
                        break;
                    case 1:
                        lblE1Status[i].Enabled = true;
                        lblE1Status[i].ForeColor = Color.Goldenrod;
                        stateE1[i] = "Call In Progress";
                        break;
                    case 2:
                        lblE1Status[i].Enabled = true;
                        lblE1Status[i].ForeColor = Color.DarkBlue;
                        stateE1[i] = "Calling AB";
                        break;
                    case 3:
                        lblE1Status[i].Enabled = true;
                        lblE1Status[i].ForeColor = Color.Indigo;
                        stateE1[i] = "Calling BA";
                        break;
                    case 4:
                        lblE1Status[i].Enabled = true;
                        lblE1Status[i].ForeColor = Color.Red;
                        stateE1[i] = "Blocked";
                        break;
                    case 5:
                        lblE1Status[i].Enabled = true;
                        lblE1Status[i].ForeColor = Color.DarkSlateGray;
                        stateE1[i] = "Busy";
                        break;
                    default:
                        lblE1Status[i].Enabled = true;
                        lblE1Status[i].ForeColor = Color.White;
                        // The hex suffix here is not padded, so 0x07 gives "Unknown 7".
                        stateE1[i] = "Unknown " + Convert.ToString(dBytes[i], 16);
                        break;
                }
            }
            initToolTip();

        }

        /// <summary>
        /// Maps 50 FXS channel status bytes, so dBytes needs at least 50 entries.
        /// </summary>
        private void exibeFXSStatus(byte[] dBytes)
        {
            Label[] lblFXSStatus ={lblFXSChannel1 , lblFXSChannel2, lblFXSChannel3, lblFXSChannel4, lblFXSChannel5, lblFXSChannel6,
            lblFXSChannel7, lblFXSChannel8, lblFXSChannel9, lblFXSChannel10, lblFXSChannel11, lblFXSChannel12, lblFXSChannel13,lblFXSChannel14,
            lblFXSChannel15, lblFXSChannel16, lblFXSChannel17, lblFXSChannel18, lblFXSChannel19, lblFXSChannel20, lblFXSChannel21, lblFXSChannel22,
            lblFXSChannel23, lblFXSChannel24,lblFXSChannel25, lblFXSChannel26, lblFXSChannel27, lblFXSChannel28, lblFXSChannel29, lblFXSChannel30,
            lblFXSChannel31,lblFXSChannel32, lblFXSChannel33, lblFXSChannel34, lblFXSChannel35, lblFXSChannel36, lblFXSChannel37, lblFXSChannel38,
            lblFXSChannel39, lblFXSChannel40,lblFXSChannel41, lblFXSChannel42, lblFXSChannel43, lblFXSChannel44, lblFXSChannel45, lblFXSChannel46,
            lblFXSChannel47, lblFXSChannel48, lblFXSChannel49, lblFXSChannel50 };
            for (int i = 0; i < lblFXSStatus.Length; ++i)
            {
                switch (dBytes[i])
                {
                    case 1:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.Green;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "Idle";
                        break;
                    case 2:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.Goldenrod;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "Call In Progress";
                        break;
                    case 3:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.DarkBlue;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "Ringing";
                        break;
                    case 4:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.Indigo;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "Desligado";
                        break;
                    // Enabled is set twice, and only the last value counts, so code 0 leaves the
                    // label disabled while every other code leaves it enabled.
                    case 0:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.Gray;
                        lblFXSStatus[i].Enabled = false;
                        stateFXS[i] = "Ausente";
                        break;
                    case 8:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.Red;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "Busy";
                        break;
                    case 5:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.LightSkyBlue;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "Call Required";
                        break;
                    case 0x10:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.Gray;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "canal Desabilitado";
                        break;
                    case 0xFF:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.Red;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "ERRO";
                        break;
                    default:
                        lblFXSStatus[i].Enabled = true;
                        lblFXSStatus[i].ForeColor = Color.White;
                        lblFXSStatus[i].Enabled = true;
                        stateFXS[i] = "Unknown " + Convert.ToString(dBytes[i], 16);
                        break;
                }
            }
            initToolTip();
        }

        /// <summary>
        /// Copies each state string to the tooltip of the matching label. The loops follow the
        /// lengths of the state arrays, which must not be longer than the 30, 30 and 50 labels
        /// listed here.
        /// </summary>
        public void initToolTip()
        {
            Label[] lblStatusGSM = { lblGSM01, lblGSM02, lblGSM03, lblGSM04, lblGSM05, lblGSM06,
            lblGSM07, lblGSM08, lblGSM09, lblGSM10, lblGSM11, lblGSM12, lblGSM13, lblGSM14, lblGSM15, lblGSM16,
            lblGSM17, lblGSM18, lblGSM19, lblGSM20, lblGSM21, lblGSM22, lblGSM23, lblGSM24, lblGSM25, lblGSM26,
            lblGSM27, lblGSM28, lblGSM29, lblGSM30 };
            Label[] lbeE1Status = { lblChannelE101, lblChannelE102, lblChannelE103, lblChannelE104, lblChannelE105, lblChannelE106,
            lblChannelE107, lblChannelE108, lblChannelE109, lblChannelE110, lblChannelE111, lblChannelE112, lblChannelE113, lblChannelE114, lblChannelE115, lblChannelE116,
            lblChannelE117, lblChannelE118, lblChannelE119, lblChannelE120, lblChannelE121, lblChannelE122, lblChannelE123, lblChannelE124, lblChannelE125, lblChannelE126,
            lblChannelE127, lblChannelE128, lblChannelE129, lblChannelE130 };
            Label[] lblFxsStatus = {lblFXSChannel1 , lblFXSChannel2, lblFXSChannel3, lblFXSChannel4, lblFXSChannel5, lblFXSChannel6,
            lblFXSChannel7, lblFXSChannel8, lblFXSChannel9, lblFXSChannel10, lblFXSChannel11, lblFXSChannel12, lblFXSChannel13,lblFXSChannel14,
            lblFXSChannel15, lblFXSChannel16, lblFXSChannel17, lblFXSChannel18, lblFXSChannel19, lblFXSChannel20, lblFXSChannel21, lblFXSChannel22,
            lblFXSChannel23, lblFXSChannel24,lblFXSChannel25, lblFXSChannel26, lblFXSChannel27, lblFXSChannel28, lblFXSChannel29, lblFXSChannel30,
            lblFXSChannel31,lblFXSChannel32, lblFXSChannel33, lblFXSChannel34, lblFXSChannel35, lblFXSChannel36, lblFXSChannel37, lblFXSChannel38,
            lblFXSChannel39, lblFXSChannel40,lblFXSChannel41, lblFXSChannel42, lblFXSChannel43, lblFXSChannel44, lblFXSChannel45, lblFXSChannel46,
            lblFXSChannel47, lblFXSChannel48, lblFXSChannel49, lblFXSChannel50 };
            for (int i = 0; i < stateGSM.Length; i++)
            {
                toolTip1.SetToolTip(lblStatusGSM[i], stateGSM[i]);
            }
            for (int i = 0; i < stateE1.Length; i++)
            {
                toolTip1.SetToolTip(lbeE1Status[i], stateE1[i]);
            }
            for (int i = 0; i < stateFXS.Length; i++)
            {
                toolTip1.SetToolTip(lblFxsStatus[i], stateFXS[i]);
            }
        }

        /// <summary>
        /// Send stays disabled while any of DDD, external number or default extension is empty.
        /// Length rules are checked separately in ValidaTamanhos.
        /// </summary>
        private void ValidaForm()
        {
            // Checks stop at the first empty field, and Send is enabled only when all three fields
            // hold text.
            if (String.IsNullOrEmpty(txtDDD.Text))
            {
                btEnviar.Enabled = false;
                return;
            }
            if (String.IsNullOrEmpty(txtExterno.Text))
            {
                btEnviar.Enabled = false;
                return;
            }
            if (String.IsNullOrEmpty(txtRamalPadrao.Text))
            {
                btEnviar.Enabled = false;
                return;
            }
            btEnviar.Enabled = true;
        }

        /// <summary>
        /// Requires at least 7 digits in the external number and 2 in the DDD. Empty text fails
        /// both checks.
        /// </summary>
        private bool ValidaTamanhos()
        {
            if (txtExterno.Text.Length < 7 || txtDDD.Text.Length < 2)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Each field handler removes whatever the shared regex matches and then checks the form
        /// again. When the filter changes the text, setting Text raises TextChanged once more with
        /// the filtered value.
        /// </summary>
        private void txtNumLocais_TextChanged(object sender, EventArgs e)
        {
            txtNumLocais.Text = regex.Replace(txtNumLocais.Text, "");
            ValidaForm();
        }

        private void txtNumDDD_TextChanged(object sender, EventArgs e)
        {
            txtNumDDD.Text = regex.Replace(txtNumDDD.Text, "");
            ValidaForm();
        }

        private void txtDDD_TextChanged(object sender, EventArgs e)
        {
            txtDDD.Text = regex.Replace(txtDDD.Text, "");
            ValidaForm();
        }

        private void txtExterno_TextChanged(object sender, EventArgs e)
        {
            txtExterno.Text = regex.Replace(txtExterno.Text, "");
            ValidaForm();
        }

        private void txtRamalPadrao_TextChanged(object sender, EventArgs e)
        {
            txtRamalPadrao.Text = regex.Replace(txtRamalPadrao.Text, "");
            ValidaForm();
        }

        private void txtBaseRamal_TextChanged(object sender, EventArgs e)
        {
            txtBaseRamal.Text = regex.Replace(txtBaseRamal.Text, "");
            ValidaForm();
        }
        #endregion

        #region paginaconfig2
        /// <summary>
        /// Loads a .mce1 file through FileTools and passes the result to setData. Cancelling the
        /// dialog changes nothing, and opening a file leaves arquivoAtual unchanged.
        /// </summary>
        private void menuAbrir_Click(object sender, EventArgs e)
        {
            FileTools ferramenta = new FileTools();

            using (OpenFileDialog arquivo = new OpenFileDialog())
            {
                arquivo.Filter = "Configuração E1 (*.mce1)|*.mce1";
                arquivo.RestoreDirectory = true;

                if (arquivo.ShowDialog() == DialogResult.OK)
                {
                    setData(ferramenta.readConfig(arquivo.FileName));
                }
            }

        }

        /// <summary>
        /// Saves over the current file when one is known. Otherwise it asks for a path.
        /// </summary>
        private void menuSalvar_Click(object sender, EventArgs e)
        {
            if (arquivoAtual != null)
            {
                salvar();
                return;
            }
            SalvarComo();
        }

        private void salvar()
        {
            List<string> lstData = getData();

            FileTools fileTools = new FileTools();
            fileTools.SalvarConfig(lstData, arquivoAtual);
        }

        /// <summary>
        /// The data is gathered before the dialog opens. Cancelling writes nothing and keeps
        /// arquivoAtual as it was, while a successful save makes the chosen path the current file.
        /// </summary>
        private void SalvarComo()
        {
            List<string> lstData = getData();

            FileTools fileTools = new FileTools();
            string name = getPath();
            if (name != null)
            {
                fileTools.SalvarConfig(lstData, name);
                arquivoAtual = name;
            }
        }

        /// <summary>
        /// Returns the chosen path, or null if the dialog is cancelled. The name is read before the
        /// dialog is disposed.
        /// </summary>
        private string getPath()
        {
            string fileName;
            using (SaveFileDialog file = new SaveFileDialog())
            {
                file.Filter = "Configuração E1 (*.mce1)|*.mce1";
                file.RestoreDirectory = true;

                if (file.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                fileName = file.FileName;
            }

            return fileName;
        }
        #endregion
    }
}
