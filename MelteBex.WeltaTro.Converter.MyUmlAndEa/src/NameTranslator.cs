/*
 * Translates between qualified enum-style names such as "VisibilityKind.private_" and short forms
 * such as "private" using one fixed table searched in either direction. Both lookups return the
 * first match, pass integer strings through unchanged and otherwise fall back to the first table
 * row.
 */
using System;
using System.Collections.Generic;

static class NameTranslator
{
    private static List<Tuple<String, String>> mappings = new List<Tuple<String, String>>
    {
        Tuple.Create("VisibilityKind.public_", "public"),
        Tuple.Create("VisibilityKind.private_", "private"),
        Tuple.Create("VisibilityKind.protected_", "protected"),
        Tuple.Create("VisibilityKind.package", "package"),
        Tuple.Create("AggregationKind.shared", ""),
        Tuple.Create("AggregationKind.composite", "*")
    };

    public static String FindKeyByValue(String value)
    {
        foreach (var entry in mappings)
        {
            // An empty string matches the AggregationKind.shared row, because its short form is
            // empty.
            if (entry.Item2 == value)
            {
                return entry.Item1;
            }
        }

        Int32 number;
        // For example, "3" comes back as "3", while "xyz" or null gives "VisibilityKind.public_".
        return int.TryParse(value, out number) ? value : mappings[0].Item1;
    }

    public static String FindValueByKey(String value)
    {
        foreach (var entry in mappings)
        {
            if (entry.Item1 == value)
            {
                return entry.Item2;
            }
        }

        Int32 number;
        // An unknown key maps to "public", the short form of the first row.
        return int.TryParse(value, out number) ? value : mappings[0].Item2;
    }
}
