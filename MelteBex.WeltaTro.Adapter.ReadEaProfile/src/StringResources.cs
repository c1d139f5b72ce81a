// Lookup of this assembly's hidden string table, which is not part of the code here: no id resolves,
// so EaProfileReader.CreateProfileElements (profile, tag definition and tag value elements) cannot run;
// the failure is caught and logged per profile, so reading sources, parsing and de-duplication still work.
using System.Collections.Generic;

internal static class StringResources
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    /// <summary>Throws KeyNotFoundException for an id that is not in the table.</summary>
    public static string LookupString(int id) => Strings[id];
}
