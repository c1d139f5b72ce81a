// Lookup of this assembly's second hidden string table (Properties/Resources names its resource
// set and entries through it), which is not part of the code here: no id resolves, so the
// embedded template and icons cannot be read by name.
using System.Collections.Generic;

internal static class StringLookup
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    /// <summary>Throws KeyNotFoundException for an id that is not in the table.</summary>
    public static string Lookup(int id) => Strings[id];
}
