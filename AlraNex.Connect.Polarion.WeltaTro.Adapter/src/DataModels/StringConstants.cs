/*
 * Shared string constants used as field names, type and tag markers, and identifiers.
 */
namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.DataModels
{
    public static class StringConstants
    {
        public const string CreatedByIdentifier = "CreatedByPolarionConversion";
        public const string POLARION = "POLARION";
        public const string ExternalTypeTag = "PolarionType";
        public const string polarion_id = "polarion_id";
        public const string name = "name";
        public const string title = "title";
        public const string id = "id";
        public const string description = "description";
        public const string priority = "priority";
        public const string uri = "uri";
        public const string start = "start";
        public const string author = "author";
        public const string Ordinal = "Ordinal";
        public const string Project = "Project";
        /// <summary>
        /// Same text as the HeadingKey constant in RestDocumentGenerator, which declares its own
        /// copy instead of using this one.
        /// </summary>
        public const string heading = "heading";
    }
}
