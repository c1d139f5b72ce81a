namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

/// <summary>
/// Lookup of the strings the add-in keeps out of its source. Their table does not ship here and
/// nothing decodes it, so every id gives an empty string.
/// </summary>
internal static class ResourceStrings
{
    public static string Lookup(int id) => string.Empty;
}
