// Names the property helpers in ContentExtensions.cs build tags from, written from their callers
// and the documentation there ("modeler:Label/title=%1.name%", "modeler:Box.corners"); the view
// properties use the same tag prefix, as in the DiagramGenerator.2 copy of these helpers.
using System.Collections.Generic;

namespace MelteBex.Components.Uml2Svg.Extensions;

internal static class PropertyConstants
{
    internal const string Modeler = "modeler:";
    internal const string Label = "Label";
    internal const string ViewId = Modeler;
    internal const char AssignmentChar = '=';
    internal const char ApSeparatorChar = '.';
}

public static partial class ContentExtensions
{
    /// <summary>"key=value" gives (key, value); "key" alone gives (key, "").</summary>
    private static KeyValuePair<string, string> CreatePropertyXYDictionaryEntry(string property)
    {
        string[] keyValue = property.Split(PropertyConstants.AssignmentChar, 2);
        return new KeyValuePair<string, string>(keyValue[0], keyValue.Length > 1 ? keyValue[1] : string.Empty);
    }
}
