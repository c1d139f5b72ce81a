/*
 * Gathers attribute and key spellings into one static class of public const strings, so other code
 * can refer to each spelling by a constant name instead of repeating the literal. The class holds
 * no state and has no methods, so only the string values matter.
 */
namespace MelteBex.DataModels.NoMagicXmi.StringConstants
{
    // Atributes and Keys of MagicXml
    public static class NmXmi
    {
        /// <summary>
        /// C# copies const values into every assembly that uses them, so a changed value here
        /// reaches other assemblies only after they are rebuilt. NMXMI's value is all uppercase,
        /// unlike the camelCase values below.
        /// </summary>
        public const string NMXMI = "NMXMI";
        /// <summary>
        /// These two values begin with "Nm", which sets them apart from the plain lowercase
        /// attribute spellings that follow.
        /// </summary>
        public const string NMNODENAME = "NmNodeName";
        public const string NMXMITYPE = "NmXmiType";
        public const string HREF = "href";
        public const string AGGREGATION = "aggregation";
        public const string ASSOCIATION = "association";
        public const string BEHAVIOR = "behavior";
        public const string BODY = "body";
        public const string CLASSIFIERBEHAVIOR = "classifierBehavior";
        public const string CONTEXT = "context";
        public const string CONTRACT = "contract";
        public const string DIRECTION = "direction";
        public const string DECISIONINPUTFLOW = "decisionInputFlow";
        public const string EFFECT = "effect";
        /// <summary>
        /// ELEMENTID, ID and UUID hold three different values ("elementID", "id", "uuid"), so each
        /// one names a separate key.
        /// </summary>
        public const string ELEMENTID = "elementID";
        public const string ELEMENTCLASS = "elementClass";
        public const string EVENT = "event";
        public const string GEOMETRY = "geometry";
        public const string GUARD = "guard";
        public const string ID = "id";
        public const string ISACTIVE = "isActive";
        public const string ISABSTRACT = "isAbstract";
        public const string ISORDERED = "isOrdered";
        public const string ISREADONLY = "isReadOnly";
        public const string ISREENTRANT = "isReentrant";
        public const string ISRELATIVE = "isRelative";
        public const string ISREPLACEALL = "isReplaceAll";
        public const string ISSTATIC = "isStatic";
        public const string ISSTREAM = "isStream";
        public const string ISUNIQUE = "isUnique";
        public const string KIND = "kind";
        public const string LANGUAGE = "language";
        public const string NAME = "name";
        public const string LINKFIRSTENDID = "linkFirstEndID";
        public const string LINKSECONDENDID = "linkSecondEndID";
        public const string ONPORT = "onPort";
        public const string OPERATION = "operation";
        public const string OWNEROFDIAGRAM = "ownerOfDiagram";
        /// <summary>
        /// The name and the value differ here: POS holds "elementPosition", not "pos".
        /// </summary>
        public const string POS = "elementPosition";
        public const string PARAMETER = "parameter";
        public const string PARTWITHPORT = "partWithPort";
        public const string REFERENTTYPE = "referentType";
        public const string ROLE = "role";
        public const string SIGNAL = "signal";
        public const string SOURCE = "source";
        public const string SPECIFICATION = "specification";
        public const string STRUCTURALFEATURE = "structuralFeature";
        public const string TARGET = "target";
        public const string TYPE = "type";
        public const string UUID = "uuid";
        public const string VALUE = "value";
        public const string TYPEMODIFIER = "typeModifier";
        public const string VISIBILITY = "visibility";
        public const string SYMBOL = "symbol";
        public const string GENERAL = "general";
        /// <summary>
        /// The name and the value differ here too: DIAGRAMTYPE holds "umlType".
        /// </summary>
        public const string DIAGRAMTYPE = "umlType";
        public const string ISTESTEDFIRST = "isTestedFirst";
        /// <summary>
        /// The value is all lowercase ("typestring"), unlike the camelCase of "typeModifier". C#
        /// string equality is case-sensitive by default, so the exact spelling counts.
        /// </summary>
        public const string TYPESTRING = "typestring";
    }
}
