namespace MelteBex.WeltaTro.Adapter.ReadEaDB;

// Column, info tag and reference names the table readers and writers use. Column names are EA's
// (t_* tables); a name the row lacks is skipped by the tolerant property helpers (ReaderExtensions).

/// <summary>t_object columns as ObjectsTableReader names them, plus the Object_Type it tests.</summary>
public static class PropertyEaDb
{
    public const string ObjIDInBD = "Object_ID", PackageIDInBD = "Package_ID", ParentIDInBD = "ParentID", ClassifierInEa = "Classifier";
    /// <summary>PDATA1: the package id of a Package row, the composite diagram id of other rows.</summary>
    public const string NoteInEa = "PDATA1", PackageIdXrefInEa = "PDATA1", VoterInEa = "PDATA2";
    public const string AliasInEa = "Alias", NotesObjectEa = "Note", VersionInEa = "Version", StereotypeInEa = "Stereotype";
    public const string DesignNameInEa = "Name", StateFlag = "StateFlags", Author = "Author", Created = "CreatedDate", LastModified = "ModifiedDate";
    public const string Complexity = "Complexity", Effort = "Effort", Style = "Style", BackColor = "Backcolor", BorderStyle = "BorderStyle";
    public const string BorderWidth = "BorderWidth", FontColor = "Fontcolor", BorderColor = "Bordercolor", Status = "Status", Abstract = "Abstract";
    public const string Tagged = "Tagged", Concurrency = "Concurrency", Visibility = "Visibility", Persistence = "Persistence";
    public const string Cardinality = "Cardinality", Phase = "Phase", Scope = "Scope", Multiplicity = "Multiplicity";
    /// <summary>Object_Type value of a connector-like row.</summary>
    public const string Connector = "Connector";
    // Names with no t_object column: kept only where a row carries them.
    public const string TagValuesInEA = "TagValues", TaggedValue = "TaggedValue", ConnectorName = "ConnectorName";
    public const string ConnectorSourceEndIdObject = "SourceObject", ConnectorSourceEndType = "SourceType";
    public const string ConnectorTargetEndIdObject = "TargetObject", ConnectorTargetType = "TargetType";
    public const string MultiplicityConnectorSource = "SourceCard", MultiplicityConnectorTarget = "DestCard", XCore = "X", YCore = "Y";
}

/// <summary>Property and tag names of packages and reference data (t_package columns where read).</summary>
public static class ModelReaderNames
{
    public const string prop_Name = "Name", prop_Guid = "ea_guid", prop_Author = "PkgOwner", prop_CreationDate = "CreatedDate";
    public const string prop_ModifiedDate = "ModifiedDate", prop_Notes = "Notes", prop_Version = "Version", prop_TreePos = "TPos";
    public const string prop_ParentID = "ParentID", prop_ParentGuid = "ParentGuid", prop_OwnerID = "OwnerID", prop_OwnerGuid = "OwnerGuid";
    public const string LL_IgnoreOnMerge = "LL_IgnoreOnMerge", tag_EaType = MetaInfoTag.CalculatedEaType;
}

/// <summary>t_package and t_propertytypes columns.</summary>
public static class EaPropertyNamesConst
{
    public const string ea_guid = "ea_guid", ea_id = "Package_ID", ea_ParentID = "Parent_ID";
    public const string ea_Property = "Property", ea_Type = "Description", ea_Notes = "Notes", ea_propertyTypeSchema = "t_propertytypes";
}

/// <summary>Info tags and reference group names of the object reader.</summary>
public static class MetaInfoTag
{
    /// <summary>Raw Object_Type; CalculateEaType reads it through WeltaTroInfoTags.IsSpecification.</summary>
    public const string EaType = "Object_Type", CalculatedEaType = "EaType", TableName = "EaTable", CreatorTag = "Creator";
    /// <summary>The ownership reference (ModelStore.GetOwned).</summary>
    public const string ContainedInArtifact = Consts.IN_OUT_REF_NAME;
    public const string ContainedInParentObject = "ParentID", MeansType = "Classifier", MeansDiagram = "Diagram";
    public const string MeansParentRelatioship = "RelatedObject", MeansInstanceOf = "InstanceOf", MeansMetaclassOf = "Classifier_guid";
    public const string AttributeOfParentObject = "TaggedValue";
}

