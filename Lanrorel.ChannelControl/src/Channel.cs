/*
 * Tracks one GSM channel: its status, a three-entry history of status changes, call counters, the
 * provider of each of its two SIMs, the attached E1 channel and the current Call. UpdateStatus
 * drives it: each change of status may start or stop the Call and is pushed into the history.
 * ParseHyst then counts finished in and out calls from the last three statuses. StartNewCall
 * creates the Call and subscribes to its FinalizeCall, which this class re-raises with its ID. The
 * event is not serialized, so handlers must be attached again after deserialization.
 */
using System;
using Lanrorel.RecUtils;

namespace Lanrorel.ChannelControl
{
    /// <summary>
    /// Possui duas SIM's (1 e 2), acessadas através de ActiveSIM e InactiveSIM (ou SIM1 e SIM2). Todos os métodos
    /// se referem a SIM ativa. Métodos que alteram o estado relacionado a SIM ativa ou instancias específicas das
    /// SIM's levam o nome SIMx, onde X é o ID da SIM (1,2).
    /// </summary>
    [Serializable]
    public class Channel
    {
        /// <summary>
        /// Return codes of ParseHyst, one per recognised status sequence; 0 means no match.
        /// </summary>
        private const byte xIncInCall = 1;
        private const byte xIncOutCall = 2;
        private const byte xIncInAutoTeste = 3;
        private const byte xIncOutAutoTeste = 4;

        public long CountInCalls;
        public long CountOutCalls;
        public long CountAutoTesteInCalls;
        public long CountAutoTesteOutCalls;
        public long CallsToDo;

        public int GroupID = 1;
        public string Number = "";
        public byte LastStatus = (byte)StatusConstantes.ChannelStatus.IDLE;
        public byte CurrentStatus = (byte)StatusConstantes.ChannelStatus.IDLE;
        /// <summary>
        /// Last three statuses, oldest at index 0, shifted by InsertStatus and read by ParseHyst.
        /// </summary>
        public byte[] StatusHyst = new byte[3];

        public bool MainGroup;
        public int Company;

        /// <summary>
        /// -1 means no E1 channel is attached.
        /// </summary>
        private int _E1ChannelAtached = -1;
        /// <summary>
        /// 0 selects SIM1 and any other value SIM2 in ActiveSIM, InactiveSIM and GetOP.
        /// </summary>
        private byte _activeSim;

        private Call _call;

        public Channel( int ID, byte status = (byte)StatusConstantes.ChannelStatus.IDLE)
        {
            this.ID = ID;
            LastStatus = status;
            CurrentStatus = status;
            UpdateEnumStatus(status);
        }

        public int ID { get; private set; }
        public int ProviderSIM1 { get; private set; }
        public int ProviderSIM2 { get; private set; }
        /// <summary>
        /// Returns the provider value of the selected SIM, not a SIM number.
        /// </summary>
        public int ActiveSIM { get { return _activeSim == 0 ? ProviderSIM1 : ProviderSIM2; } }
        public int InactiveSIM { get { return _activeSim == 0 ? ProviderSIM2 : ProviderSIM1; } }
        public Call Call { get { return _call; } }
        public int AtachedE1 { get { return _E1ChannelAtached; } }

        [field: NonSerialized]
        public event EventsAndDelegates.ChannelFinalizeCall FinalizeCall;


        /// <summary>
        /// When only pr1 is given, SIM2's provider is set to -1 and SIM1 becomes active.
        /// </summary>
        public void UpdateProviderStatus(int pr1, int pr2 = -1, int active = 0)
        {
            ProviderSIM1 = pr1;
            ProviderSIM2 = pr2;
            _activeSim = ( byte ) active;
        }

        public void UpdateUsedProvider(int active)
        {
            _activeSim = ( byte ) active;
        }

        public int GetOP()
        {
            return _activeSim == 0 ? ProviderSIM1 : ProviderSIM2;
        }

        #region Status & Calls

