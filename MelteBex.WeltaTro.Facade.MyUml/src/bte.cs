// Lookup of this assembly's string table (property, tag and reference names of some MyUml facade
// classes). The table is not part of the code here, so no id resolves and the lookup answers null:
// the properties and references named through it (e.g. TypedElement.Type, ActivityEdge source/target/
// guard/weight, StructuralFeature flags, Activity flags, ActivityParameterNode.Parameter) keep no value.
using System.Collections.Generic;

internal static class bte
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    public static string okt(int id) => Strings.TryGetValue(id, out var text) ? text : null;
}
