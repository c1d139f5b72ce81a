// Lookup of this assembly's hidden string table, which is not part of the code here: no id
// resolves, so the converters that name their SVG parts, classes and properties through it
// (ClassDiagramLayouter, ConnectorSvgBuilder, LifelineSvgConverter, UmlEaSpecifics) cannot run.
using System.Collections.Generic;

internal static class ResourceStrings
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    /// <summary>Throws KeyNotFoundException for an id that is not in the table.</summary>
    public static string GetResourceString(int id) => Strings[id];
}
