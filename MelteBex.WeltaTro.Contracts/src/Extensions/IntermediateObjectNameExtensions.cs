/*
 * Reads and writes properties addressed by name only, using the empty namespace, and converts text
 * to a requested type. The generic readers funnel into one converting overload, which returns the
 * default for a missing value or one that fails conversion.
 */
using System;
using System.Globalization;

namespace MelteBex.WeltaTro.Contracts.Extensions
{
    /// <summary>
    /// Property access by name alone: the property lives in the empty namespace, the one the two-string
    /// form of <see cref="IReadOnlyIntermediateObject.GetPropertyValue"/> addresses. Values that are
    /// missing or do not parse give the default.
    /// </summary>
    public static class IntermediateObjectNameExtensions
    {
        public static bool GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, bool defaultValue, bool ignoreNonExistentProperty = false)
        {
            return obj.GetPropertyValue(name, string.Empty, defaultValue);
        }

        public static T GetPropertyValue<T>(this IIntermediateObject obj, string name, T defaultValue)
            where T : struct, Enum
        {
            return obj.GetPropertyValue(name, string.Empty, defaultValue);
        }

        public static string GetPropertyValue(this IReadOnlyIntermediateObject obj, string name)
        {
            return obj.GetPropertyValue(name, string.Empty);
        }

        public static T GetPropertyValue<T>(this IReadOnlyIntermediateObject obj, string name)
        {
            return obj.GetPropertyValue<T>(name, string.Empty);
        }

        public static T GetPropertyValue<T>(this IReadOnlyIntermediateObject obj, string name, string @namespace)
        {
            // With default(T) a missing property gives 0 for int and null for string or int?, so a
            // nullable T is the way to tell missing from zero.
            return obj.GetPropertyValue(name, @namespace, default(T));
        }

        /// <summary>Reads a value of any simple type (string, bool, numbers, enums).</summary>
        public static T GetPropertyValue<T>(this IReadOnlyIntermediateObject obj, string name, string @namespace, T defaultValue)
        {
            var value = obj.GetProperty(name, @namespace).Value;
            if (value == null)
                return defaultValue;
            // For int? the text is converted to int, and the boxed int then unboxes to int? in the
            // cast below.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                // Convert.ChangeType parses integers without group separators, so "1,234" read as
                // int gives the default here, unlike the typed readers in
                // IntermediateObjectExtensions.
                return (T)(type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
            catch (Exception e) when (e is FormatException or ArgumentException or InvalidCastException or OverflowException)
            {
                // Only the listed exception types fall back; any other exception from the
                // conversion propagates.
                return defaultValue;
            }
        }

        public static IIntermediateObject AddOrUpdateProperty(this IIntermediateObject obj, string name, string value)
        {
            return obj.AddOrUpdateProperty(name, string.Empty, value);
        }
    }
}
