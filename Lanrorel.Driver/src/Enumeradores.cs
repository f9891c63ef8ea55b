namespace Lanrorel.Driver
{

    public delegate void MessageEventHandler(string message);

    namespace Enumeradores
    {

        /// <summary>
        /// These values are the command codes. Changing a number alters what the device is asked to
        /// do, so new codes should be appended.
        /// </summary>
        public enum MCRequestCommands
        {
            // Endereco MAC
            GetMac = 0,

            // IP, Mascara e Gateway
            GetIpMaskGateway = 1,

            // Porta TCP
            GetPort = 2,

            /// <summary>
            /// These set the values read by codes 0 to 2.
            /// </summary>
            SetMac = 3,
            SetIpMaskGateway = 4,
            SetPort = 5,

            // Reset
            ExeReset = 6,

            // Versão
            GetVersion = 7,

            // ID
            GetDeviceID = 8,

            // Le e grava a flash
            GetRead = 9,
            SetWrite = 10,

            // Deleta e passa para modo boot
            ExeErase = 11,
            BootMode = 12,

            /// <summary>
            /// The E1 Get commands from 13 to 20 mirror the Set commands from 21 to 26, in the same
            /// order.
            /// </summary>
            GetE1Config = 13,

            // Numero PBX
            GetE1NrPbx = 14,


            // Ramal Base
            GetE1RamalBase = 15,

            // Ramal Padrao
            GetE1RamalPadrao = 16,

            // Digitos locais
            GetE1DigitosLocais = 17,

            // E1 Versao
            GetE1Version = 18,

            // E1 Erros
            GetE1Error = 19,

            GetE1LevelTX = 20,

            SetE1Config = 21,

            // Numero PBX
            SetE1NrPbx = 22,

            // Ramal Base
            SetE1RamalBase = 23,

            // Ramal Padrao
            SetE1RamalPadrao = 24,

            // Digitos locais
            SetE1DigitosLocais = 25,

            SetE1LevelTX = 26,

            // Update FPGA
            UpdateFPGA = 27,

            // Ler dados da memoria IIC
            IICRead = 28,

            // Deletar dados da memoria IIC
            IICErase = 29,

            // Gravar dados na memoria IIC
            IICWrite = 30,

            // Retorno da Leit. Mem. IIC
            RetIICRead = 31,

            // Retorno da Del. Mem. IIC
            RetIICErase = 32,

            // Retorno da Grav. Mem. IIC
            RetIICWrite = 33,

            // Diagnóstico da External Unit
            GetE1Diagnostico = 34,

            // Diagnóstico da External Unit
            SetE1Diagnostico = 35,

            // Diag Message
            DiagMessage = 36,

            // Prioridade de saída
            SetPriorOut = 37,

            /// <summary>
            /// Each Get here reads the value written by the Set just before it.
            /// </summary>
            GetPriorOut = 38,

            GetEnablePortabilidade = 39,

            SetEnablePortabilidade = 40,

            GetDisableSmartSearch = 41,

            SetDisableSmartSearch = 42,

            // Número da mensagem de erro
            SetErrorMessageNumber = 43,

            GetErrorMessageNumber = 44,

            // Tipo de resposta de sensor de status
            SetChangeStatusAnswer = 45,

            GetChangeStatusAnswer = 46,

            /// <summary>
            /// From this point the values are status and notification messages, not configuration
            /// pairs.
            /// </summary>
            StatusGSM = 47,
            DebugMessage = 48,

            E1StatusMessage = 49,

            E1LinkStatus = 50,

            // Consulta Número
            ConsultNumber = 51,

            SendNumber = 52,

            //Saida OP
            SetOPOut = 53,

            // Informa status dos canais
            ChannelStatus = 54,

            // Obter todos os provedores
            GetAllProviders = 55,

            GetActiveSIM = 56,

            GetAllBoardTypes = 57,

            GetAllFXSChannelsStatus = 58,

            ReadFPGADebug = 59,

            /// <summary>
            /// This is the highest code. New commands continue from 61.
            /// </summary>
            WriteFPGADebug = 60,

            // Names the channel monitor and the service use for the commands above.
            GET_TYPE = GetVersion, ID = GetDeviceID, IdentifyProvider = SetOPOut,
            GetCHMCStatus = StatusGSM, GetAssociateUserToChannel = ChannelStatus,
            GetAssociatedLines = E1StatusMessage,

            // Names the E1 window (frmE1) uses for the commands above; its new codes start at 120.
            GET_MSNRequest = GetE1Config, SET_ConfigRequest = SetE1Config, GET_NrPABXRequest = GetE1NrPbx,
            SET_NrPABXRequest = SetE1NrPbx, GET_RamalBaseRequest = GetE1RamalBase, SET_RamalBaseRequest = SetE1RamalBase,
            GET_RamalPadraoRequest = GetE1RamalPadrao, SET_RamalPadraoRequest = SetE1RamalPadrao,
            GET_LocaisRequest = GetE1DigitosLocais, SET_LocaisRequest = SetE1DigitosLocais,
            GET_VersionRequest = GetVersion, EnterInBoot = GetVersion, GET_ListLog = GetE1Version,
            SET_TxRxPowerLevel = SetE1LevelTX, GET_DiagPhEnableRequest = GetE1Diagnostico,
            SET_DiagPhEnableRequest = SetE1Diagnostico, SET_UpdateRequest = UpdateFPGA,
            SET_BilhetePHLookUp = SetDisableSmartSearch, GET_phDiagRequest = GetE1Error, JumpToBootApplication = BootMode,
            ReadMemory = GetRead, GET_Flash = GetRead, WriteMemory = SetWrite, PUSH_Flash = SetWrite,
            ErasePage49 = ExeErase, SET_Flash = ExeErase, RESET = ExeReset, StatusE1 = E1StatusMessage,
            FXSStatus = GetAllFXSChannelsStatus, GET_FPGARead = ReadFPGADebug, ISR_READ_FROM_FLASH_TO_SHARED_MEM = ReadFPGADebug,
            SET_FPGAWrite = WriteFPGADebug, ISR_WRITE_TO_FLASH_FROM_SHARED_MEM = WriteFPGADebug,
            GET_Location2EnableRequest = 120, SET_Location2EnableRequest = 121, GET_ListLogRequest = 122,
            GET_DevicesRegistersRequest = 123, StatusCross = 124, LIVE_StatusCross = StatusCross,
            // Replies frmE1 handles that nothing asks for: no frame, own values only.
            GET_IniciarLigarFinalizarRequest = 125, GET_StatusTemporizadoresRequest = 126, GET_StatusD1Ranks = 127,
            PULI_LiveCrossChannelInformation = 128,

            // Names the settings window (FrmProviderDetails, PriorConfig) uses; its new codes start at 110.
            ChangeMAC = GetMac, ChangePort = GetPort, ChangeNetSettings = GetIpMaskGateway, GetFirmWare = GetVersion,
            ChangeNetMac = SetMac, ChangeNetIp = SetIpMaskGateway, ChangeNetPort = SetPort, Reset = ExeReset,
            EnablePrior = GetEnablePortabilidade, GetSMSNumber = GetErrorMessageNumber, SetSMSNumber = SetErrorMessageNumber,
            OP_PRIOR_WRITE = SetPriorOut, OP_PRIOR_READ = GetPriorOut,
            OP_PRIOR_OVERFLOW_CONFIG = 110, OP_PRIOR_OPERADORE_READ = 111, OP_PRIOR_LEEWAY_READ = 112,
            OP_PRIOR_OVERFLOW_CONFIG_READ = 113,

            // Names the GSM/FXS window (frmInterface) uses: requests by the frame they send, replies by the
            // driver event that carries them (RetIICRead 0x47, RetIICWrite 0x49, RetIICErase 0x48, PCT 0x8A/0x83/0x92/0x82).
            ExecuteI2CRead = IICRead, SingleReadForGSM = IICRead, SendI2CCommand = IICRead, IIC_RemoteCommand = IICRead,
            BIPBIPReadI2C = IICRead, IIC_Bulk_Write_Extended = IICWrite, WriteDataForFXS = IICWrite, BIPBIPWriteI2C = IICWrite,
            IIC_Bulk_Erase_Extended = IICErase, EraseDataForFXS = IICErase,
            N_RCV_I2C = RetIICRead, N_WRITE_I2C_CONF = RetIICWrite, N_WRITE_I2C_NOCONF = RetIICErase,
            ONLINE_SET_STATUS_DATA = StatusGSM, ONLINE_SET_CHNUM_DATA = GetAllProviders,
            NEW_SET_SC_DATA = GetAllFXSChannelsStatus, NEW_SET_LOAD_ITR = GetAllBoardTypes,
            // Replies frmInterface lists as not used: no frame, own values only.
            ONLINE_SET_CONFIGURATIONS = 100, ONLINE_SET_GSM_ACTUAL = 101, ONLINE_SET_GET_STATUS_ACTUAL = 102,
            ONLINE_SET_SIM_CHANGE = 103, ONLINE_SET_SIM_CHANGE_MULTIPLE = 104
        }

        /// <summary>
        /// Byte 1 of an I2C reply (RetIICRead): the code the board answers with.
        /// </summary>
        public enum MCResponseCommands
        {
            // Status reply (GSMConstants.Retornos.Status)
            IIC_RemoteCommand = 0x05
        }
    }
}
