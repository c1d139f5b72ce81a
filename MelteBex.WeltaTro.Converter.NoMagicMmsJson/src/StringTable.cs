using System.Collections.Generic;

/// <summary>
/// This assembly's string table (an embedded, encoded resource) is not part of the sources; every
/// lookup fails instead of revealing or inventing a text.
/// </summary>
internal static class StringTable
{
    public static string GetString(int id) =>
        throw new KeyNotFoundException($"String {id} of the string table is not available.");
}
