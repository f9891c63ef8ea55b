/*
 * Declares the types shared across the I2C exchange: step enums for configuration transfer and
 * firmware update, a result enum, structs that pair a result with a step, channel records, and
 * IICDataStatus, which gathers reply bytes. Many enum members are aliases of earlier ones, so
 * different names compare equal, and a switch cannot list two aliases of one value as separate
 * cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrorel.ProtocolControl.M3C
{
    public class I2CDataStructs
	{
		#region Enums

		/// <summary>
		/// Members from GetStatus on count up from Leave, so GetStatus is 2 and ShowLists is 14;
		/// the explicit values 0x0F to 0x12 continue right after it.
		/// </summary>
		public enum DataSteps
		{
			None = 0x00,
			Leave = 0x01,
			GetStatus,          // Pergunta Status
			EraseConfig,
			SetConfig,
			GetConfig,
			GetSIMCard,         // Pergunta qual o chip
			SetSIMCard,
			ShowSIMCard,
			EraseList,
			SetList,
			GetList,
			ShowStatus,
			ShowConfig,
			ShowLists,
            SetMinuteControlConfig = 0x0F,
            GetMinuteControlConfig = 0x10,
            ResetMinuteControl = 0x11,
            GetLeftingMinutes = 0x12,
            // Names frmInterface uses (LoadConfigGSM/SendConfigGSM: st_*, send_config: *_NFA)
            st_Start = None, st_Success = Leave, st_Status = GetStatus, st_ShowStatus = ShowStatus,
            st_GetConfig = GetConfig, st_ShowConfig = ShowConfig, st_GetSimCard = GetSIMCard, st_ShowSimCard = ShowSIMCard,
            st_GetLists = GetList, st_ShowLists = ShowLists, st_GetSimCardOperator = GetMinuteControlConfig,
            st_ShowSimCardOperator = GetLeftingMinutes, st_EraseConfig = EraseConfig, st_WriteConfig = SetConfig,
            st_SetSIMUsed = SetSIMCard, st_EraseLista = EraseList, st_WriteLista = SetList,
            st_SetMinCtrlExpire = SetMinuteControlConfig, st_ResetMinCtrl = ResetMinuteControl,
            REMOVE_LAST_ITEM_NFA = None, REMOVE_NFA = EraseConfig, WRITING_NFA = SetConfig, WRITING_SIM_NFA = SetSIMCard,
            WRITING_MINUTE_CONTROL_LAST_ITEM_NFA = SetMinuteControlConfig, DONE_NFA = Leave,
		}

        /// <summary>
        /// TimeOut is 2, Erro 3, Exception 4, ConnectionFailure 5, IsBoot 6 and IsApp 7;
        /// drInvalidData and ArqInvalido take 8, a value held by no member above them.
        /// </summary>
        public enum Returns
        {
            None = 0,
            OK = 1,
            TimeOut,
            Erro,
            Exception,
            ConnectionFailure,
            IsBoot,
            IsApp,
            // Names frmInterface uses, each equal to the existing result of the same meaning: a method returns
            // one set of names and its caller compares with another (GetStatusGSM returns Aplicacao, tested as drSuccess)
            Ok = OK, Success = OK, SUCCESS = OK, drSuccess = OK, Aplicacao = OK, GOODVERSION = OK, Finished = OK,
            /// <summary>
            /// These names share IsBoot's value, so a test for IsBoot also matches InProgress and
            /// BADVERSION.
            /// </summary>
            Boot = IsBoot, drBootLoader = IsBoot, BADVERSION = IsBoot, InProgress = IsBoot,
            Aguarde = TimeOut, ErroTempo = TimeOut, drTimeout = TimeOut, ProtocolTimeout = TimeOut, WAITTIMEOUT = TimeOut,
            NoResponse = TimeOut, Timeout = TimeOut,
            Error = Erro, drError = Erro, Fail = Erro, drFail = Erro, Failed = Erro, SendFailure = Erro, AnUknownError = Erro,
            VERIFYERROR = Erro, EXCEPTION = Exception, drException = Exception,
            ConnectFailure = ConnectionFailure, DISCONNECTED = ConnectionFailure, drForbidden = ConnectionFailure,
            drInvalidData = IsApp + 1, ArqInvalido = drInvalidData,
        }

        /// <summary>
        /// The alias sets do not line up by name: StartRestartBoard equals VerifyWrite (4), while
        /// WaitRestartBoard equals Exit (5).
        /// </summary>
        public enum FirmwareStep
        {
        	None = 0,
        	Erase = 1,
        	VerifyErase = 2,
        	Write = 3,
        	VerifyWrite = 4,
        	Exit = 5,
        	VerifyExit = 6,
        	Leave = 7,
        	Abort = 8,
            // Steps of UpdateFirmwareGSM and UpdateFirmwareFXS
            NONE = None, ERASEDEV = Erase, WAITPROCESSERASEDEV = VerifyErase, WRITEDEV = Write, WAITPROCESSWRITEDEV = VerifyWrite,
            CMDLEAVEBOOTLOADER = Exit, WAITPROCESSSTATUS = VerifyExit, ENDSUCCESS = Leave, ENDERROR = Abort,
            NoAction = None, StartBootLoader = Erase, WaitEraseFinish = VerifyErase, SenddingData = Write,
            StartRestartBoard = VerifyWrite, WaitRestartBoard = Exit, BootLoaderFinished = VerifyExit, End = Leave,
        }

        #endregion

        #region Structs

        /// <summary>
        /// Pairs a result with a firmware step; DataStatus below pairs a result with a DataSteps
        /// value instead.
        /// </summary>
        [Serializable]
        public struct Status
        {
            public I2CDataStructs.Returns Returns;
            public I2CDataStructs.FirmwareStep Action;
            public int Posistion;
            public String Reason;
        }
        [Serializable]
        public struct DataStatus
        {
            public I2CDataStructs.Returns Returns;
            public I2CDataStructs.DataSteps Action;
            public int Posistion;
            public String Reason;
        }

        [Serializable]
        public struct GSMChannel
        {
            public int Index;
            public byte Status_BYTE;
            public string Status_STR;
            public byte OP_BYTE;
            public string OP_STR;

        }
        #endregion

        /// <summary>
        /// Collects the bytes of a reply; ReceivedDataArray copies the list into a new array on
        /// each read and throws while ReceivedDataList is null, as it is after Clear.
        /// </summary>
        [Serializable]
        public class IICDataStatus
        {
            public List<Byte> ReceivedDataList;
            public byte[] ReceivedDataArray
            {
                get
                {
                    return ReceivedDataList.ToArray();
                }
            }
            public int ExpectedData;
            public bool CanProcced = false;

            public byte[] DataPointer;

            public Type BoardType;

            /// <summary>
            /// Resets CanProcced and drops both buffers; ExpectedData and BoardType keep their
            /// values.
            /// </summary>
            public void Clear()
            {
                CanProcced = false;
                if (ReceivedDataList != null)
                {
                    ReceivedDataList.Clear();
                    ReceivedDataList = null;
                }

                DataPointer = null;
            }
        }
    }

    /// <summary>
    /// Byte 1 of an I2C reply (the board's return code, GSMConstants.Retornos) and the ExpectedData that waits for it;
    /// a command the form awaits without ExpectedData (set SIM in use, reset minute count) is answered with its own code.
    /// </summary>
    public enum LabelAddress : byte
    {
        /// <summary>
        /// Same value as GSMConstants.Retornos.Status and Commands.Status.
        /// </summary>
        GSM_STATUS_LABEL_ADDRESS = 0x05,
        /// <summary>
        /// Takes the value 0x1E of GSMConstants.Commands.SetUsedSimCard.
        /// </summary>
        READ_WRITE_LABEL_ADDRESS = GSMConstants.Commands.SetUsedSimCard,
        /// <summary>
        /// Same values as Retornos.UsedSIMCard and Retornos.AvaliableOP on the next line.
        /// </summary>
        SIM_UTILIZADO = 0x16,
        SIM_AVALIAVEL = 0x17,
        /// <summary>
        /// Each pair of names on these two lines shares one value.
        /// </summary>
        DDR_SIM_ERROR_RESET = 0x21, SIM_ERROR_RESET = DDR_SIM_ERROR_RESET,
        DDR_SIM_REIDENTIFY = 0x22, SIM_REIDENTIFY = DDR_SIM_REIDENTIFY,
        /// <summary>
        /// Takes the value 0x3C of GSMConstants.Commands.ResetMinuteCounterSIM.
        /// </summary>
        RESET_LABEL_ADDRESS = GSMConstants.Commands.ResetMinuteCounterSIM,
    }
}