        /// <summary>
        /// Does nothing when the status is unchanged; otherwise the old status moves to LastStatus
        /// before the call, history and counters are updated. Any exception is swallowed, keeping
        /// whatever changes were already made.
        /// </summary>
        public void UpdateStatus( byte status )
        {
            try
            {
                if( status != CurrentStatus )
                {
                    LastStatus = CurrentStatus;
                    CurrentStatus = status;
                    UpdateEnumStatus(status);

                    // Start stamps the answer time that SUCCESS lines and elapsed times use.
                    if( CurrentStatus == (int) StatusConstantes.ChannelStatus.TALKING )
                    {
                        if( _call != null )
                            _call.Start();
                    }

                    // Leaving a transient state for an idle one ends the call: SUCCESS if it had
                    // been TALKING, TIMEOUT otherwise. Stop fires FinalizeCall before the
                    // reference is cleared, so handlers still receive the call.
                    if( StatusConstantes.IsIdleState( CurrentStatus ) && StatusConstantes.IsTransientState( LastStatus ) )
                    {
                        if( _call != null )
                        {                           
                            if( LastStatus == (int)StatusConstantes.ChannelStatus.TALKING )
                            {
                                _call.Stop( StatusConstantes.TerminationType.SUCCESS );
                                _call = null;
                            }
                            else
                            {
                                _call.Stop( StatusConstantes.TerminationType.TIMEOUT );
                                _call = null;
                            }
                        }
                    }

                    InsertStatus(CurrentStatus);
                    // The return code is discarded here; only the counters it bumps matter. For
                    // example, DIALING, TALKING, IDLE in the history adds one out call.
                    ParseHyst();

                    if( LastStatus != CurrentStatus )
                    {
                        // Leaving TALKINGBOOT counts an auto-test in call and leaving DIALINGBOOT
                        // an auto-test out call; the two checks above exclude DIALING-to-TALKING
                        // and RINGING-to-TALKING.
                        if( (LastStatus != (int)StatusConstantes.ChannelStatus.DIALING) || (CurrentStatus != (int)StatusConstantes.ChannelStatus.TALKING) )
                        {
                            if( (LastStatus != (int) StatusConstantes.ChannelStatus.RINGING ) || (CurrentStatus != (int)StatusConstantes.ChannelStatus.TALKING) )
                            {
                                if( LastStatus == (int)StatusConstantes.ChannelStatus.TALKINGBOOT && CurrentStatus != (int)StatusConstantes.ChannelStatus.TALKINGBOOT )
                                    CountAutoTesteInCalls++;
                                else if( LastStatus == (int)StatusConstantes.ChannelStatus.DIALINGBOOT && CurrentStatus != (int)StatusConstantes.ChannelStatus.DIALINGBOOT )
                                    CountAutoTesteOutCalls++;
                            }
                        }
                    }
                }
            }
            catch( Exception ) { }
        }

        public long GetOutCallsCount()
        {
            return CountOutCalls;
        }
        public long GetInCallsCount()
        {
            return CountInCalls;
        }

        /// <summary>
        /// Shifts the history left, dropping the oldest entry: [A,B,C] with D inserted becomes
        /// [B,C,D].
        /// </summary>
        public void InsertStatus( byte st )
        {
            try
            {
                StatusHyst[0] = StatusHyst[1];
                StatusHyst[1] = StatusHyst[2];
                StatusHyst[2] = st;
            }
            catch( Exception )
            {

            }
        }

        /// <summary>
        /// Checks run in order and the first match wins. DIALING, TALKING, then anything but
        /// TALKING counts an out call; RINGING, TALKING, then anything but TALKING counts an in
        /// call. So a call is counted when it leaves TALKING, not when it is answered. The two
        /// auto-test patterns only return their codes and change no counter.
        /// </summary>
        public byte ParseHyst()
        {
            if( (StatusHyst[0] == (int)StatusConstantes.ChannelStatus.DIALING)
                && (StatusHyst[1] == (int)StatusConstantes.ChannelStatus.TALKING)
                && (StatusHyst[2] != (int)StatusConstantes.ChannelStatus.TALKING) )
            {
                CountOutCalls++;
                return xIncOutCall;
            }
            if( (StatusHyst[0] == (int)StatusConstantes.ChannelStatus.RINGING) 
                && (StatusHyst[1] == (int)StatusConstantes.ChannelStatus.TALKING)
                && (StatusHyst[2] != (int)StatusConstantes.ChannelStatus.TALKING) )
            {
                CountInCalls++;
                return xIncInCall;
            }
            if( (StatusHyst[0] == (int)StatusConstantes.ChannelStatus.TALKINGEND) 
                && (StatusHyst[1] == (int)StatusConstantes.ChannelStatus.DIALINGBOOT) 
                && (StatusHyst[2] == (int)StatusConstantes.ChannelStatus.SIMEND) )
            {
                return xIncOutAutoTeste;
            }
            if( (StatusHyst[0] == (int)StatusConstantes.ChannelStatus.SIMEND) 
                && (StatusHyst[1] == (int)StatusConstantes.ChannelStatus.TALKINGBOOT)
                && (StatusHyst[2] != (int)StatusConstantes.ChannelStatus.TALKINGBOOT) )
            {
                return xIncInAutoTeste;
            }
            return 0;
        }

