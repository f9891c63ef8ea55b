using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrorel.ProtocolControl.M3C
{
    /// <summary>
    /// Enums and structs that track the steps and results of talking to a board.
    /// </summary>
    public class I2CDataStructs
	{
		#region Enums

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
            /// <summary>
            /// Values from 0x02 up to 0x0E run in sequence; the explicit values go on from 0x0F so
            /// the numbering has no gap.
            /// </summary>
            SetMinuteControlConfig = 0x0F,
            GetMinuteControlConfig = 0x10,
            ResetMinuteControl = 0x11,
            GetLeftingMinutes = 0x12,
		}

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
        }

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
            
        }

        #endregion

        #region Structs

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

        [Serializable]
        public class IICDataStatus
        {
            public List<Byte> ReceivedDataList;
            /// <summary>
            /// Throws when ReceivedDataList is null, and it is null after Clear.
            /// </summary>
            public byte[] ReceivedDataArray
            {
                get
                {
                    byte[] result = ReceivedDataList.ToArray();
                    return result;
                }
            }
            public int ExpectedData;
            public bool CanProcced = false;

            public byte[] DataPointer;

            public Type BoardType;

            /// <summary>
            /// Resets state before another exchange; the list is set to null, so it must be built
            /// again before use.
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
}
