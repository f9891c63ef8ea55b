/*
 * Reads a GSM board's status, configuration, SIM-card settings, number lists and minute counters
 * through I2C requests sent to a remote service, and writes the configuration back in a fixed
 * order of steps. LoadConfigGSM and SendConfigGSM each drive a step loop with a per-step retry
 * count and call the read and write helpers in turn. Each read helper sets
 * _iicReceiverStruct.ExpectedData, sends a packet through SendDataDiag and treats a false Wait(3)
 * as a timeout. Replies reach shared fields (toConfig, toList1, toList2, next, simCardUsed,
 * simCardAvaliable), and the show steps copy them into the form on the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanrorel.Utils;
using System.Threading;
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.ProtocolControl.M3C;
using Lanrorel.ProtocolControl;
using Lanrorel.RecUtils;
using System.Linq;

namespace Lanrorel
{
    public partial class frmInterface : Form
    {
        #region [ Acesso de leitura/gravação de placa M3C-GSM ]

        /// <summary>
        /// Runs the read steps in this order: Status, ShowStatus, GetConfig, ShowConfig,
        /// GetSimCard, ShowSimCard, GetLists, ShowLists, GetSimCardOperator, ShowSimCardOperator. A
        /// board in bootloader stops after ShowStatus with drSuccess and Reason "BootLoader". When
        /// sender is btDefault, GetLists goes straight to st_Success, which skips the lists and
        /// both minute-counter steps. If the board index is 0, or the service or device is down,
        /// nothing is sent and default(DataStatus) is returned.
        /// </summary>
        private I2CDataStructs.DataStatus LoadConfigGSM(object sender = null)
        {
            // passoAtual is the step chosen for the next pass, fimPasso is the step run in this
            // pass, and passoLog is the step run before it. Because passoAtual starts at st_Status
            // while fimPasso is st_Start, the first pass switches to Status.
            I2CDataStructs.DataSteps passoAtual = I2CDataStructs.DataSteps.st_Status;
            I2CDataStructs.DataSteps fimPasso = I2CDataStructs.DataSteps.st_Start;
            I2CDataStructs.DataSteps passoLog = I2CDataStructs.DataSteps.st_Start;

            try
            {
                if (_m3cGSM.Index == 0 || this.ServiceConnected == false || (DeviceActive(this._ipToConnect) == false))
                {
                    ResetAdvance();
                    LiberaForm(true);
                    return default(I2CDataStructs.DataStatus);
                }

                // vezes counts passes that did not move on. Each step that advances sets it back
                // to 0 (Status only once ShowStatus has read its reply), so the three tries apply
                // to each step and not to the whole read; a step that fails is tried again.
                int vezes = 0;
                bool sucesso = false;
                while (vezes < 3 && sucesso == false)
                {
                    // The form is held at the start of every pass; each return path below except
                    // the bootloader one calls LiberaForm(true) again.
                    LiberaForm(false);
                    vezes++;
                    System.Threading.Thread.Sleep(200); //aguarda alteração do pedido de conexão

                    // A step change copies the old step into passoLog. On a retry fimPasso already
                    // equals passoAtual, so passoLog keeps its value. First pass: passoLog =
                    // st_Start, fimPasso = st_Status.
                    if (fimPasso != passoAtual)
                    {
                        passoLog = fimPasso;
                        fimPasso = passoAtual;
                    }

                    switch (fimPasso)
                    {
                        case I2CDataStructs.DataSteps.st_Status:
                            ConfigForm("GetStatus", 50, true);
                            readStatus();
                            // readStatus only sends the request. The reply is awaited here, and
                            // the status bytes are checked in ShowStatus, which alone sets vezes
                            // back to 0, so Status and ShowStatus share their three tries. A
                            // timeout asks for the status again.
                            if (Wait(3))
                            {
                                passoAtual = I2CDataStructs.DataSteps.st_ShowStatus;
                            }
                            else
                            {
                                passoAtual = I2CDataStructs.DataSteps.st_Status;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_ShowStatus:
                            // mostrarStatusGSM writes to form controls, so it runs on the UI
                            // thread through Invoke, and its result comes back in ret. It also
                            // stores _m3cGSM.FirmwareType, which GetSimCardOperator and
                            // ShowSimCardOperator test later.
                            ConfigForm("ShowStatus", 100, true);
                            bool ret = true;
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                ret = mostrarStatusGSM(toStatus);
                            }));

                            if (ret == false)
                            {
                                passoAtual = I2CDataStructs.DataSteps.st_Status;

                            }
                            else
                            {
                                // IsBoot is set by mostrarStatusGSM when status byte 0 is 0xFF.
                                // Only btCarregar and btEnviar are enabled, and no configuration
                                // is read.
                                if (_m3cGSM.IsBoot)
                                {
                                    ResetAdvance();
                                    // No reply kind is expected any more once the read stops here.
                                    _iicReceiverStruct.ExpectedData = 0;
                                    SetControlEnabled(new List<Control>(){
                                         btCarregar,
                                         btEnviar
                                        }, true);

                                    return new I2CDataStructs.DataStatus
                                    {
                                        Returns = I2CDataStructs.Returns.drSuccess,
                                        Action = fimPasso,
                                        Reason = "BootLoader"
                                    };
                                }

                                passoAtual = I2CDataStructs.DataSteps.st_GetConfig;
                                vezes = 0;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_GetConfig:
                            // readConfig returns drTimeout when no reply came. The step then stays
                            // on GetConfig and spends one of its three passes.
                            ConfigForm("GetConfig", 150, true);
                            if (readConfig() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                passoAtual = I2CDataStructs.DataSteps.st_ShowConfig;
                            }
                            else
                            {
                                passoAtual = I2CDataStructs.DataSteps.st_GetConfig;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_ShowConfig:
                            // toConfig holds the bytes stored by organizaConfig. This step has no
                            // check, so it always advances and resets vezes.
                            ConfigForm("ShowStatus", 200, true);
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                writeConfigContentFromBoardToForm(toConfig);
                            }));
                            passoAtual = I2CDataStructs.DataSteps.st_GetSimCard;
                            vezes = 0;
                            break;
                        case I2CDataStructs.DataSteps.st_GetSimCardOperator:
                            // Only firmware of type FirmwareTypeCtrlMin is asked for the expiry
                            // block. For other firmware the || short-circuits and the step passes
                            // without a request. After a read that succeeds,
                            // ShowDateExpireConfiguration shows what ReceivedDataList holds.
                            ConfigForm("GetConfigExpire", 400, true);
                            if (_m3cGSM.FirmwareType != GSMConstants.FirmwareTypeCtrlMin || readConfigMinExpire() == I2CDataStructs.Returns.drSuccess)
                            {
                                if (_m3cGSM.FirmwareType == GSMConstants.FirmwareTypeCtrlMin)
                                {
                                    ShowDateExpireConfiguration();
                                }
                                vezes = 0;
                                passoAtual = I2CDataStructs.DataSteps.st_ShowSimCardOperator;
                            }
                            else
                            {
                                passoAtual = I2CDataStructs.DataSteps.st_GetSimCardOperator;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_ShowSimCardOperator:
                            // This is the last step. It sets sucesso itself, so the loop ends
                            // without a pass through st_Success, and vezes is 0 for the check
                            // after the loop.
                            ConfigForm("GetLeftingMinutes", 500, true);
                            if (_m3cGSM.FirmwareType == GSMConstants.FirmwareTypeCtrlMin && readConfigLeftingMin() != I2CDataStructs.Returns.drSuccess)
                            {
                                passoAtual = I2CDataStructs.DataSteps.st_ShowSimCardOperator;
                            }
                            else
                            {
                                vezes = 0;
                                passoAtual = I2CDataStructs.DataSteps.st_Success;
                                sucesso = true;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_GetSimCard:
                            // A failed readSimCard leaves passoAtual on st_GetSimCard, so both of
                            // its requests are sent again on the next pass.
                            ConfigForm("GetSIMCard", 250, true);
                            if (readSimCard() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                passoAtual = I2CDataStructs.DataSteps.st_ShowSimCard;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_ShowSimCard:
                            ConfigForm("GetSIMCard", 300, true);
                            // ShowSIMCardConfiguration takes simCardUsed and simCardAvaliable and
                            // clears them, so each reply is applied once.
                            this.Invoke(new MethodInvoker(ShowSIMCardConfiguration));
                            vezes = 0;
                            passoAtual = I2CDataStructs.DataSteps.st_GetLists;
                            break;
                        case I2CDataStructs.DataSteps.st_GetLists:
                            // The btDefault path skips ShowLists, GetSimCardOperator and
                            // ShowSimCardOperator and finishes through the st_Success case.
                            if (sender == btDefault)
                            {
                                vezes = 0;
                                passoAtual = I2CDataStructs.DataSteps.st_Success;
                            }
                            else
                            {
                                ConfigForm("GetLists", 650, true);
                                if (readCallBack() == I2CDataStructs.Returns.drSuccess)
                                {
                                    vezes = 0;
                                    passoAtual = I2CDataStructs.DataSteps.st_ShowLists;
                                }
                                else
                                {
                                    passoAtual = I2CDataStructs.DataSteps.st_GetLists;
                                }
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_ShowLists:
                            ConfigForm("ShowLists", 750, true);
                            this.Invoke(new MethodInvoker(mostrarListas));
                            // Lists come before the minute-counter steps, so GetSimCardOperator
                            // follows here.
                            passoAtual = I2CDataStructs.DataSteps.st_GetSimCardOperator;
                            vezes = 0;
                            break;
                        case I2CDataStructs.DataSteps.st_Success:
                            // st_Success is reached only from GetLists with sender == btDefault.
                            // On arrival passoLog holds st_GetLists, so the test passes, the
                            // progress display is cleared and the loop ends.
                            if (passoLog != fimPasso)
                            {
                                ConfigForm("", 0, false);
                                sucesso = true;
                            }
                            break;
                        default:
                            // Any step with no case here, such as st_Start, ends the read with
                            // drError, and the step's name is given as Reason.
                            ConfigForm("", 0, false);
                            LiberaForm(true);
                            ResetAdvance();
                            return new I2CDataStructs.DataStatus
                            {
                                Returns = I2CDataStructs.Returns.drError,
                                Action = fimPasso,
                                Reason = fimPasso.ToString()
                            };
                    }
                }


                // The loop ends either with sucesso set or after three passes on one step. Only
                // the first case, with vezes still under 3, is a success; anything else returns
                // drFail with Action set to the step that failed.
                if (vezes < 3)
                {
                    if (sucesso)
                    {
                        LiberaForm(true);
                        ResetAdvance();
                        return new I2CDataStructs.DataStatus
                        {
                            Returns = I2CDataStructs.Returns.drSuccess,
                            Action = fimPasso,
                            Reason = "Leitura executada com sucesso"
                        };
                    }

                }

                LiberaForm(true);
                ResetAdvance();
                return new I2CDataStructs.DataStatus
                {
                    Returns = I2CDataStructs.Returns.drFail,
                    Action = fimPasso,
                    Reason = "Erro na leitura dos dados"
                };

            }
            catch (Exception e)
            {
                // An exception from any step ends the read at once with drException. The form is
                // released and the progress reset, as on the other exits.
                Logger.Error(e, Logger.ErrorLevel.Error);
                LiberaForm(true);
                ResetAdvance();
                return new I2CDataStructs.DataStatus
                {
                    Returns = I2CDataStructs.Returns.drException,
                    Action = fimPasso,
                    Reason = e.Message
                };
            }
        }

        #region [ Leitura de Configuração ]

        /// <summary>
        /// Sends one read of 0x40 bytes from EnderecoConfig and waits for the reply. When the board
        /// index is 0 or the service or device is down, nothing is sent and drSuccess is returned.
        /// </summary>
        private I2CDataStructs.Returns readConfig()
        {
            if (_m3cGSM.Index != 0 && this.ServiceConnected && (DeviceActive(this._ipToConnect)))
            {
                I2CReadPacket packet = new I2CReadPacket(this._m3cGSM.Index, GSMConstants.Adresses.EnderecoConfig, 0x40);
                this._iicReceiverStruct.ExpectedData = GSMConstants.Retornos.Config;
                SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
                if (!Wait(3))
                {
                    return I2CDataStructs.Returns.drTimeout;
                }
            }
            return I2CDataStructs.Returns.drSuccess;
        }

        /// <summary>
        /// Asks the board for both SIM counters in one command. ReceivedDataList is cleared first
        /// so that the reply starts at index 0 of ReceivedDataArray. Bytes 2–5 hold SIM1 and bytes
        /// 6–9 hold SIM2.
        /// </summary>
        private I2CDataStructs.Returns readConfigLeftingMin()
        {
            if (_m3cGSM.Index != 0 && this.ServiceConnected && (DeviceActive(this._ipToConnect)))
            {
                I2CCommandPacket packet = new I2CCommandPacket(this._m3cGSM.Index, GSMConstants.Commands.GetMinuteCounterSIM1);
                this._iicReceiverStruct.ExpectedData = GSMConstants.Retornos.GetMinuteLeft1;
                this._iicReceiverStruct.ReceivedDataList.Clear();
                SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
                if (!Wait(3))
                {
                    return I2CDataStructs.Returns.drTimeout;
                }

                // The four bytes arrive most significant first, and Array.Reverse puts them in the
                // order BitConverter reads on a little-endian machine. For example, 00 00 0E 10
                // becomes 3600, which divided by 60 is shown as 60.00 in N2 format for the current
                // culture.
                var dr1 = new byte[4];
                Array.ConstrainedCopy(this._iicReceiverStruct.ReceivedDataArray, 2, dr1, 0, dr1.Length);
                Array.Reverse(dr1);
                double lefting = Convert.ToDouble(BitConverter.ToInt32(dr1, 0)) / 60;
                this.Invoke(new MethodInvoker(delegate ()
                    {
                        this.txtLeftingMinutesSIM1.Text=string.Format("{0:N2}",lefting);
                    }));

                 // Same decoding as SIM1, starting four bytes later at index 6.
                 var dr2 = new byte[4];
                Array.ConstrainedCopy(this._iicReceiverStruct.ReceivedDataArray, 6, dr2, 0, dr2.Length);
                Array.Reverse(dr2);
                double lefting2 = Convert.ToDouble(BitConverter.ToInt32(dr2, 0)) / 60;
                this.Invoke(new MethodInvoker(delegate ()
                    {
                        this.txtLeftingMinutesSIM2.Text=string.Format("{0:N2}",lefting2);
                    }));
            }
            return I2CDataStructs.Returns.drSuccess;
        }

        /// <summary>
        /// Reads the 0x40-byte expiry block for minute-control firmware. ReceivedDataList is
        /// cleared before sending because ShowDateExpireConfiguration later hands the whole list to
        /// writeFormDataMinCtrl.
        /// </summary>
        private I2CDataStructs.Returns readConfigMinExpire()
        {
            if (_m3cGSM.Index != 0 && this.ServiceConnected && (DeviceActive(this._ipToConnect)))
            {
                I2CReadPacket packet = new I2CReadPacket(this._m3cGSM.Index, GSMConstants.Adresses.EnderecoMinExpire, 0x40);
                this._iicReceiverStruct.ExpectedData = GSMConstants.Retornos.MinuteExpire;
                this._iicReceiverStruct.ReceivedDataList.Clear();
                SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
                if (!Wait(3))
                {
                    return I2CDataStructs.Returns.drTimeout;
                }
            }
            return I2CDataStructs.Returns.drSuccess;
        }

        /// <summary>
        /// Reads the number list in 0x40-byte blocks while next stays true. passo (the block
        /// offset) and numRead (the entries counted by organizaAgenda) restart at 0 on each call.
        /// next is changed by organizaAgenda: it becomes false at an empty slot, a short entry,
        /// more than MaxListLength entries, or an exception.
        /// </summary>
        private I2CDataStructs.Returns readCallBack()
        {
            passo = 0;
            numRead = 0;
            int pontSteps = 0;
            if (_m3cGSM.Index != 0 && this.ServiceConnected && (DeviceActive(this._ipToConnect)))
            {
                while (next)
                {
                    // Block n is read at EnderecoAgenda + n × 0x40. The first block is at
                    // EnderecoAgenda, and the second at EnderecoAgenda + 0x40.
                    uint address = (uint)(GSMConstants.Adresses.EnderecoAgenda + passo);
                    I2CReadPacket packet = new I2CReadPacket(this._m3cGSM.Index, address, 0x40);
                    _iicReceiverStruct.ExpectedData = GSMConstants.Retornos.Agenda;
                    SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
                    if (!Wait(3))
                    {
                        // A timeout ends the whole list read. Entries already added to toList1 and
                        // toList2 stay, and the GetLists step tries again.
                        return I2CDataStructs.Returns.drTimeout;
                    }
                    passo += 0x40;
                    // Progress grows by 7 for each block read: 7, 14, 21 and so on.
                    pontSteps += 7;
                    SetProgressBarAdvance(pontSteps, true);

                    Thread.Sleep(5);
                }
            }
            return I2CDataStructs.Returns.drSuccess;
        }
#endregion

        #region [ Leitura Status ]

        /// <summary>
        /// Only sends the status command. The LoadConfigGSM Status step waits for the reply, and
        /// mostrarStatusGSM checks it.
        /// </summary>
        private void readStatus()
        {
            if (_m3cGSM.Index != 0 && this.ServiceConnected && (DeviceActive(this._ipToConnect)))
            {
                I2CCommandPacket packet = new I2CCommandPacket(this._m3cGSM.Index, GSMConstants.Commands.Status);
                _iicReceiverStruct.ExpectedData = GSMConstants.Retornos.Status;
                SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
            }

        }

        /// <summary>
        /// Sends the status command and waits for the reply to be written into buff, which the
        /// caller provides.
        /// </summary>
        private void readStatus(byte[] buff)
        {
            if (_m3cGSM.Index != 0 && this.ServiceConnected && (DeviceActive(this._ipToConnect)))
            {
                I2CCommandPacket packet = new I2CCommandPacket(this._m3cGSM.Index, GSMConstants.Commands.Status);
                this._iicReceiverStruct.ExpectedData = GSMConstants.Retornos.Status;
                SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
                // The reply is written into buff. The loop below checks every 10 ms until the
                // receive side sets CanProcced, for 3 s at most, as the other status reads wait.
                _iicReceiverStruct.DataPointer = buff;
                this._iicReceiverStruct.CanProcced = false;
                DateTime espera = DateTime.Now.AddSeconds(3);
                while (!_iicReceiverStruct.CanProcced && DateTime.Now < espera)
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Same status command for an FXS board, addressed by UnsignedSlaveAddress and with
        /// ReadStatusFXS as the expected reply. Only the request is sent; mostrarStatusFXS reads
        /// the reply.
        /// </summary>
        private void readStatusFXS(ProtocolControl.M5C_FXS.M5CFXS FXS)
        {
            if (FXS.SlaveAddress != 0x00 && ServiceConnected == true && DeviceActive(this._ipToConnect) == true)
            {
                ProtocolControl.I2CCommandPacket packet = new ProtocolControl.I2CCommandPacket(FXS.UnsignedSlaveAddress, GSMConstants.Commands.Status);

                _iicReceiverStruct.ExpectedData = GSMConstants.Retornos.ReadStatusFXS;
                SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
            }
        }
#endregion

        #region [ Rotinas de mostrar informações ]
        /// <summary>
        /// Calls every show routine directly on the calling thread, without Invoke.
        /// </summary>
        [ObsoleteAttribute]
        private void aplicaAlteracoes()
        {
            mostrarStatusGSM(toStatus);
            writeConfigContentFromBoardToForm(toConfig);
            mostrarListas();
            atualizaLista();
        }

        /// <summary>
        /// Decodes the 16-byte status: byte 0 is 0xFF in bootloader, byte 1 is the firmware type,
        /// bytes 2 and 3 are the version, byte 4 is the signal with a roaming bit, byte 5 is an
        /// error code, and byte 14 is the list count. It returns false for short data or an unknown
        /// firmware type, which makes LoadConfigGSM ask for the status again.
        /// </summary>
        private bool mostrarStatusGSM(byte[] sta)
        {
            if (sta == null || sta.Length < 16)
            {
                return false;
            }
            _m3cGSM.FirmwareType = sta[1];
            // Version text is built as "M3C-GSM 2.5" for regular firmware, and as "M3C-GSM M2.5"
            // for minute-control firmware, when bytes 2 and 3 are 2 and 5.
            if (_m3cGSM.FirmwareType == GSMConstants.FirmwareTypeRegular)
            {
                this.txtVersao.Text = "M3C-GSM ";
                SetMessage("");

                this.txtVersao.Text += Convert.ToString(sta[2]);
                this.txtVersao.Text += "." + Convert.ToString(sta[3]);
            }
            else if (_m3cGSM.FirmwareType == GSMConstants.FirmwareTypeCtrlMin)
            {
                this.txtVersao.Text = "M3C-GSM M";
                SetMessage("");
                this.txtVersao.Text += Convert.ToString(sta[2]);
                this.txtVersao.Text += "." + Convert.ToString(sta[3]);
            }
            else
            {
                this.txtVersao.Text = "";
                SetMessage("Equipamento não identificado");
                return false;
            }

            // The firmware type is checked first, so a bootloader reply with an unknown type still
            // returns false. A known bootloader returns before the signal, list count and error
            // code are read.
            if (sta[0] == 0xFF)
            {
                SetMessage("BootLoader");
                this._m3cGSM.IsBoot = true;
                return true;
            }
            // The low 7 bits hold the signal level; values 32 and above mean no signal. For
            // example, 20 is shown as 20 × 2 − 110 = −70dB, with image sinal[20]. Bit 7 is tested
            // only when there is no signal, to show "Roaming".
            if ((sta[4] & 0x7F) < 32)
            {
                this.NivelSinal.Text = Convert.ToString((sta[4] & 0x7F) * 2 - 110) + "dB";
                this.sinalGraf.Image = sinal[sta[4] & 0x1F];
            }
            else
            {
                this.sinalGraf.Image = Lanrorel.Properties.Resources.semsinal;
                this.NivelSinal.Text = "sem sinal";
                if ((sta[4] & 0x80) == 0)
                {
                    SetMessage("");
                }
                else
                {
                    SetMessage("Roaming");
                }
            }

            // totalAgenda takes the board's count of list entries from byte 14.
            totalAgenda = sta[14];

            mostrarErro(sta[5]);
            return true;
        }

        /// <summary>
        /// FXS replies keep the I2C header in front, so every status byte sits 2 places later than
        /// in the GSM layout. The firmware type is at index 3, the version at 4 and 5, and 0xFF at
        /// index 2 marks bootloader. Data shorter than 15 bytes, or of another firmware type,
        /// returns false.
        /// </summary>
        private bool mostrarStatusFXS(byte[] data = null)
        {
            int i2cHeader = 0x02;
            if (data == null || data.Length < 8) return false;

            if (data == null || data.Length < 15)
            {
                return false;
            }
            else if ((data[i2cHeader + 1] == ProtocolControl.M5C_FXS.FXSConstats.FirmwareType))
            {
                this.txtEquipFirmwareFXS.Text = "M5C-FXS ";
                SetMessage("");
                this.txtEquipFirmwareFXS.Text += Convert.ToString(data[i2cHeader + 2]);
                this.txtEquipFirmwareFXS.Text += "." + Convert.ToString(data[i2cHeader + 3]);
            }
            else
            {
                this.txtEquipFirmwareFXS.Text = "";
                SetMessage("Equipamento não identificado");
                return false;
            }

            if (data[i2cHeader] == 0xFF)
            {
                SetMessage("BootLoader");
                _firmwareFXS.IsBoot = true;
            }
            else _firmwareFXS.IsBoot = false;
            return true;
        }

        /// <summary>
        /// Copies toList1 into lstCallback and toList2 into lstBlacklist. Both lists are replaced
        /// with empty ones afterwards, because organizaAgenda only appends and the next read must
        /// not show old entries twice.
        /// </summary>
        private void mostrarListas()
        {
            this.lstCallback.Items.Clear();
            this.lstBlacklist.Items.Clear();
            try
            {
                if (toList1 != null)
                {
                    foreach (string cn in toList1)
                    {
                        this.lstCallback.Items.Add(cn);
                    }
                }
                toList1 = new List<string>();

                if (toList2 != null)
                {
                    foreach (string cn in toList2)
                    {
                        this.lstBlacklist.Items.Add(cn);
                    }
                }
                toList2 = new List<string>();
                atualizaLista();
            }
            catch (Exception e)
            {
                Logger.Error(e, Logger.ErrorLevel.Error);
            }
        }
#endregion

        #region [ Rotinas de transferência entre objetos ]

        /// <summary>
        /// Sends raw bytes while holding _slmTp, so sends from different callers go out one after
        /// another.
        /// </summary>
        private void SendDataDiag(string ip, MCRequestCommands en, List<byte> list = null)
        {
            this._slmTp.Wait(1000);
            SendDataProtected(ip, en, list);
            this._slmTp.Release();
        }

        /// <summary>
        /// Before a packet is sent, both the service's received data and _iicReceiverStruct are
        /// cleared. The Wait that follows then sees only replies that arrive after this send.
        /// </summary>
        private void SendDataDiag(string ip, MCRequestCommands en, I2CPacket pack)
        {
            _slmTp.Wait(1000);
            ClearData();
            _iicReceiverStruct.Clear();
            SendDataProtected(ip, en, pack);
            _slmTp.Release();
        }

        /// <summary>
        /// Every call to the service goes through here, one at a time (_semaphore), on the one channel
        /// opened in frmInterface_Load. A failed call marks the service as lost; no further call is made
        /// until timerConnection_Tick opens the channel again.
        /// </summary>
        private T CallService<T>(Func<T> call, T failed = default(T))
        {
            // A lost service returns failed without any call. For example, DeviceActive then
            // yields false, and every read helper skips its send.
            if (!ServiceConnected) return failed;
            _semaphore.Wait();
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                // Any exception marks the service as lost, so following calls return failed until
                // the connection is set up again.
                ServiceConnected = false;
                Logger.Error(ex, Logger.ErrorLevel.Low);
                return failed;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// False when the service is down, a call fails, or the service reports the board at ip as
        /// inactive.
        /// </summary>
        private bool DeviceActive(string ip)
        {
            return CallService(() => serviceWcf.Active(ip));
        }

        /// <summary>
        /// The frame is passed to PrintDebugTCPLayer before the send. A failed send is logged by
        /// CallService and is not reported to the caller.
        /// </summary>
        private void SendDataProtected(string ip, MCRequestCommands en, List<byte> list)
        {
            PrintDebugTCPLayer(en, list);
            CallService(() => { serviceWcf.SendData(ip, en, list); return true; });
        }

        private void SendDataProtected(string ip, MCRequestCommands en, I2CPacket pack)
        {
            // Packets are sent as the byte list from GetData.
            SendDataProtected(ip, en, pack.GetData());
        }

        private void ClearData()
        {
            // Clears the data the service has collected, through the same serialised call path.
            CallService(() => { serviceWcf.ClearData(); return true; });
        }

        /// <summary>
        /// Runs until the form closes: takes what the service received from the boards and hands what came
        /// from the chosen board (_ipToConnect) to provider_OnResponseRequest.
        /// </summary>
        private void ListenForData()
        {
            while (!_ctTask.IsCancellationRequested)
            {
                // DataAvaliable and GetData run in one CallService, so no other service call runs
                // between them. A null result, whether from no data or a failed call, waits 100 ms
                // before polling again.
                var dados = CallService(() => serviceWcf.DataAvaliable() ? serviceWcf.GetData() : null);
                if (dados == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // Data from any board other than _ipToConnect is dropped.
                foreach (var d in dados.Where(t => t.Ip == _ipToConnect))
                    provider_OnResponseRequest(d.Identifier, d.Data);
            }
        }

        /// <summary>
        /// Keeps the configuration reply as an array in toConfig, which the ShowConfig step passes
        /// to writeConfigContentFromBoardToForm.
        /// </summary>
        private void organizaConfig(List<byte> data)
        {
            toConfig = data.ToArray();

        }

        /// <summary>
        /// Parses one list block. After a 2-byte header come 8-byte entries: bytes 0–4 hold the
        /// number as packed digits, and byte 7 names the list. Entries are appended to toList1 or
        /// toList2, and next tells readCallBack whether to fetch another block.
        /// </summary>
        private void organizaAgenda(List<byte> data)
        {
            try
            {
                if (data != null && data.Count > 2)
                {
                    byte[] valor = data.ToArray();
                    for (int i = 2; i < valor.Length; i += 8)
                        if (valor[i] != 0xFF && valor.Length >= i + 8)
                        {
                            numRead++;

                            // numRead is counted across all blocks of one readCallBack. Reaching
                            // entry MaxListLength + 1 stops the read without adding that entry.
                            if (numRead > MaxListLength)
                            {
                                next = false;
                                return;
                            }
                            // Each byte becomes two hex digits. For example, 11 98 76 54 gives
                            // "11987654".
                            string numero = Convert.ToString(valor[i], 16).PadLeft(2, '0');
                            numero += Convert.ToString(valor[i + 1], 16).PadLeft(2, '0');
                            numero += Convert.ToString(valor[i + 2], 16).PadLeft(2, '0');
                            numero += Convert.ToString(valor[i + 3], 16).PadLeft(2, '0');

                            // A fifth byte of 0xFF means the number has only 8 digits. Otherwise
                            // its digits are appended, and everything from the first 'f' onward is
                            // cut off. For example, 11 98 76 54 3F gives "119876543f", which
                            // becomes "119876543".
                            if (valor[i + 4] != 0xFF)
                            {
                                numero += Convert.ToString(valor[i + 4], 16).PadLeft(2, '0');

                                if (numero.Contains("f"))
                                {

                                    int paddingStart = numero.IndexOf('f');

                                    numero = numero.Remove(paddingStart, numero.Length - paddingStart);
                                }


                            }

                            if (Valida.IsNumeric(numero))
                            {
                                // Byte 7 = 0xFF puts the number on the callback list (toList1),
                                // and 0x22 puts it on the blacklist (toList2). Any other value, or
                                // a number that fails Valida.IsNumeric, is skipped.
                                if (valor[i + 7] == 0xff)
                                {
                                    toList1.Add(numero);
                                }
                                else if (valor[i + 7] == 0x22)
                                {
                                    toList2.Add(numero);
                                }
                            }


                        }
                        else
                        {
                            next = false;
                            return;
                        }
                    // Set only when every entry in the block was used, so readCallBack asks for
                    // the next block.
                    next = true;
                }

            }
            catch (Exception e)
            {
                // A parse error stops the list read and shows "Falha de leitura".
                Logger.Error(e, Logger.ErrorLevel.Error);
                next = false;
                SetMessage("Falha de leitura");
            }
        }
        #endregion

        #region [ Leitura e Configurar Chip SIM ]
        /// <summary>
        /// Sends two requests in order: the SIM card in use, then the operators assigned to each
        /// SIM. A timeout on either returns drTimeout, and the GetSimCard step then repeats both
        /// requests.
        /// </summary>
        private I2CDataStructs.Returns readSimCard()
        {
            try
            {
                if (_m3cGSM.Index != 0 && this.ServiceConnected && (DeviceActive(this._ipToConnect)))
                {
                    I2CCommandPacket packet = new I2CCommandPacket(this._m3cGSM.Index, GSMConstants.Commands.GetUsedSimCard);
                    this._iicReceiverStruct.ExpectedData = GSMConstants.Retornos.UsedSIMCard;
                    SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
                    if (!Wait(3))
                    {
                        return I2CDataStructs.Returns.drTimeout;
                    }

                    packet = new I2CCommandPacket(this._m3cGSM.Index, GSMConstants.Commands.GetAvaliableOp);
                    this._iicReceiverStruct.ExpectedData = GSMConstants.Retornos.AvaliableOP;
                    SendDataDiag(_ipToConnect, MCRequestCommands.ExecuteI2CRead, packet);
                    if (!Wait(3))
                    {
                        return I2CDataStructs.Returns.drTimeout;
                    }
                }
                return I2CDataStructs.Returns.drSuccess;
            }
            catch (Exception e)
            {
                Logger.Error(e, Logger.ErrorLevel.Error);
                return I2CDataStructs.Returns.drException;
            }
        }

        /// <summary>
        /// Both reply arrays start with a 2-byte header, so the data begins at index 2.
        /// </summary>
        private void ShowSIMCardConfiguration()
        {
            try
            {
                if (this.simCardAvaliable != null)
                {
                    byte[] data = this.simCardAvaliable;
                    this.simCardAvaliable = null;
                    // Byte 2 is SIM1's operator and byte 3 is SIM2's. 0xFF selects entry 0, and
                    // any other code is mapped to its combo index by IndexOfOP.
                    this.cbSim1.SelectedIndex = data[0x02] != 0xFF ? IndexOfOP(data[0x02]) : 0;
                    this.cbSim2.SelectedIndex = data[0x03] != 0xFF ? IndexOfOP(data[0x03]) : 0;
                }
                if (this.simCardUsed != null)
                {
                    byte[] data = this.simCardUsed;
                    this.simCardUsed = null;
                    // 0x00 selects SIM1 and 0x01 selects SIM2. Any other value leaves both radio
                    // buttons as they were.
                    if (data[0x02] == 0x00)
                    {
                        this.rdOPSim1.Checked = true;
                        this.rdOPSim2.Checked = false;
                    }
                    if (data[0x02] == 0x01)
                    {
                        this.rdOPSim1.Checked = false;
                        this.rdOPSim2.Checked = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, Logger.ErrorLevel.Error);
            }
        }

        /// <summary>
        /// Passes a copy of ReceivedDataList, taken on the UI thread, to writeFormDataMinCtrl. The
        /// list holds the expiry block, because readConfigMinExpire clears it before the request.
        /// </summary>
        private void ShowDateExpireConfiguration()
        {
            MethodInvoker mi = null;
            try
            {
                if (mi == null)
                {
                    mi = new MethodInvoker(delegate ()
                        {
                            this.writeFormDataMinCtrl(this._iicReceiverStruct.ReceivedDataList.ToArray());
                        });
                }
                this.Invoke(mi);
            }
            catch (Exception e)
            {
                Logger.Error(e, Logger.ErrorLevel.Error);
            }
        }
#endregion

        #region [ Enviar Configuração para Equipamento ]

        /// <summary>
        /// Writes the form to the board in this order: Status, EraseConfig, WriteConfig,
        /// SetSIMUsed, EraseLista, WriteLista, SetMinCtrlExpire, ResetMinCtrl, then Success. If add
        /// is given, it first becomes the board index, cast to byte, so 300 becomes 44. A board in
        /// bootloader returns drSuccess without any write.
        /// </summary>
        private I2CDataStructs.Returns SendConfigGSM(int add = -1)
        {

            I2CDataStructs.DataSteps passoAtual = I2CDataStructs.DataSteps.st_Start;
            I2CDataStructs.DataSteps fimPasso = I2CDataStructs.DataSteps.st_Start;
            try
            {
                if (add != -1)
                {
                    _m3cGSM.Index = (byte)add;
                }
                if (_m3cGSM.Index == 0 || this.ServiceConnected == false || DeviceActive(this._ipToConnect) == false)
                {
                    SetMessage("Desconectado");
                    return I2CDataStructs.Returns.drForbidden;
                }

                passoAtual = I2CDataStructs.DataSteps.st_Start;
                fimPasso = I2CDataStructs.DataSteps.st_Status;

                // Here fimPasso is the step chosen next and passoAtual the step being run. vezes
                // counts only passes that repeat the same step.
                int vezes = 0;
                bool sucesso = false;
                while (vezes < 3 && sucesso == false)
                {
                    // A new step is taken without counting. Each repeat adds 1, and the loop stops
                    // once vezes reaches 3, so a failing step runs up to four times: the first
                    // try, then tries with vezes at 1, 2 and 3.
                    if (fimPasso != passoAtual)
                    {
                        passoAtual = fimPasso;
                    }
                    else
                    {
                        vezes++;
                    }
                    switch (passoAtual)
                    {
                        case I2CDataStructs.DataSteps.st_Status:
                            {
                                I2CDataStructs.Returns ret = GetStatusGSM();
                                // drInvalidData counts as a success, so the write goes on even
                                // when the status could not be decoded. Any other result repeats
                                // the status read.
                                if (ret == I2CDataStructs.Returns.drInvalidData || ret == I2CDataStructs.Returns.drSuccess)
                                {
                                    vezes = 0;
                                    fimPasso = I2CDataStructs.DataSteps.st_EraseConfig;
                                }
                                else
                                {
                                    if (ret == I2CDataStructs.Returns.drBootLoader)
                                    {
                                        return I2CDataStructs.Returns.drSuccess;
                                    }
                                    // A status read that timed out has released the form and
                                    // resumed polling (GetStatusGSM), so the send stops here.
                                    if (ret == I2CDataStructs.Returns.Aguarde)
                                    {
                                        return ret;
                                    }
                                }
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_EraseConfig:
                            if (EraseConfig() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                fimPasso = I2CDataStructs.DataSteps.st_WriteConfig;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_WriteConfig:
                            if (WriteConfig() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                fimPasso = I2CDataStructs.DataSteps.st_SetSIMUsed;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_SetSIMUsed:
                            if (this.SetUsedSIMCard() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                fimPasso = I2CDataStructs.DataSteps.st_EraseLista;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_ResetMinCtrl:
                            // Unless minute control is checked and the firmware is of type
                            // FirmwareTypeCtrlMin, this step passes without sending. In run order
                            // it comes after SetMinCtrlExpire.
                            if (this.chenableMinuteCtrl.Checked == false || this._m3cGSM.FirmwareType != GSMConstants.FirmwareTypeCtrlMin || this.SendResetMinuteControlCommand() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                fimPasso = I2CDataStructs.DataSteps.st_Success;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_SetMinCtrlExpire:
                            // Has the same skip rule as ResetMinCtrl. When skipped, the step is
                            // passed at once and vezes is reset.
                            if (this.chenableMinuteCtrl.Checked == false || this._m3cGSM.FirmwareType != GSMConstants.FirmwareTypeCtrlMin || this.WriteMinuteControlConfig() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                fimPasso = I2CDataStructs.DataSteps.st_ResetMinCtrl;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_EraseLista:
                            if (EraseLista() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                fimPasso = I2CDataStructs.DataSteps.st_WriteLista;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_WriteLista:
                            if (WriteLista() == I2CDataStructs.Returns.drSuccess)
                            {
                                vezes = 0;
                                fimPasso = I2CDataStructs.DataSteps.st_SetMinCtrlExpire;
                            }
                            break;
                        case I2CDataStructs.DataSteps.st_Success:
                            // st_Success is entered on the pass after ResetMinCtrl, with vezes at
                            // 0, so the check below returns drSuccess.
                            sucesso = true;
                            break;
                        default:
                            break;
                    }
                }
                if (vezes < 3)
                {
                    if (sucesso)
                    {
                        return I2CDataStructs.Returns.drSuccess;
                    }
                }
                // A failed write is logged as a TimeoutException, with the name of the last step
                // run.
                Logger.Error(new TimeoutException(), string.Format("{0}", passoAtual), Logger.ErrorLevel.Error);
                return I2CDataStructs.Returns.drFail;
            }
            catch (Exception e)
            {
                Logger.Error(e, Logger.ErrorLevel.Error);
                return I2CDataStructs.Returns.drException;
            }
        }
        #endregion

    }
#endregion
}
