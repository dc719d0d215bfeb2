/*
 * Converts between DateTime, Unix seconds and the fixed text form dd/MM/yyyy HH:mm:ss, formats
 * durations for display and checks whether a delay has elapsed.
 */
using System;
using System.Globalization;

namespace Common.Date
{
    public static class DateTimeHelper
    {
        private const string DateFormat = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// Built with unspecified Kind. DateTime subtraction ignores Kind, so passing a local time
        /// yields seconds shifted by the local UTC offset.
        /// </summary>
        private static readonly DateTime UnixBaseDateTime = new DateTime(1970, 1, 1, 0, 0, 0);
        private static readonly CultureInfo Provider = CultureInfo.InvariantCulture;

        public static long GetUnixTimestamp()
        {
            // The long cast drops the fractional second.
            return (long) (DateTime.UtcNow - UnixBaseDateTime).TotalSeconds;
        }

        public static long ToUnixTimestamp(DateTime dateTime)
        {
            return (long) (dateTime - UnixBaseDateTime).TotalSeconds;
        }
        
        public static long ToUnixTimestamp(string dateTime)
        {
            return (long) (ToDateTime(dateTime) - UnixBaseDateTime).TotalSeconds;
        }

        public static string ToString(DateTime dateTime)
        {
            return dateTime.ToString(DateFormat, Provider);
        }

        public static DateTime ToDateTime(string dateTime)
        {
            // ParseExact with the invariant culture throws FormatException on any text not exactly
            // in DateFormat.
            return DateTime.ParseExact(dateTime, DateFormat, Provider);
        }

        public static string GetHumanReadableDuration(long durationInSeconds)
        {
            // 59 gives "59s", 125 gives "2:05", and 3725 goes through TimeSpan to "01:02:05".
            if (durationInSeconds < 60)
            {
                return $"{durationInSeconds}s";
            }
            else if (durationInSeconds < 3600)
            {
                return $"{durationInSeconds / 60}:{durationInSeconds % 60:00}";
            }
            else
            {
                return TimeSpan.FromSeconds(durationInSeconds).ToString();
            }
        }

        public static bool IsDelayPassed(long lastTimestamp, long delayInSeconds)
        {
            // Strict comparison: with lastTimestamp 1000 and delay 60, the result turns true once
            // the current timestamp reaches 1061.
            return lastTimestamp + delayInSeconds < GetUnixTimestamp();
        }
    }
}
