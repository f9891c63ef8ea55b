/*
 * Tracks a daily time window and tells whether the current moment falls inside it. The constructor
 * keeps only the clock part of its two arguments and puts both on today's date. Restart and
 * TestStart later move those clock times onto the current day. When the start hour is later than
 * the end hour, they move End forward a day, so the window can cross midnight. IsInWindow only
 * compares the clock against Start and End as they stand, so it depends on those two methods
 * having updated them.
 */
using System;

namespace Lanrorel.ChannelControl
{
    public class TimeCTRL
    {
        public struct Time
        {
            public int Hour;
            public int Minute;
            public int Second;
        }

        public Time StartTime;
        public Time EndTime;

        /// <summary>
        /// Until the constructor assigns them, both hold the default DateTime value. If the
        /// constructor throws part-way, any field not yet set keeps that value.
        /// </summary>
        public DateTime Start = new DateTime();
        public DateTime End = new DateTime();
        public TimeCTRL(DateTime startTime, DateTime endTime)
        {
            try
            {
                Start = DateTime.Now;
                // The date comes from today and the clock time from the argument. For example, an
                // argument at 08:15:00 gives today at 08:15:00, whatever date that argument
                // carried.
                Start = new DateTime(Start.Year, Start.Month, Start.Day, startTime.Hour, startTime.Minute, startTime.Second);

                End = DateTime.Now;
                End = new DateTime(End.Year, End.Month, End.Day, endTime.Hour, endTime.Minute, endTime.Second );

            }
            catch (Exception ex)
            {
                Utils.Logger.Error(ex);
            }

        }



        /// <summary>
        /// Reinicia el control temporal.
        /// </summary>
        public void Restart()
        {

            try
            {
                // Keeps the stored hour, minute and second and only replaces the date with today's
                // date.
                Start = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                     DateTime.Now.Day, Start.Hour, Start.Minute, Start.Second);

                End = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                     DateTime.Now.Day, End.Hour, End.Minute, End.Second);

                // Only hours are compared. When the start hour is later than the end hour, the
                // window runs past midnight, so End moves to the next day. Example: 22:00-06:00
                // gives today 22:00 to tomorrow 06:00, or yesterday 22:00 to today 06:00 before
                // 06:00. Equal hours, such as 10:30-10:15, are not treated this way.
                if ((Start.Hour - End.Hour) > 0)
                {
                    End = End.AddDays(1);
                    if (DateTime.Now < End.AddDays(-1))
                    {
                        Start = Start.AddDays(-1);
                        End = End.AddDays(-1);
                    }
                }

            }
            catch (Exception ex)
            {
                Lanrorel.Utils.Logger.Error(ex);
            }

        }


        public bool TestStart()
        {
            try
            {
                
                // Uses the same overnight test as Restart, then makes the in-window check itself,
                // so callers do not need to call Restart first.
                if ((Start.Hour - End.Hour) > 0)
                {
                    Start = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                         DateTime.Now.Day, Start.Hour, Start.Minute, Start.Second);

                    End = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                         DateTime.Now.Day, End.Hour, End.Minute, End.Second).AddDays(1);

                    // Before today's end, the window is the one that began yesterday.
                    if (DateTime.Now < End.AddDays(-1))
                    {
                        Start = Start.AddDays(-1);
                        End = End.AddDays(-1);
                    }

                }
                
                else
                {
                    // This is a same-day window, so both times fall on today. For example, for
                    // 09:00-17:00 at 18:00 the check below returns false.
                    Start = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                         DateTime.Now.Day, Start.Hour, Start.Minute, Start.Second);

                    End = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                         DateTime.Now.Day, End.Hour, End.Minute, End.Second);
                }

                var now = DateTime.Now;

                // Start is inclusive and End is exclusive, so at exactly 17:00 a 09:00-17:00
                // window is closed. If the end falls earlier in the same hour, as in 10:30-10:15,
                // End lies before Start and the result is false.
                return now >= Start && now < End;

            }
            catch (Exception ex)
            {
                Lanrorel.Utils.Logger.Error(ex);
                // Any exception is logged and treated as outside the window.
                return false;
            }
        }


        /// <summary>
        /// Compares against Start and End as last set, without moving them to today. After
        /// midnight, a same-day window keeps yesterday's date until Restart or TestStart runs.
        /// </summary>
        public bool IsInWindow()
        {
            try
            {
                var now = DateTime.Now;

                if (now >= Start && now < End)
                {
                    return true;
                }
                else
                {

                    return false;
                }

            }
            catch (Exception ex)
            {

                // A failure here also counts as outside the window, but unlike the other methods
                // it is not logged.
                return false;
            }






        }
    }
}
