using MelteBex.DataModels.MmsJson;

namespace MelteBex.WeltaTro.Adapter.NoMagicMmsJson
{
    /// <summary>
    /// Names under which Reader stores an MMS JSON record in an intermediate object.
    /// </summary>
    public static class PropertyMapping
    {
        /// <summary>Meta info tag holding the record's MMS type.</summary>
        public const string IntermediateDataMagicTypeKey = StringConstants.MmsType;

        /// <summary>Property group of every value read from a record, plain or referenced id.</summary>
        public const string ReferenceKey = StringConstants.MmsRef;

        /// <summary>Joins the ids of a list of references (split again at ',' by the writer).</summary>
        public const string ListDelimiter = ",";

        public static class Keys
        {
            /// <summary>Derived (server-computed) MMS keys start with this and are not read.</summary>
            public const string MagicDerivedPrefix = "_";
        }
    }

    /// <summary>
    /// Keys of an MMS JSON element record.
    /// </summary>
    public static class MagicMmsJsonModel
    {
        public static class Keys
        {
            public const string Name = StringConstants.name;
            public const string Comment = "documentation";
            public const string Stereotypes = "appliedStereotypeIds";
        }
    }
}
