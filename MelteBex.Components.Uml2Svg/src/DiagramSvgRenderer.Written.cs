// Texts DiagramSvgRenderer uses, written from its callers and the DiagramGenerator.2 copy
// (DiagramRenderer.cs), which does the same replacements and throws the same error with plain text.
internal static class StringConstants
{
    internal const string UsingSystem = "System";
    internal const string UsingSystemText = "System.Text";
    internal const string StubSeparator = "&quot;";
    internal const string CSharpSeparator = "\"";
    internal const string SvgOutputSearch = " id=\"\"";
    internal const string SvgOutputReplacement = "";
    internal const string StubNotFoundNamespace = "Element could not be transformed to a node template. Check whether the template exists.";
}
