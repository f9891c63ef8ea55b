/*
 * Keeps a call's endpoints, GSM id and type with its creation, start and stop timestamps, and
 * prints them as one fixed-width line. It has no termination reason, channel or finalize event, so
 * the elapsed time always runs from Start to Stop. Start and then Stop must run before
 * GetConstructedLine gives a meaningful time and duration.
 */
using System;
using Lanrorel.RecUtils;

namespace Lanrorel.ChannelControl
{
    public class CallRegister
    {

        private string _source = "";
        private string _destiny = "";
        private string _gsm = "";
        private StatusConstantes.TypeCall _type;

        private DateTime _creation;
        private DateTime _dateStart;
        private DateTime _dateStop;

        public CallRegister()
        {
            
        }

        /// <summary>
        /// This overload leaves the creation time at its default DateTime value.
        /// </summary>
        public CallRegister( string src, string dst, StatusConstantes.TypeCall type )
        {
            _source = src;
            _destiny = dst;
            _type = type;
        }

        public CallRegister( string src, string dst, string gsm, StatusConstantes.TypeCall type )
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
        public DateTime CreationTime { get { return _creation; } }
        public DateTime StartTime { get { return _dateStart; } }
        public DateTime StopTime { get { return _dateStop; } }

        public bool IsRunning { get; private set; }

        public void Start()
        {
            _dateStart = DateTime.Now;
            IsRunning = true;
        }

        public void Stop()
        {
            _dateStop = DateTime.Now;
            IsRunning = false;
        }

        public string GetConstructedLine()
        {
            string src = _source.PadRight( 20, ' ' );
            string dst = _destiny.PadRight( 20, ' ' );
            string gsm = _gsm.PadRight( 5, ' ' );
            string time = _dateStart.ToString( "dd/MM/yyyy HH:mm:ss" );

            TimeSpan elap = GetElapsed();
            string elapsed = elap.Hours.ToString( "00" ) + ":" + elap.Minutes.ToString( "00" ) + ":" + elap.Seconds.ToString( "00" );

            // Source and destiny are padded to 20 and the GSM id to 5, with no separator between
            // them, so a value at or over its width runs into the next field. Only the start time
            // and elapsed time are split by a space, and elapsed drops any whole days.
            return String.Format( "{0}{1}{2}{3} {4}", src, dst, gsm, time, elapsed );
        }

        /// <summary>
        /// Before Stop runs the stop time is the default value, so the difference is negative; any
        /// exception gives a zero TimeSpan.
        /// </summary>
        public TimeSpan GetElapsed()
        {
            try
            {
                return _dateStop - _dateStart;
            }
            catch( Exception )
            {
                return new TimeSpan();
            }
        }

    }
}
