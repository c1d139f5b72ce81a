/*
 * String helpers for names: one lowers a whole name or only its first letter, based on checks
 * against two StringTable entries; the other turns a value into null when it matches any given
 * value.
 */
using System.Linq;

internal static class StringExtensions2
{
    public static string ToCamelCaseName(this string text)
    {
        if (text == StringTable.ResolveString(13874)) return text;
        if (text.EndsWith(StringTable.ResolveString(13878))) return text.ToLower();
        char first = text[0];
        if (char.IsUpper(first)) return MelteBex.WeltaTro.Contracts.Extensions.StringExtensions.FirstLetterToLower(text);
        return text;
    }
    public static string NullIfContainedIn(this string text, params string[] values)
    {
        // Uses ordinal equality; with no values given, text comes back unchanged.
        if (values.Any(value => value == text)) return null;
        return text;
    }
}
