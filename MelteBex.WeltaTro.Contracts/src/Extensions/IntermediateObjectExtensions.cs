/*
 * Reads typed values from intermediate-object properties and stores string lists in one property.
 * Each typed reader fetches the property with GetProperty and parses its Value with a
 * culture-independent parser. Lists are joined by ToStringWithDelimiters before writing and split
 * by SplitToEnumerable after reading, so the two must stay paired for any list property.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Contracts.Extensions
{
    public static class IntermediateObjectExtensions
    {
        /// <summary>
        /// Joined lists use the 0x1F control character as the delimiter, so values that contain it
        /// will split apart on read.
        /// </summary>
        private const char separator = '\x001F'; // 0x1F - INFORMATION SEPARATOR ONE

        /// <summary>
        /// Only this reader tolerates a null object and returns defaultValue for it; the overloads
        /// below call GetProperty on obj directly, so a null obj throws there.
        /// </summary>
        public static string GetPropertyValueEx(this IReadOnlyIntermediateObject intermediateObject, string name, string @namespace, string defaultValue)
        {
            if (intermediateObject != null)
            {
                return intermediateObject.GetPropertyValue(name, @namespace, defaultValue);
            }
            return defaultValue;
        }

        public static bool GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, bool defaultValue)
        {
            // These typed readers fall back to defaultValue when the stored text is missing or
            // does not parse.
            IntermediateProperty property = obj.GetProperty(name, @namespace);
            // A null Value becomes "", which fails to parse, so a missing property also gives the
            // default; bool.TryParse ignores case, so "TRUE" reads as true.
            return (bool.TryParse(property.Value ?? "", out bool value) ? value : defaultValue);
        }

        public static long GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, long defaultValue)
        {
            IntermediateProperty property = obj.GetProperty(name, @namespace);
            // NumberStyles.Any with the invariant culture allows group separators and zero
            // fractions, so "1,234" reads as 1234 and "12.00" as 12, while "12.5" or an
            // out-of-range value gives the default.
            return (long.TryParse(property.Value ?? "", System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out long value) ? value : defaultValue);
        }

        public static int GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, int defaultValue)
        {
            IntermediateProperty property = obj.GetProperty(name, @namespace);
            // A value past the int range, such as "3000000000", gives the default instead of
            // wrapping.
            return (int.TryParse(property.Value ?? "", System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out int value) ? value : defaultValue);
        }

        public static double GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, double defaultValue)
        {
            IntermediateProperty property = obj.GetProperty(name, @namespace);
            // Comma is the invariant group separator, so text such as "1,5" reads as 15, not 1.5,
            // and "1.5e3" reads as 1500.
            return (double.TryParse(property.Value ?? "", System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double value) ? value : defaultValue);
        }

        public static decimal GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, decimal defaultValue)
        {
            IntermediateProperty property = obj.GetProperty(name, @namespace);
            return (decimal.TryParse(property.Value ?? "", System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal value) ? value : defaultValue);
        }

        public static T GetPropertyValue<T>(this IIntermediateObject obj, string name, string @namespace, T defaultValue)
            where T : struct, Enum
        {
            IntermediateProperty property = obj.GetProperty(name, @namespace);
            // Names match case-insensitively, and Enum.TryParse also accepts numeric text, so "5"
            // yields (T)5 even when no member has that value.
            return (Enum.TryParse(property.Value ?? "", true, out T value) ? value : defaultValue);
        }

        /// <summary>
        /// Empty segments are skipped, so "a", a separator, another separator and then "b" gives
        /// just "a" and "b". Null or empty input gives an empty sequence.
        /// </summary>
        public static IEnumerable<string> SplitToEnumerable(this string values)
        {
            if (!String.IsNullOrEmpty(values))
            {
                var input = values.AsMemory();

                int readPos = 0;
                while (readPos < input.Length)
                {
                    // IndexOf runs on the slice starting at readPos, so separatorPos is an offset
                    // from readPos, not from the start of the string.
                    var separatorPos = input.Span.Slice(readPos).IndexOf(separator);
                    // Tracing "ab", separator, "c": the first pass finds the separator at offset
                    // 2, yields "ab" and sets readPos to 3; the second finds none, yields "c" and
                    // stops.
                    int distanceToNextSeparator = (separatorPos == -1) ? (input.Length - readPos) : separatorPos;

                    var value = input.Slice(readPos, distanceToNextSeparator);
                    if (!value.IsEmpty)
                    {
                        yield return value.ToString();
                    }
                        
                    if (separatorPos == -1)
                        break;
                    
                    // The +1 moves past the single separator character.
                    readPos += (distanceToNextSeparator + 1);
                }
            }
        }

        public static string ToStringWithDelimiters(this IEnumerable<string> values)
        {
            // String.Join writes null entries as empty segments, and SplitToEnumerable drops empty
            // segments, so null and "" entries do not survive a write and read.
            return String.Join(IntermediateObjectExtensions.separator, values.ToArray());
        }

        /// <summary>
        /// An empty default list becomes an empty string and reads back as an empty sequence.
        /// </summary>
        public static IEnumerable<string> GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, IEnumerable<string> defaultValue)
        {
            // The default list is joined before the lookup, so a stored value and the default go
            // through the same split; a null defaultValue throws here.
            string singleValue = obj.GetPropertyValue(name, @namespace, defaultValue.ToStringWithDelimiters());
            return singleValue.SplitToEnumerable();
        }

        public static IIntermediateObject AddOrUpdateProperty(this IIntermediateObject obj, string name, string @namespace, IEnumerable<string> values)
        {
            return obj.AddOrUpdateProperty(name, @namespace, values.ToStringWithDelimiters());
        }

        public static void AddOrUpdateProperty(this IntermediateObjectBuilder obj, string name, string @namespace, IEnumerable<string> values)
        {
            obj.AddOrUpdateProperty(name, @namespace, values.ToStringWithDelimiters(), null);
        }

    }
}