/// <summary>
/// Info tags MetaInfoExtension.CalculateEaType passes to TypeProvider.CalculateEaType, in its parameter order
/// (table, stereotype, subtype, connector type, connector end, ntype, object type); SysMLEaType receives the result.
/// </summary>
public static class WeltaTroInfoTags
{
    public const string SysMLType = MetaInfoTag.TableName, SysMLStereotype = "Stereotype", Stereotype = "SubType";
    public const string IsAbstract = "Connector_Type", IsPopulated = "ConnectorEnd", IsLeaf = "NType", IsSpecification = MetaInfoTag.EaType;
    public const string SysMLEaType = MetaInfoTag.CalculatedEaType;
    public const string EaParentNotationType = "ParentNotationType", MdaTransport = "MdaTransport", PackageStandard = "PackageStandard";
}

public static class MetaInfoConstants
{
    public const string ModelElementRel = Consts.IN_OUT_REF_NAME, ClassifierRel = "Classifier", ElementRel = Consts.IN_OUT_REF_NAME;
}

public static class MetaInfoTags
{
    public const string EaType = MetaInfoTag.CalculatedEaType, EaSubType = "EaSubType", ObjectRequirement = "ObjectRequirement";
}

public static class EaDbFields
{
    public static class EaObject { public const string EaGuid = "ea_guid", Name = "Name"; }
    public static class EaConnector { public const string ClientGuid = "Client_Guid", SupplierGuid = "Supplier_Guid", ObjectType = "Object_Type"; }
    public static class EaObjectRequire { public const string Status = "Status", Notes = "Notes", Priority = "Priority", LastUpdate = "LastUpdate"; }
    public static class EaObjectScenario
    {
        public const string EaObjectId = "Object_ID", EaGuid = "ea_guid", Scenario = "Scenario", ScenarioType = "ScenarioType";
        public const string EValue = "EValue", Notes = "Notes", XmlContent = "XMLContent";
    }
}

public static class AdditionalEaDbFields
{
    public const string EaGuid = "Object_ID";
}

/// <summary>Columns of the *tag and *types tables (t_connectortag, t_constrainttypes).</summary>
public static class EaConst
{
    public const string PropertyID = "PropertyID", Property = "Property", Value = "VALUE", Notes = "NOTES", ElementID = "ElementID";
    public const string EaGuid = "ea_guid", Description = "Description", Type = "Constraint", ElementIDField = "ElementID";
    public const string ConnectorTag = "t_connectortag", EaElementTypeInformationTag = MetaInfoTag.CalculatedEaType;
    public const string _TYPE = "Type", _PACKAGEREF = Consts.IN_OUT_REF_NAME;
}

public static class XmlNames
{
    /// <summary>A package's reference to its parent package (t_package.Parent_ID): its ownership.</summary>
    public const string attr_ParentID = Consts.IN_OUT_REF_NAME;
}

public static class WellKnownValues
{
    public static class Triggers { public const string TriggerParentIDToManage = "TriggerParentIDToManage"; }
}

public static class MetaTags
{
    public const string weltaTro_ReferencesSurrogateOf = "weltaTro_ReferencesSurrogateOf";
}

public static class TaggedValueReading
{
    public const string Children = Consts.IN_OUT_REF_NAME, EaType = MetaInfoTag.CalculatedEaType;
    public const string FlagIntroduced = "Introduced", VirtualObjectContent = "VirtualObjectContent";
}

/// <summary>t_objectconstraint columns.</summary>
public static class EaObjectConstraint
{
    public const string Constraint = "Constraint", EaObjectConstraintType = "ConstraintType", Notes = "Notes", Status = "Status", Weight = "Weight";
    public const string OwnerGuid = "Object_ID", Stereotype = Consts.IN_OUT_REF_NAME;
    public const string Object_ID = "Object_ID";
}

