// Lookup of this assembly's string table (exception messages, ToString pieces and the reference
// group names IntermediateReferenceToReference dispatches on). The table is not part of the code
// here, so no id resolves and the lookup answers null: every reference converts to a
// GenericReference.
using System.Collections.Generic;

internal static class StringResources
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    public static string GetString(int id) => Strings.TryGetValue(id, out var text) ? text : null;
}
