/*
 * Forwards both extension methods unchanged to SRL.Utils.DateTimeExtensions, and the Obsolete
 * attribute marks every use of this class as obsolete.
 */
using System;

namespace Core.Extensions
{
	[Obsolete("Use SRL.utils.DateTimeExtensions")]
	public static class DateTimeExtensions
	{
		public static string ToStringAmericanEnglishCulture(this DateTime value) =>
			SRL.Utils.DateTimeExtensions.ToStringAmericanEnglishCulture(value);

		public static bool ToDateTimeAmericanEnglishCulture(this string value, out DateTime result) =>
			SRL.Utils.DateTimeExtensions.ToDateTimeAmericanEnglishCulture(value, out result);
	}
}
