/*
 * String helpers covering culture-independent conversion of values to text, first-letter case
 * changes, joining that drops null or empty parts, and sharing string instances through
 * StringPool. Booleans are always written as the lower-case constants below, whichever
 * ToInvariantString overload handles them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using CommunityToolkit.HighPerformance.Buffers;

namespace MelteBex.WeltaTro.Contracts.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Lower-case forms used for booleans in place of bool.ToString, which gives True and
        /// False.
        /// </summary>
        public const string TrueString = "true";
        public const string FalseString = "false";

        #region Invariant

        public static string ToInvariantString(this object obj)
        {
#pragma warning disable CA1305 // Specify IFormatProvider
            // Boxed values are matched by runtime type, so numbers and dates format with the
            // invariant culture, e.g. 1.5 gives 1.5 even where the current culture writes 1,5.
            // Null gives null, and unlisted types fall back to their own ToString.
            return obj switch
            {
                int value => value.ToString(CultureInfo.InvariantCulture),
                string value => value,
                float value => value.ToString(CultureInfo.InvariantCulture),
                double value => value.ToString(CultureInfo.InvariantCulture),
                bool value => value ? TrueString : FalseString,
                DateTime value => value.ToString(CultureInfo.InvariantCulture),
                byte value => value.ToString(CultureInfo.InvariantCulture),
                short value => value.ToString(CultureInfo.InvariantCulture),
                long value => value.ToString(CultureInfo.InvariantCulture),
                ushort value => value.ToString(CultureInfo.InvariantCulture),
                uint value => value.ToString(CultureInfo.InvariantCulture),
                ulong value => value.ToString(CultureInfo.InvariantCulture),
                decimal value => value.ToString(CultureInfo.InvariantCulture),
                _ => obj?.ToString(),
            };
#pragma warning restore CA1305 // Specify IFormatProvider
        }

        /// <summary>
        /// Statically typed enums, bools and strings pick these more specific overloads rather than
        /// the object one; for an enum this gives the member name of a defined value.
        /// </summary>
        public static string ToInvariantString(this Enum enumeration)
        {
            return enumeration.ToString();
        }

        public static string ToInvariantString(this bool boolean)
        {
            return boolean ? TrueString : FalseString;
        }

        public static string ToInvariantString(this string @string)
        {
            return @string;
        }

        #endregion

        /// <summary>
        /// Upper-cases only the first character using invariant rules and keeps the rest, e.g.
        /// hello gives Hello. Null and empty strings come back unchanged, and a one-character
        /// string skips the slicing.
        /// </summary>
        public static string FirstLetterToUpper(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            char firstLetter = s[0];

            switch (s.Length)
            {
                case 1:
                    return firstLetter.ToString().ToUpperInvariant();
                default:
                    return string.Concat(firstLetter.ToString().ToUpperInvariant().AsSpan(), s.AsSpan(1));
            }
        }

        /// <summary>
        /// Mirror of FirstLetterToUpper: Hello gives hello, and null or empty input is returned as
        /// is.
        /// </summary>
        public static string FirstLetterToLower(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            char firstLetter = s[0];

            switch (s.Length)
            {
                case 1:
                    return firstLetter.ToString().ToLowerInvariant();
                default:
                    return string.Concat(firstLetter.ToString().ToLowerInvariant().AsSpan(), s.AsSpan(1));
            }
        }

        /// <summary>
        /// Drops null and empty entries but keeps whitespace ones, e.g. ", ".JoinNonEmpty("a", "",
        /// null, "b") gives a, b.
        /// </summary>
        public static string JoinNonEmpty(this string separator, params string[] value)
        {
            return string.Join(separator, value.Where(item => !string.IsNullOrEmpty(item)));
        }

        public static string JoinNonEmpty(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values.Where(item => !string.IsNullOrEmpty(item)));
        }

        /// <summary>
        /// Returns the shared pooled instance for the value's content, so equal strings read
        /// repeatedly share one object. Null gives null, or an empty string when
        /// nullResolvesToEmptyString is set.
        /// </summary>
        public static string FromStringPool(this string value, bool nullResolvesToEmptyString = false)
        {
            if (value != null)
            {
                return StringPool.Shared.GetOrAdd(value);
            }

            if (nullResolvesToEmptyString)
            {
                return string.Empty;
            }

            return null;
        }
    }
}
