using System;

namespace EvteRex.Extensions
{
    /// <summary>
    /// Name spcae to store general extension methods.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// defines format types for string version of time span.
        /// </summary>
        public enum TimeFormat
        {
            /// <summary>
            /// hours:minutes:seconds
            /// </summary>
            HHmmss,
            /// <summary>
            /// hours:minutes:seconds:milliseconds
            /// </summary>
            HHmmssfff
        }

        /// <summary>
        /// Converts a timespan to a user presentable string.
        /// </summary>
        /// <param name="span"></param>
        /// <param name="timeFormat"></param>
        /// <returns></returns>
        public static string ToString(this TimeSpan span, TimeFormat timeFormat)
        {
            // Any value other than HHmmssfff gets the shorter format.
            if(timeFormat == TimeFormat.HHmmssfff)
            {
                // Hours are whole total hours, so days fold in: 1 day 2 h 3 min 4.005 s gives
                // 26:03:04.005. Over 99 hours the field widens. Milliseconds follow a dot.
                return Math.Floor(span.TotalHours).ToString("00") + ":" +
                    span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00") + "." + span.Milliseconds.ToString("000");
            }
            else
            {
                return Math.Floor(span.TotalHours).ToString("00") + ":" +
                    span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
            }
        }
    }
}
