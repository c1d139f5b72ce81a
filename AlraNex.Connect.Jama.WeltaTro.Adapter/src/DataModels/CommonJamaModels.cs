/*
 * Holds shared Jama constants: AllTypes lists None, Project and seven abbreviated kinds, and
 * StringConstants holds fixed strings, mostly lower-camel field keys such as id, key and
 * createdDate.
 */
namespace AlraNex.Connect.Jama.WeltaTro.Adapter.DataModels
{
    public enum AllTypes
    {
        /// <summary>
        /// None is first, so it has value 0 and is the enum's default.
        /// </summary>
        None,
        Project,
        CMP,
        SET,
        FLD,
        STK,
        TXT,
        ARCH,
        SYS,
    }

    public static class StringConstants
    {
        public const string CreatedByIdentifier = "CreatedByJamaConversion";
        public const string ExternalTypeTag = "JamaType";
        public const string JAMA = "Jama";
        public const string Jama_id = "jama_id";
        public const string Id = "id";
        public const string Key = "key";
        public const string Name = "name";
        public const string Version = "version";
        public const string CreatedDate = "createdDate";
        public const string CreatedBy = "createdBy";
        public const string ModifiedDate = "modifiedDate";
        public const string ModifiedBy = "modifiedBy";
        public const string Description = "description";
        
        public const string Uri = "uri";
        public const string Type = "type";
        public const string TypeName = "typeName";
        /// <summary>
        /// Ordinal is the only field key here that starts with a capital letter.
        /// </summary>
        public const string Ordinal = "Ordinal";
        
    }
}
