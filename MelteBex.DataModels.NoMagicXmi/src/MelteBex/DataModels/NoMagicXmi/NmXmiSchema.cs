namespace MelteBex.DataModels.NoMagicXmi;

/// <summary>
/// Entry and attribute names of a zipped MagicDraw project (.mdzip) that ModelArchive follows.
/// </summary>
public static class NmXmiSchema
{
    public static class Files
    {
        /// <summary>Project index, loaded first; its hrefs into the main model entry are resolved.</summary>
        public const string indexXml = "com.nomagic.ci.metamodel.project";
        public const string binaryPrefix = "BINARY-";
        public const string includePrefix = "proxy.local__PROJECT";
    }

    public static class AttributeNames
    {
        public const string nmxmiHref = "href";
        public const string xmiHref = "href";
        /// <summary>An href starts directly with the entry name: "entry#id".</summary>
        public const string nmxmiHrefDelimiter = "";
        /// <summary>Local name of the id attribute (xmi:id, uml:id).</summary>
        public const string nmXmiIdName = "id";
    }
}
