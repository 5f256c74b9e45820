// Stands in for SRL.Utils.DateTimeExtensions of the SRL library. Written from this tree's
// callers: Core.Extensions.DateTimeExtensions forwards ToStringAmericanEnglishCulture(DateTime)
// and ToDateTimeAmericanEnglishCulture(string, out DateTime) here.
using System;
using System.Globalization;

namespace SRL.Utils
{
    public static class DateTimeExtensions
    {
        private static readonly CultureInfo AmericanEnglish = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// The date in the en-US general format, e.g. "3/14/2024 1:05:09 PM".
        /// </summary>
        public static string ToStringAmericanEnglishCulture(this DateTime value)
        {
            return value.ToString(AmericanEnglish);
        }

        /// <summary>
        /// Parses text written in the en-US culture; false (and DateTime.MinValue) when it does
        /// not parse.
        /// </summary>
        public static bool ToDateTimeAmericanEnglishCulture(this string value, out DateTime result)
        {
            return DateTime.TryParse(value, AmericanEnglish, DateTimeStyles.None, out result);
        }
    }
}
