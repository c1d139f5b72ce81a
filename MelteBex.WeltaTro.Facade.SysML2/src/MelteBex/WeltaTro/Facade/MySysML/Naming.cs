/*
 * Offers static naming helpers: rewriting fixed substrings in a name, checking whether an
 * identifier is acceptable, and testing keyword membership, all driven by three shared static
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelteBex.WeltaTro.Facade.MySysML
{
    static class Naming
    {
        private static string[] Keywords;
        private static Dictionary<string, string> SpecialCases;
        private static Regex IdentifierRegex;

        public static string EnsureValidCase(string name)
        {
            foreach (var replacement in SpecialCases)
            {
                // Each replacement runs on the output of the previous one, so earlier
                // substitutions can feed later ones.
                name = name.Replace(replacement.Key, replacement.Value);
            }
            return name;
        }

        public static bool IsValid(string identifier)
        {
            // The regex marks forbidden content, so a match makes the identifier invalid.
            return !string.IsNullOrEmpty(identifier) && (char.IsUpper(identifier[0]) || char.IsLower(identifier[0]) || identifier[0] == '_') && !IdentifierRegex.IsMatch(identifier);
        }

        public static bool IsKeyword(string word)
        {
            // The comparison is case-sensitive.
            return Keywords.Contains(word);
        }
    }
}