/// <summary>Column names of t_operation, t_operationtag, t_operationpres and t_operationparams as their readers name them.</summary>
public enum EaOperation { Object_ID, Classifier, OperationID }
public enum EaOperationTag { ElementID, PropertyID }
#pragma warning disable CA1707
public static class t_operationpres { public const string Array = "OperationID", Parameter = "PreCondition"; }
public enum t_object { Element_id, Name, ea_guid, object_id, object_type, package_id }
public enum t_operationparams { Classifier_id, Type }
#pragma warning restore CA1707

public static class WeltaTroColumns
{
    public const string MetaInfoId = "ea_guid";
}

public static class CSharpPrimitiveDatatypeNames
{
    public const string String = "string";
}

public static class TypeIdentifiers
{
    public const string ObjectConstraint = "t_objectconstraint";
}

public static class InvalidReferenceType
{
    public const string ParentNotSet = "Parent not set", ElementNotSet = "Element not set";
}

public static class ReferenceKeys
{
    public const string ModelElement = Consts.IN_OUT_REF_NAME, FixedPropertyValues = "FixedPropertyValues";
}

public static class MetaInformationAddOn
{
    public const string Source_ID = MetaInfoTag.CalculatedEaType;
}

public static class EaDbReferenceNames
{
    public const string ObjectScenarioOwner = Consts.IN_OUT_REF_NAME;
}

public static class AttributeNameStringConstants
{
    public const string Classifier = "Classifier";
}

/// <summary>t_diagramobjects columns and reference names of DiagramObjectsTableReader.</summary>
public static class Constants
{
    public const string Id = "Diagram_ID", ObjectId = "Object_ID", DiagramId = "Diagram_ID", ModelElementId = "Instance_ID";
    public const string OffsetX = "Object_ID", OffsetY = "Instance_ID", RectTop = "RectTop", RectLeft = "RectLeft", RectRight = "RectRight", RectBottom = "RectBottom";
    public const string WeltaTro_Logical_AttributeFeature_DiagramObjects_Column_Name = "ObjectStyle", WeltaTro_Logical_AttributeFeature_Variable_Name = "";
    public const string LogicalName = "LogicalName", ShadowCode = "ShadowCode", Diagram = "t_diagram";
    public const string EATable_Diagram = "Diagram_ID", EATable_Object = "Object_ID", EATable_ModelElement = "ModelElement", EATable_DiagramObjects = "t_diagramobjects";
    public const string EATableReaderSqlStatementWithWhereClause = "{0} WHERE {1}";
    /// <summary>Setting telling the writer the database is SQLite (no write transaction).</summary>
    public const string IS_SQLITE_DATABASE = "WeltaTro.Adapter.ReadEaDB.IsSqliteDatabase";
}

public static class Constant
{
    public const string DISABLE_DB_TRANSACTION = "WeltaTro.Adapter.ReadEaDB.DisableDbTransaction", DB_TRANSACTION_DISABLED_VALUE = "true";
}

/// <summary>Info tags of the write tasks the writer sorts by (EA table, element and connector type, item statement).</summary>
public static class InMemoryDb
{
    public const string INFO_KEY_ELEMENT_TYPE = MetaInfoTag.EaType, INFO_KEY_CONNECTOR_TYPE = WeltaTroInfoTags.IsAbstract;
    public const string INFO_KEY_ITEMSTATEMENT = "ItemStatement", INFO_VALUE_DELETE = "Delete";
}

/// <summary>EA column names the SQL factories name in their statements.</summary>
public static class EaDbDataModel
{
    public const string EaGuid = "ea_guid";
}

/// <summary>GetObjectIdByPackageGuid per dialect; {0} takes the quote-escaped package guid, as its callers give it.</summary>
public static class IntermediateTypes
{
    public const string GetObjectIdByPackageGuidSqlite = "SELECT t_object.Object_ID, t_object.Object_Type, t_package.Package_ID FROM t_object, t_package " +
        "WHERE t_object.Package_ID = t_package.Package_ID AND t_package.ea_guid = '{0}' AND t_object.Object_Type = 'Package'";
    public const string GetObjectIdByPackageGuidSqlServer = GetObjectIdByPackageGuidSqlite;
}
