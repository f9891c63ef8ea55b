/*
 * Records one call's endpoints, type, GSM id and E1 channel, and timestamps its creation, start
 * and stop. It renders the call as a fixed-width or semicolon-separated line. The owner calls
 * Start when the call is answered and Stop with a termination reason when it ends. Stop raises
 * FinalizeCall so the owner can store the call. The reason given to Stop decides which timestamps
 * the line and the elapsed time use: the start time for SUCCESS, the creation time for any other
 * reason.
 */
using System;
using Lanrorel.RecUtils;

namespace Lanrorel.ChannelControl
{
    public class Call
    {

        /// <summary>
        /// Raised synchronously by Stop after the stop time and reason are stored, so handlers
        /// already see both, with this call as argument.
        /// </summary>
        public event EventsAndDelegates.CallFinalizeDelegate FinalizeCall;

        private string _source = "";
        private string _destiny = "";
        private string _gsm = "";
        private StatusConstantes.TypeCall _type; 

        private DateTime _creation;
        private DateTime _dateStart;
        private DateTime _dateStop;
        private StatusConstantes.TerminationType _finalizationType;

        private byte gsmChannel = 255;
        /// <summary>
        /// 255 marks an unattached channel; GetChannelAtached turns it into -1 and the line
        /// builders into "99".
        /// </summary>
        private byte e1Channel = 255;


        public Call()
        {
            
        }

        /// <summary>
        /// This overload leaves the creation time at its default DateTime value, which non-SUCCESS
        /// lines and elapsed times read.
        /// </summary>
        public Call( string src, string dst, StatusConstantes.TypeCall type )
        {
            _source = src;
            _destiny = dst;
            _type = type;
        }

        public Call( string src, string dst, string gsm, StatusConstantes.TypeCall type )
        {
            _source = src;
            _destiny = dst;
            _gsm = gsm;
            _type = type;
            _creation = DateTime.Now;
        }

        public string Source { get { return _source; } }
        public string Destiny { get { return _destiny; } }
        public string GSMChannel { get { return _gsm; } }
        public StatusConstantes.TypeCall CallType { get { return _type; } }
        public DateTime CreationTime { get { return _creation; } }
        public DateTime StartTime { get { return _dateStart; } }
        public DateTime StopTime { get { return _dateStop; } }
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Returns the zero-based E1 channel, or -1 while none is attached.
        /// </summary>
        public int GetChannelAtached()
        {
            if( e1Channel == 0xff )
                return -1;
            return e1Channel;
        }

        public void Start()
        {
            _dateStart = DateTime.Now;
            IsRunning = true;
        }

        public void Stop( StatusConstantes.TerminationType termination_reason )
        {
            _dateStop = DateTime.Now;
            _finalizationType = termination_reason;
            IsRunning = false;
            if(FinalizeCall != null) FinalizeCall(this);
        }

        public string GetConstructedLine()
        {
            string src = _source.PadRight( 20, ' ' );
            string dst = _destiny.PadRight( 20, ' ' );
            string gsm = _gsm.PadRight( 5, ' ' );
            string disc = GetDisconnectReason().PadRight( 5, ' ' );
            // A SUCCESS call is stamped with its answer time; any other termination type uses the
            // creation time.
            string time = _finalizationType == StatusConstantes.TerminationType.SUCCESS ? _dateStart.ToString("dd/MM/yyyy HH:mm:ss") : _creation.ToString("dd/MM/yyyy HH:mm:ss");

            TimeSpan elap = GetElapsed();
            // Only the Hours, Minutes and Seconds components are printed, so a duration of a day
            // or more loses its days: 1 day 2 h 3 min 4 s gives "02:03:04".
            string elapsed = elap.Hours.ToString( "00" ) + ":" + elap.Minutes.ToString( "00" ) + ":" + elap.Seconds.ToString( "00" );

            // The stored channel is zero-based and printed one-based, so channel 4 shows as "05";
            // no channel shows as "99".
            string chan = e1Channel == 0xff ? "99" : ( e1Channel + 1 ).ToString( "00" );
            chan = chan.PadRight( 5, ' ' );

            // Source and destiny are padded to 20 and channel, GSM id and reason code to 5; longer
            // values are not cut and push the later columns right.
            return String.Format( "{0} {1} {2} {3} {4} {5} {6}", src, dst, chan, gsm, disc, time, elapsed );
        }

        /// <summary>
        /// Same fields, order and value rules as GetConstructedLine, unpadded and separated by
        /// semicolons.
        /// </summary>
        public string GetConstructedLineCSV()
        {
            string src = _source;
            string dst = _destiny;
            string gsm = _gsm;
            string disc = GetDisconnectReason();
            string time = _finalizationType == StatusConstantes.TerminationType.SUCCESS ? _dateStart.ToString( "dd/MM/yyyy HH:mm:ss" ) : _creation.ToString( "dd/MM/yyyy HH:mm:ss" );

            TimeSpan elap = GetElapsed();
            string elapsed = elap.Hours.ToString( "00" ) + ":" + elap.Minutes.ToString( "00" ) + ":" + elap.Seconds.ToString( "00" );

            string chan = e1Channel == 0xff ? "99" : ( e1Channel + 1 ).ToString( "00" );

            return String.Format( "{0};{1};{2};{3};{4};{5};{6}", src, dst, chan, gsm, disc, time, elapsed );
        }

        /// <summary>
        /// A SUCCESS call measures from answer to stop, any other from creation to stop; before
        /// Stop runs the stop time is the default value, so the result is negative. Any exception
        /// yields a zero TimeSpan.
        /// </summary>
        public TimeSpan GetElapsed()
        {
            try
            {
                if( _finalizationType == StatusConstantes.TerminationType.SUCCESS )
                    return _dateStop - _dateStart;
                else
                    return _dateStop - _creation;
            }
            catch( Exception )
            {
                return new TimeSpan();
            }
        }

        /// <summary>
        /// -1, which Channel uses for no E1 channel, leaves any earlier attachment unchanged.
        /// </summary>
        public void AtachToChannel(int channel)
        {
            if( channel != -1 )
                e1Channel = ( byte ) channel;
        }

        public void DetachFromChannel()
        {
            
        }

        /// <summary>
        /// Builds four characters: two for the call type, then two for the termination type. For
        /// example, INBOUND with SUCCESS gives "3001" and OUTBOUND with TIMEOUT gives "0005".
        /// TIMEOUT and ERROR share "05", and unlisted values give "99".
        /// </summary>
        private string GetDisconnectReason()
        {
            try
            {
                string result = "";
                switch( _type )
                {
                    case StatusConstantes.TypeCall.AUTOTESTE:
                        result += "15";
                        break;
                    case StatusConstantes.TypeCall.INBOUND:
                        result += "30";
                        break;
                    case StatusConstantes.TypeCall.OUTBOUND:
                        result += "00";
                        break;
                    default:
                        result += "99";
                        break;
                }

                switch( _finalizationType )
                {
                    case StatusConstantes.TerminationType.SUCCESS:
                        result += "01";
                        break;
                    case StatusConstantes.TerminationType.TIMEOUT:
                        result += "05";
                        break;
                    case StatusConstantes.TerminationType.ERROR:
                        result += "05";
                        break;
                    default:
                        result += "99";
                        break;
                }

                return result;
            }
            catch( Exception )
            {
                
                return "";
            }
        }
    }
}
