// Lookup of this assembly's hidden string table, which is not part of the code here: no id resolves,
// so the global-namespace table writers that name their columns through it cannot run (the readers
// built are the plain TableReader family, which does not use it).
using System.Collections.Generic;

internal static class ResourceStrings
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    /// <summary>Throws KeyNotFoundException for an id that is not in the table.</summary>
    public static string GetString(int id) => Strings[id];
}