        public void ResetCount()
        {
            CountInCalls = 0;
            CountOutCalls = 0;
            CountAutoTesteInCalls = 0;
            CountAutoTesteOutCalls = 0;
            CallsToDo = 0;
        }

        /// <summary>
        /// Also forwards the channel to the current call, if any; a call started later gets it from
        /// StartNewCall.
        /// </summary>
        public void AtachToChannel( int channel )
        {
            _E1ChannelAtached = channel;
            if( _call != null )
                _call.AtachToChannel( channel );
        }

        /// <summary>
        /// Only the channel's own record is cleared; the current Call keeps the channel it was
        /// given.
        /// </summary>
        public void DetachFromChannel()
        {
            _E1ChannelAtached = -1;
        }

        /// <summary>
        /// Call may contain the E1 channel attached to the GSM when this is killing E1 calls.
        /// </summary>
        public void StartNewCall( string src, string dst, StatusConstantes.TypeCall type )
        {
            // In the 100% auto case this call may remain alive forever...
            if( _call == null || _call.CallType != StatusConstantes.TypeCall.AUTOTESTE )
            {
                // A current non-auto-test call is replaced here without being stopped, so it
                // raises no FinalizeCall; the new call's GSM id comes from this channel's ID.
                _call = new Call( src, dst, GetGSMID() , type);
                _call.FinalizeCall += CallOnFinalizeCall;
            }
            // Runs for a kept auto-test call as well as for a new one.
            if( _E1ChannelAtached != -1 )
                _call.AtachToChannel( _E1ChannelAtached );
        }

        /// <summary>
        /// Relays the finished call together with this channel's ID.
        /// </summary>
        private void CallOnFinalizeCall( Call call )
        {
            if( FinalizeCall != null )
                FinalizeCall( ID, call );
        }

        /// <summary>
        /// Stops and drops the call only when it has started and a reason is given; a null reason
        /// or an unanswered call leaves it in place.
        /// </summary>
        public void StopCurrentCall( StatusConstantes.TerminationType? type )
        {
            if( _call == null )
                return;
            if( _call.IsRunning && type.HasValue )
            {
                _call.Stop( type.Value );
                _call = null;
            }
        }

        #endregion

        /// <summary>
        /// One-based two-digit id: ID 0 gives "01", ID 11 gives "12".
        /// </summary>
        private string GetGSMID()
        {
            return ( ID + 1 ).ToString( "00" );
        }

        /// <summary>
        /// SUCCESS when either of the last two statuses is TALKING, otherwise TIMEOUT;
        /// StopCurrentCall still leaves a call that never started.
        /// </summary>
        public void InformDisconnection()
        {
            if( LastStatus == (int)StatusConstantes.ChannelStatus.TALKING || CurrentStatus == (int)StatusConstantes.ChannelStatus.TALKING )
                StopCurrentCall( StatusConstantes.TerminationType.SUCCESS );
            else
                StopCurrentCall( StatusConstantes.TerminationType.TIMEOUT);
        }

        /// <summary>
        /// Routes the value through the Status setter, which only writes when it differs from
        /// CurrentStatus.
        /// </summary>
        private void UpdateEnumStatus(byte val)
        {
            try
            {
                Status = (StatusConstantes.ChannelStatus) val;
            }
            catch( Exception )
            {
                
            }
        }

        /// <summary>
        /// The setter changes only LastStatus and CurrentStatus; unlike UpdateStatus it leaves the
        /// history, counters and call untouched.
        /// </summary>
        public StatusConstantes.ChannelStatus Status
        {
            set
            {
                if( (byte)value != CurrentStatus )
                {
                    LastStatus = CurrentStatus;
                    CurrentStatus = (byte)value;
                }
            }
            get
            {
                return (StatusConstantes.ChannelStatus)CurrentStatus;
            }
        }
    }
}
