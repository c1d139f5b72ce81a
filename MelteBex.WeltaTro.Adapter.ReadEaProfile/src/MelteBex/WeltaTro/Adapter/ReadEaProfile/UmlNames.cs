namespace MelteBex.WeltaTro.Adapter.ReadEaProfile;

/// <summary>
/// Names the profile reader gives its elements: property, tag and value names, the profile XML
/// attributes it reads (Tags.Name, Tags.Values) and the tag definition collection id.
/// </summary>
internal static class UmlNames
{
    internal static class Properties
    {
        internal const string Name = "Name", TaggedValue = "TaggedValue";
    }

    internal static class Values
    {
        internal const string String = "string", SVG = "SVG";
    }

    internal static class Tags
    {
        internal const string QualifiedName = "qualifiedName", Notation = "notation", GenerateList = "generateList";
        internal const string Name = "name", Values = "values";
    }

    internal static class TagDefinition
    {
        internal const string AppliesTo = "AppliesTo", SymbolSVG = "SymbolSVG", GenerateList = "GenerateList";
    }

    internal static class Collections
    {
        internal const string TagDefinition = "TagDefinitions";
    }
}
