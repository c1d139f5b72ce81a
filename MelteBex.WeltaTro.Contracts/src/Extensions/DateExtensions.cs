/*
 * Converts between date strings and DateTime values: ToDate parses the "u" universal pattern
 * first, then any format the current culture accepts. ToUTCDateString renders UTC in "u" form, and
 * ToLocalDateString re-renders a parsed date in local time.
 */
using System;
using System.Globalization;

namespace MelteBex.WeltaTro.Contracts.Extensions
{
    public static class DateExtensions
    {
        public static string ToLocalDateString(this string value, string defaultValue = null)
        {
            // Parsing uses the current culture, and only a result whose Kind is Utc is shifted to
            // local time before formatting.
            if (DateTime.TryParse(value, null, DateTimeStyles.AdjustToUniversal, out DateTime output))
            {
                if (output.Kind == DateTimeKind.Utc)
                {
                    output = output.ToLocalTime();
                }
                return output.ToString();
            }
            else
            {
                // Unparseable input with no default is returned as given.
                if (defaultValue == null)
                {
                    defaultValue = value;
                }
                return defaultValue;
            }
        }

        public static string ToUTCDateString(this DateTime value)
        {
            // DateTime.MinValue, which ToDate yields when parsing fails, becomes an empty string.
            if (value > DateTime.MinValue)
            {
                if (value.Kind != DateTimeKind.Utc)
                {
                    value = value.ToUniversalTime();
                }
                return value.ToString("u");
            }
            return string.Empty;
        }

        public static string ToUTCDateString(this string value)
        {
            return value.ToDate().ToUTCDateString();
        }

        public static DateTime ToDate(this string value)
        {
            if (DateTime.TryParseExact(value, "u", null, DateTimeStyles.AdjustToUniversal, out DateTime output))
            {
                return output;
            }
            else if (DateTime.TryParse(value, null, DateTimeStyles.AdjustToUniversal, out output))
            {
                return output;
            }
            else
            {
                return DateTime.MinValue;
            }
        }
    }
}
