using System;

namespace MelteBex.WeltaTro.Contracts.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Translation of a object to an enum value
        /// </summary>
        /// <typeparam name="T">Type of ENUM</typeparam>
        /// <param name="valueToParse">String value to convert to an enum value</param>
        /// <param name="defaultValue">Default value if end value could not be found</param>
        /// <returns>Enum value</returns>
        public static T ToEnum<T>(this string valueToParse, T defaultValue) where T : struct, Enum
        {
            // A null string is treated as empty, so it fails to parse and the default is returned.
            var text = valueToParse ?? "";
            return Enum.TryParse(text, true, out T output) ? output : defaultValue;
        }

        /// <summary>
        /// The number is parsed as text, so an integer with no matching named member may still
        /// parse to an undefined enum value.
        /// </summary>
        public static T ToEnum<T>(this int valueToParse, T defaultValue) where T : struct, Enum
        {
            return Enum.TryParse(valueToParse.ToInvariantString(), true, out T output) ? output : defaultValue;
        }

        /// <summary>
        /// RETURNS THE INTEGER VALUE -> NOT THE ENUM ITEM
        /// </summary>
        public static int ToEnumItemValue<T>(this string valueToConvert, T defaultValue) where T : struct, Enum
        {
            T value = Enum.TryParse((string) valueToConvert.ToInvariantString(), true, out T enumValue)
                ? enumValue
                : defaultValue;
            // The result is the numeric value of the parsed member or of the default, not its
            // name.
            return Convert.ToInt32(value);
        }
    }
}
