namespace MelteBex.Components.EAAddinFramework.Addin
{
    /// <summary>
    /// Lookup of the strings the add-in keeps out of its source. Their table does not ship here and
    /// nothing decodes it, so every id gives an empty string.
    /// </summary>
    internal static class EmbeddedStrings
    {
        public static string GetString(int id) => string.Empty;
    }
}
