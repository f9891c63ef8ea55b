/*
 * Holds the settings of one GSM channel and converts them to and from a 64-byte configuration
 * block. GetConfigArray packs flags, digit counts, operadora and band codes, levels and two PINs
 * at fixed offsets, and SetConfigArray reads the same offsets back. The callback list and black
 * list are kept apart by the append methods but are not part of the block. GetConfigValue and
 * SetConfigValue reach the public fields by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrorel.ProtocolControl.M3C
{
    public class ConfigurationM3C : ConfigurationStruct
    {
        #region Enable CheckBox
        /// <summary>
        /// Seven of these flags map to one bit each of the flags byte at offset 1;
        /// EnableCallBackOutList has its own byte at offset 25.
        /// </summary>
        public bool EnableCallback = false;
        public bool EnableFidelizador = false;
        public bool EnableBlockID = false;
        public bool EnableWhiteList = false;
        public bool EnableInCallBlocking = false;
        public bool EnableCorpPlan = false;
        public bool DisableChannel = false;
        public bool EnableCallBackOutList = false;
        #endregion

        #region Canais Union

        public int DigitosLocais = 8;
        public int DigitosDDD = 14;
        public int MaxInCall;
        public int MaxOutCall;
        public int SelectedSimCard;
        public int LocalDDD = 51;
        public int OperadoraSimCard1;
        public int OperadoraSimCard2;
        public int FidelizadorOperadora1;
        public int FidelizadorOperadora2;
        /// <summary>
        /// GetConfigArray writes the value 6 as 0xFF, but SetConfigArray stores whatever byte it
        /// reads, so a block holding 0xFF yields 255 here.
        /// </summary>
        public int Operadora1BandIndex = 6;
        public int Operadora2BandIndex = 6;
        public int TxLevel = 4;
        public int RxLevel = 4;
        /// <summary>
        /// The block methods read and write exactly nine entries; zero is written as 0xFF, and 0xFF
        /// read back becomes the entry's position plus one.
        /// </summary>
        public int[] InitialDigits = new int[9] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        /// <summary>
        /// Neither list is written into the configuration block.
        /// </summary>
        public List<string> CallBackList = new List<string>();
        public List<string> BlackList = new List<string>();
        #endregion
        #region Pins
        public string PinOP1 = "";
        public string PinOP2 = "";
        #endregion
        #region Métodos

        /// <summary>
        /// Adiciona o número na lista de disparo de 
        /// callback
        /// </summary>
        /// <param name="number">Número a ser adicionado</param>
        public void AppendNumberCallBack(string number)
        {
            // A number is added only when it is in neither list, so the two lists never share a
            // number when filled through these methods; nothing happens if either list is null.
            if (CallBackList != null && BlackList != null)
            {
                if (!CallBackList.Contains(number) && !BlackList.Contains(number))
                {
                    CallBackList.Add(number);
                }
            }
        }

        /// <summary>
        /// Remove o número da lista de disparo
        /// de callback
        /// </summary>
        /// <param name="number">Número a ser removido</param>
        public void RemoveNumberCallBack(string number)
        {
            if (CallBackList != null)
            {
                if (CallBackList.Contains(number))
                {
                    CallBackList.Remove(number);
                }
            }
        }

        /// <summary>
        /// Limpa toda a lista de números
        /// </summary>
        public void RemoveAllNumberCallBack()
        {
            if (CallBackList != null)
            {
                CallBackList.Clear();
            }
        }

        /// <summary>
        /// Adiciona o número na lista de números
        /// Black List
        /// </summary>
        /// <param name="number">Número a ser adicionado</param>
        public void AppendNumberBlackList(string number)
        {
            // Same rule as AppendNumberCallBack: a number already in either list is not added.
            if (CallBackList != null && BlackList != null)
            {
                if (!CallBackList.Contains(number) && !BlackList.Contains(number))
                {
                    BlackList.Add(number);
                }
            }
        }

        /// <summary>
        /// Remove o número da lista de números
        /// Black List
        /// </summary>
        /// <param name="number">Número a ser removido</param>
        public void RemoveNumberBlackList(string number)
        {
            if (BlackList != null)
            {
                if (BlackList.Contains(number))
                {
                    BlackList.Remove(number);
                }
            }
        }

        /// <summary>
        /// Limpa toda a lista de números
        /// </summary>
        public void RemoveAllNumberBlackList()
        {
            if (BlackList != null)
            {
                BlackList.Clear();
            }
        }
        #endregion

        #region Estrutura de Configuração

        /// <summary>
        /// Layout by offset: 0 is zero, 1 flags, 2 DigitosLocais, 3 DigitosDDD, 4 the Fidelizador
        /// code of the selected SIM, 5 to 13 InitialDigits, 14 LocalDDD, 15 TxLevel, 16 RxLevel, 17
        /// and 18 OperadoraSimCard1 and 2, 19 and 20 FidelizadorOperadora1 and 2, 21 MaxInCall, 22
        /// MaxOutCall, 23 and 24 band indexes, 25 EnableCallBackOutList, and 0x1C to 0x1F the PINs.
        /// </summary>
        public byte[] GetConfigArray()
        {
            try
            {
                int pos = 0;
                // Offsets 26, 27 and 32 to 63 are never written and stay zero.
                byte[] buffer = new byte[64];
                buffer[pos++] = 0;
                buffer[pos++] = this.fromCheckBox();
                // Int fields are cast to byte with no range check, so 300 would be stored as 44.
                buffer[pos++] = (byte)(this.DigitosLocais);
                buffer[pos++] = (byte)(this.DigitosDDD);
                // SelectedSimCard 0 picks FidelizadorOperadora1 and any other value picks
                // FidelizadorOperadora2; a zero code is written as 0xFF.
                buffer[pos++] = (byte)(this.SelectedSimCard == 0 ? (this.FidelizadorOperadora1 != 0 ? this.FidelizadorOperadora1 : 0xFF) : (this.FidelizadorOperadora2 != 0 ? this.FidelizadorOperadora2 : 0xFF));
                for (int i = 0; i < 9; i++)
                {
                    buffer[pos++] = (byte)(this.InitialDigits[i] != 0 ? this.InitialDigits[i] : 0xFF);
                }
                buffer[pos++] = (byte)(this.LocalDDD != 0 ? this.LocalDDD : 0xFF);
                buffer[pos++] = (byte)(TxLevel);
                buffer[pos++] = (byte)(RxLevel);
                buffer[pos++] = (byte)(this.OperadoraSimCard1 != 0 ? this.OperadoraSimCard1 : 0xFF);
                buffer[pos++] = (byte)(this.OperadoraSimCard2 != 0 ? this.OperadoraSimCard2 : 0xFF);
                buffer[pos++] = (byte)(this.FidelizadorOperadora1 != 0 ? this.FidelizadorOperadora1 : 0xFF);
                buffer[pos++] = (byte)(this.FidelizadorOperadora2 != 0 ? this.FidelizadorOperadora2 : 0xFF);
                buffer[pos++] = (byte)(this.MaxInCall);
                buffer[pos++] = (byte)(this.MaxOutCall);
                buffer[pos++] = (Operadora1BandIndex == 6 ? (byte)0xFF : (byte)Operadora1BandIndex);
                buffer[pos++] = (Operadora2BandIndex == 6 ? (byte)0xFF : (byte)Operadora2BandIndex);
                buffer[pos++] = (byte)(EnableCallBackOutList ? 1 : 0);

                // Codifica Pins de PABX

                string pin2pack = PinOP1.PadRight(4, 'f');
                // Each PIN is padded with 'f' to four hex digits and packed two digits per byte:
                // PinOP1 "12" becomes "12ff", giving 0x12 and 0xFF. Only the first four characters
                // are used, and a non-hex character throws.
                byte bt1, bt2;
                bt1 = Convert.ToByte(pin2pack.Substring(0, 2), 16);
                bt2 = Convert.ToByte(pin2pack.Substring(2, 2), 16);
                pos = 0x1C;

                buffer[pos++] = bt1;
                buffer[pos++] = bt2;
                pin2pack = PinOP2.PadRight(4, 'f');
                bt1 = Convert.ToByte(pin2pack.Substring(0, 2), 16);
                bt2 = Convert.ToByte(pin2pack.Substring(2, 2), 16);

                buffer[pos++] = bt1;
                buffer[pos++] = bt2;
                
                return buffer;
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-hex or null PIN, makes the whole method return null
                // instead of a partial block.
                return null;
            }

        }

        /// <summary>
        /// Bits: 0x01 EnableCallback, 0x02 EnableFidelizador, 0x04 EnableBlockID, 0x08
        /// EnableWhiteList, 0x10 EnableInCallBlocking, 0x20 DisableChannel, 0x40 EnableCorpPlan;
        /// 0x80 stays clear. Example: EnableCallback with EnableWhiteList gives 0x09.
        /// </summary>
        private byte fromCheckBox()
        {
            int buffer = 0;
            buffer += this.EnableCallback ? 0x01 : 0x00;
            buffer += this.EnableFidelizador ? 0x02 : 0x00;
            buffer += this.EnableBlockID ? 0x04 : 0x00;
            buffer += this.EnableWhiteList ? 0x08 : 0x00;
            buffer += this.EnableInCallBlocking ? 0x10 : 0x00;
            buffer += this.DisableChannel ? 0x20 : 0x00;
            buffer += this.EnableCorpPlan ? 0x40 : 0x00;
            return (byte)buffer;
        }

        /// <summary>
        /// Reads the offsets GetConfigArray writes, starting at offset 1. A null or short array
        /// throws inside the try, which swallows the exception, so fields read before the failure
        /// keep their new values and the rest keep their old ones.
        /// </summary>
        public void SetConfigArray(Byte[] dataConfig)
        {
            try
            {
                int pos = 1;


                toCheckBox(dataConfig[pos++]);
                DigitosLocais = dataConfig[pos++];
                DigitosDDD = dataConfig[pos++];

                // Offset 4 is skipped; its value comes from FidelizadorOperadora1 or 2, which are
                // read from offsets 19 and 20.
                pos++;
                for (int i = 0; i < 9; i++)
                {
                    // An 0xFF entry restores the default i + 1; for example 0xFF at offset 7 (i =
                    // 2) gives 3.
                    InitialDigits[i] = ((dataConfig[pos + i]) != 0xFF ? dataConfig[pos + i] : i + 1);
                }
                pos += 9;
                // Operadora and DDD bytes are stored as read, so a 0xFF that GetConfigArray wrote
                // for zero comes back as 255.
                LocalDDD = (dataConfig[pos++]);
                TxLevel = (dataConfig[pos++]);
                RxLevel = dataConfig[pos++];
                OperadoraSimCard1 = dataConfig[pos++];
                OperadoraSimCard2 = dataConfig[pos++];
                FidelizadorOperadora1 = dataConfig[pos++];
                FidelizadorOperadora2 = dataConfig[pos++];

                MaxInCall = dataConfig[pos++];
                MaxOutCall = dataConfig[pos++];
                Operadora1BandIndex = dataConfig[pos++];
                Operadora2BandIndex = dataConfig[pos++];
                // Only bit 0x01 of offset 25 is used.
                EnableCallBackOutList = ((dataConfig[pos++] & 0x01) == 0 ? false : true);

                // Decodifica Pins de PABX

                byte B1, B2;
                // Jumps to 0x1C as GetConfigArray does, skipping offsets 26 and 27.
                pos = 0x1C;
                B1 = dataConfig[pos++];
                B2 = dataConfig[pos++];
                // Rebuilds four upper-case hex digits and cuts at the first F: bytes 0x12 and 0xFF
                // give "12FF", then "12"; a pair with no F keeps all four digits.
                string pin2pack = Convert.ToString(B1, 16).PadLeft(2, '0') + Convert.ToString(B2, 16).PadLeft(2, '0');
                pin2pack = pin2pack.ToUpperInvariant();
                if (pin2pack.Contains("F"))
                {
                    pin2pack = pin2pack.Remove(pin2pack.IndexOf('F'));
                }
                PinOP1 = pin2pack;
                B1 = dataConfig[pos++];
                B2 = dataConfig[pos++];
                pin2pack = Convert.ToString(B1, 16).PadLeft(2, '0') + Convert.ToString(B2, 16).PadLeft(2, '0');
                pin2pack = pin2pack.ToUpperInvariant();
                if (pin2pack.Contains("F"))
                {
                    pin2pack = pin2pack.Remove(pin2pack.IndexOf('F'));
                }
                PinOP2 = pin2pack;

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Reverses fromCheckBox; bit 0x80 is ignored.
        /// </summary>
        private void toCheckBox(byte d)
        {
            this.EnableCallback = ((d & 0x01) == 0 ? false : true);
            this.EnableFidelizador = ((d & 0x02) == 0 ? false : true);
            this.EnableBlockID = ((d & 0x04) == 0 ? false : true);
            this.EnableWhiteList = ((d & 0x08) == 0 ? false : true);
            this.EnableInCallBlocking = ((d & 0x10) == 0 ? false : true);
            this.DisableChannel = ((d & 0x20) == 0 ? false : true);
            this.EnableCorpPlan = ((d & 0x40) == 0 ? false : true);
        }
        #endregion

        #region ConfigurationStruct

        /// <summary>
        /// Looks up a public field by exact name; an unknown name or any exception yields null.
        /// </summary>
        public override object GetConfigValue(string field)
        {
            try
            {
                System.Type thisType = typeof(ConfigurationM3C);
                System.Reflection.FieldInfo structField = thisType.GetField(field);

                if (structField != null)
                {
                    return structField.GetValue(this);
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Assigns only when the value's runtime type equals the field type exactly, so a long
        /// given for an int field is ignored; a null value throws inside the try and is ignored as
        /// well.
        /// </summary>
        public override void SetConfigValue(string field, object value)
        {
            try
            {
                System.Type thisType = typeof(ConfigurationM3C);
                System.Reflection.FieldInfo structField = thisType.GetField(field);

                if (structField != null)
                {
                    if (value.GetType() == structField.FieldType)
                    {
                        structField.SetValue(this, value);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        #endregion
    }
}
