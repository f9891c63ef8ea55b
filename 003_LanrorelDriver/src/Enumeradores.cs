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
            WriteFPGADebug = 60
        }
    }
}
