using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrorel.RecUtils
{
    /// <summary>
    /// Holds the channel status byte codes, the call termination and call direction enums, and the
    /// helpers that sort a status byte into idle, transient or self-test groups.
    /// </summary>
    public class StatusConstantes
    {
        /// <summary>
        /// Each member takes its value from the byte constant of the same name, so a cast between
        /// the enum and the raw byte keeps the same number. OutOfMinutes and OutDatedProtocol have
        /// constants but no member here, so casting 253 or 254 gives an unnamed enum value.
        /// </summary>
        public enum ChannelStatus : int
        {
            Ausente = StatusConstantes.Ausente,
            Idle = StatusConstantes.Idle,
            Busy = StatusConstantes.Busy,
            InCall = StatusConstantes.InCall,
            Hangup = StatusConstantes.Hangup,
            ReqCallBack = StatusConstantes.ReqCallBack,
            CallBack = StatusConstantes.CallBack,
            RejectCall = StatusConstantes.RejectCall,
            WaitingAnswer = StatusConstantes.WaitingAnswer,
            Disabled = StatusConstantes.Disabled,
            CorpPlan = StatusConstantes.CorpPlan,
            BootLoader = StatusConstantes.BootLoader,
            Error = StatusConstantes.Error,
            AutoTeste = StatusConstantes.AutoTeste,
            AutoTesteWaitCall = StatusConstantes.AutoTesteWaitCall,
            AutoTesteReceivingCall = StatusConstantes.AutoTesteReceivingCall,
            AutoTesteCalling = StatusConstantes.AutoTesteCalling,
            AutoTesteWaitingHangup = StatusConstantes.AutoTesteWaitingHangup,

            /// <summary>
            /// MissingDateTime is 252, placed between BootLoader (240) and Error (255), so it is
            /// not part of the low-numbered call states.
            /// </summary>
            MissingDateTime = StatusConstantes.MissingDateTime,

            // Names the channel monitor uses, on the board's status bytes.
            IDLE = Idle, Livre = Idle, TALKING = InCall, DIALING = Busy, Ocupado = Busy,
            RINGING = CallBack, ChamadaEntrante = InCall, Apagar = MissingDateTime,
            Indefinido = Ausente, Desconectado = Disabled,
            SIMEND = AutoTesteWaitCall, TALKINGBOOT = AutoTesteReceivingCall,
            DIALINGBOOT = AutoTesteCalling, TALKINGEND = AutoTesteWaitingHangup
        }

        #region Channel Status
        /// <summary>
        /// Status de canal ausente
        /// </summary>
        public const byte Ausente = 0;
        /// <summary>
        /// Canal disponível
        /// </summary>
        public const byte Idle = 1;
        /// <summary>
        /// Canal solicitado
        /// </summary>
        public const byte Busy = 2;
        /// <summary>
        /// Canal está em chamada
        /// </summary>
        public const byte InCall = 3;
        /// <summary>
        /// Canal está desligando
        /// </summary>
        public const byte Hangup = 4;
        /// <summary>
        /// Canal aguardando retorno
        /// </summary>
        public const byte ReqCallBack = 5;
        /// <summary>
        /// Canal recebendo a chamada
        /// </summary>
        public const byte CallBack = 6;
        /// <summary>
        /// Canal recusa uma chamada de retorno
        /// </summary>
        public const byte RejectCall = 7;
        /// <summary>
        /// Canal aguardando rediscagem de uma redirecionada
        /// </summary>
        public const byte WaitingAnswer = 8;
        /// <summary>
        /// Canal desativado
        /// </summary>
        public const byte Disabled = 16;
        /// <summary>
        /// Canal do tipo Corp
        /// </summary>
        public const byte CorpPlan = 17;
        /// <summary>
        /// Canal entrando em modo de rotina de autoteste
        /// </summary>
        public const byte AutoTeste = 18;
        /// <summary>
        /// Canal executando rotina de autoteste, aguardando chamada
        /// </summary>
        public const byte AutoTesteWaitCall = 19;
        /// <summary>
        /// Canal executando rotina de autoteste, recebendo chamada
        /// </summary>
        public const byte AutoTesteReceivingCall = 20;
        /// <summary>
        /// Canal executando rotina de autoteste, com chamada emitindo chamada
        /// </summary>
        public const byte AutoTesteCalling = 21;
        /// <summary>
        /// Canal executando rotina de autoteste, aguardando hangup
        /// </summary>
        public const byte AutoTesteWaitingHangup = 22;

        /// <summary>
        /// FPGA em BootLoader
        /// </summary>
        public const byte BootLoader = 240;


        /// <summary>
        /// A data e hora ainda não foram inicializadas
        /// </summary>
        public const byte MissingDateTime = 252;

        /// <summary>
        /// Os minutos-dia terminaram
        /// </summary>
        public const byte OutOfMinutes = 253;

        /// <summary>
        /// O protocolo do driver não bate com o da FPGA
        /// </summary>
        public const byte OutDatedProtocol = 254;

        /// <summary>
        /// Status de erro
        /// </summary>
        public const byte Error = 255;
        #endregion

        /// <summary>
        /// Member numbers are explicit, so reordering the members does not change the stored or
        /// exchanged values.
        /// </summary>
        public enum TerminationType : int
        {
            UnAnswered = 0,
            Answered = 1,
            UnableToCall = 2,
            SUCCESS = Answered, TIMEOUT = UnAnswered, ERROR = UnableToCall
        }


        /// <summary>
        /// The numbering matches Logger.CallType for In and Out, but value 2 means CallBack here
        /// and Redirection there.
        /// </summary>
        public enum TypeCall : int
        {
            In = 0,
            Out = 1,
            CallBack = 2,
            INBOUND = In, Incoming = In, OUTBOUND = Out, Outgoing = Out, Transfer = CallBack,
            AUTOTESTE = 3
        }
        /// <summary>
        /// True for states where the channel takes no call activity. Ausente, CallBack, Disabled,
        /// CorpPlan and BootLoader count as idle.
        /// </summary>
        public static Boolean IsIdleState(byte d)
        {
            // BootLoader is in both this list and the IsTransientState list, so a channel in
            // bootloader answers true to both checks.
            List<byte> lst = new List<byte>() {StatusConstantes.Ausente
                                           , StatusConstantes.Idle
                                           , StatusConstantes.CallBack
                                           , StatusConstantes.Disabled
                                           , StatusConstantes.CorpPlan
                                           , StatusConstantes.BootLoader};

            return lst.Contains(d);
        }
        /// <summary>
        /// True for states inside a call in progress, from Busy through WaitingAnswer, plus
        /// BootLoader. RejectCall is not in any of the three groups.
        /// </summary>
        public static Boolean IsTransientState(byte d)
        {
            List<byte> lst = new List<byte>() {StatusConstantes.Busy
                                           , StatusConstantes.InCall
                                           , StatusConstantes.Hangup
                                           , StatusConstantes.ReqCallBack
                                           , StatusConstantes.WaitingAnswer
                                           , StatusConstantes.BootLoader};

            return lst.Contains(d);
        }
        /// <summary>
        /// True only for the five self-test codes, 18 to 22. A new self-test state has to be added
        /// here or it will be treated as an ordinary status.
        /// </summary>
        public static Boolean IsTempState(byte d)
        {
            List<byte> lst = new List<byte>() {StatusConstantes.AutoTeste
                                           , StatusConstantes.AutoTesteWaitCall
                                           , StatusConstantes.AutoTesteReceivingCall
                                           , StatusConstantes.AutoTesteCalling
                                           , StatusConstantes.AutoTesteWaitingHangup};

            return lst.Contains(d);
        }
    }
}
