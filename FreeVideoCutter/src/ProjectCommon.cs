/*
 * Converts between microsecond counts and HH:MM:SS.mmm strings, and checks whether a string
 * contains that shape.
 */
namespace FreeVideoCutter
{
    using System;
    using System.Text.RegularExpressions;

    class ProjectCommon
    {
        /// <summary>
        /// Units per second: times are held as microseconds, one for every ten TimeSpan ticks.
        /// </summary>
        internal const long c_timebase = 1000 * 1000;

        public static string FormatTime(long value)
        {
            // Example: 90,500,000 becomes 90.5 s and formats as 00:01:30.500. Hours is the
            // hour-of-day part, so a time of 25 h shows as 01.
            double seconds = (double)value / c_timebase;
            TimeSpan timespan = TimeSpan.FromSeconds(seconds);

            string timeString = string.Format("{0:00}:{1:00}:{2:00}.{3:000}",
                timespan.Hours, timespan.Minutes, timespan.Seconds, timespan.Milliseconds);

            return timeString;
        }

        /// <summary>
        /// 将字符串转化为long
        /// </summary>
        /// <param name="timeString">字符串要求的格式：12:12:12.000</param>
        public static long TimeToLong(string timeString)
        {
            // Unanchored, so the pattern may sit anywhere in the string; the fraction is read as
            // whole milliseconds, so .5 means 5 ms, not 500.
            Regex regx = new Regex(@"(\d{1,2}):(\d{1,2}):(\d{1,2})\.(\d{1,3})",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match match = regx.Match(timeString);
            if (match.Success)
            {
                int hour = int.Parse(match.Groups[1].Value);
                int minute = int.Parse(match.Groups[2].Value);
                int second = int.Parse(match.Groups[3].Value);
                int millisecond = int.Parse(match.Groups[4].Value);

                TimeSpan timeSpan = new TimeSpan(0, hour, minute, second, millisecond);

                // Example: 00:01:30.500 gives 905,000,000 ticks and returns 90,500,000
                // microseconds.
                return timeSpan.Ticks / 10;
            }
            else
            {
                throw new TimeFormatException();
            }
        }

        /// <summary>
        /// True exactly when TimeToLong finds a match; the parsed value is discarded.
        /// </summary>
        public static bool VerifyTimeFormat(string timeString)
        {
            bool bRet = false;
            try
            {
                TimeToLong(timeString);
                bRet = true;
            }
            catch (TimeFormatException)
            {
                bRet = false;
            }

            return bRet;
        }
    }

    class TimeFormatException : ApplicationException
    {
        public TimeFormatException()
            : base()
        {

        }
    }
}
