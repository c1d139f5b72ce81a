// Lookup of this assembly's string table (GrpcBridgeReflection reads its descriptor through it). The table
// is not part of the code here, so no id resolves: the descriptor, and with it message reflection and
// ToString(), is unavailable. Serializing, parsing and the gRPC service do not need it.
using System.Collections.Generic;

internal static class ResourceStrings
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    /// <summary>Throws KeyNotFoundException for an id that is not in the table.</summary>
    public static string GetString(int id) => Strings[id];
}
