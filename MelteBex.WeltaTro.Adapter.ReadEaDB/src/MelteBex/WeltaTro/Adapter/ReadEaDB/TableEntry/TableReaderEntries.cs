// Rows the TableReader family keeps in its TableCache between reading and resolving. The readers name
// one kind of row by several names; the aliases below map each to its single class.
global using ObjectTableEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ObjectEntry;
global using ObjectInfo = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ObjectEntry;
global using EaObject = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ObjectEntry;
global using t_objectCacheEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ObjectEntry;
global using t_modelElementCacheEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ObjectEntry;
global using IntermediateIdIdentifier = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ObjectEntry;
global using PackageTableEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.PackageInfo;
global using EaPackage = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.PackageInfo;
global using t_diagramCacheEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.DiagramTableEntry;
global using OperationEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.OperationTableEntry;
global using ExtendedConnectorEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ConnectorsTableEntry;
global using GuidAndId = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ConnectorsTableEntry;
global using ParameterEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.OperationParamsEntry;
global using TaggedValueEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.EaTaggedValue;
global using UmlIdOnlyEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.AttributeTableEntry;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

/// <summary>A t_object row; -1 marks an id the row does not carry.</summary>
public class ObjectEntry : TableEntryBase
{
    /// <summary>
    /// Column name of the row's identifier, kept as a constant so readers and queries share one
    /// spelling.
    /// </summary>
    public const string ea_guid = "ea_guid";
    public int ObjectId { get; }
    public int ParentId { get; }
    public int PackageId { get; }
    public int ClassifierId { get; }
    /// <summary>The package a Package row stands for (its PDATA1).</summary>
    public int XrefPackageId { get; }
    /// <summary>
    /// Another name for XrefPackageId; both return the same value.
    /// </summary>
    public int RepresentedPackageId => XrefPackageId;
    public int XrefClassifierId { get; }
    public int StyleEx { get; }
    public IList<int> TaggedValuesIds { get; }
    public int RelatedObjectId { get; }

    /// <summary>
    /// The taggedValuesIds list is stored as the same reference the caller passes, so later changes
    /// to that list show through TaggedValuesIds.
    /// </summary>
    public ObjectEntry(Identifier identifier, int objectId, int parentId, int packageId, int classifierId, int xrefPackageId,
        int xrefClassifierId, int styleEx, IList<int> taggedValuesIds, int relatedObjectId) : base(identifier)
    {
        ObjectId = objectId; ParentId = parentId; PackageId = packageId; ClassifierId = classifierId; XrefPackageId = xrefPackageId;
        XrefClassifierId = xrefClassifierId; StyleEx = styleEx; TaggedValuesIds = taggedValuesIds; RelatedObjectId = relatedObjectId;
    }
}

/// <summary>An object with no row of its own (the virtual notes EaDbReaderBase adds).</summary>
public sealed class IndexableObject : ObjectEntry
{
    /// <summary>
    /// Passes -1 for every id and a new empty tag id list, so code that looks ids up in the cache
    /// finds no row for this object. Each instance gets its own list.
    /// </summary>
    public IndexableObject(Identifier identifier) : base(identifier, -1, -1, -1, -1, -1, -1, -1, new List<int>(), -1) { }
}

/// <summary>A t_package row.</summary>
public sealed class PackageInfo : TableEntryBase
{
    public int PackageId { get; }
    public int ParentId { get; }
    /// <summary>-1: the package resolved without an xref error.</summary>
    public int XrefErrorId { get; set; } = UNDEFINED_ID;
    /// <summary>The t_object row standing for the package, -1 when none is known.</summary>
    public int ElementId { get; set; } = UNDEFINED_ID;

    /// <summary>
    /// Sets only the two ids. XrefErrorId and ElementId keep their UNDEFINED_ID defaults until the
    /// resolving step assigns them through their setters.
    /// </summary>
    public PackageInfo(Identifier identifier, int packageId, int parentId) : base(identifier)
    {
        PackageId = packageId; ParentId = parentId;
    }
}

/// <summary>
/// A t_diagram row. The t_diagram_Cache_Entry alias names this class.
/// </summary>
public sealed class DiagramTableEntry : TableEntryBase
{
    public int DiagramId { get; }
    public int Ownerid { get; }
    /// <summary>The element the diagram belongs to (t_diagram.ParentID); 0 or -1: it belongs to its package.</summary>
    public int ObjectId { get; }

    /// <summary>
    /// The parentObjectId argument becomes ObjectId and ownerId becomes Ownerid, so the parameter
    /// names differ from the property names.
    /// </summary>
    public DiagramTableEntry(Identifier identifier, int diagramId, int ownerId, int parentObjectId) : base(identifier)
    {
        DiagramId = diagramId; Ownerid = ownerId; ObjectId = parentObjectId;
    }
}

/// <summary>A t_diagramobjects row.</summary>
public sealed class t_diagramobjectsCacheEntry : TableEntryBase
{
    public int Diagram_ID { get; }
    public int Object_ID { get; }
    public int Instance_ID { get; }
    public int ModelElement_ID { get; }

    /// <summary>
    /// The four ids are stored in argument order: diagram, object, instance, model element.
    /// </summary>
    public t_diagramobjectsCacheEntry(Identifier identifier, int diagramId, int objectId, int instanceId, int modelElementId) : base(identifier)
    {
        Diagram_ID = diagramId; Object_ID = objectId; Instance_ID = instanceId; ModelElement_ID = modelElementId;
    }
}

/// <summary>
/// A t_connector row. The ExtendedConnectorEntry and GuidAndId aliases both name this class.
/// </summary>
public sealed class ConnectorsTableEntry : TableEntryBase
{
    public int ConnectorId { get; }
    public int EaSourceObjectId { get; }
    public int EaTargetObjectId { get; }
    /// <summary>Source and target after navigability.</summary>
    public int EaSourceDeclaredClassifierId { get; }
    public int EaTargetDeclaredClassifierId { get; }
    public int PdataOid { get; }
    public int EaSourcePartBoxId { get; }
    public int EaTargetPartBoxId { get; }

    /// <summary>
    /// Arguments map to properties by position, not by name. startObjectId and endObjectId fill
    /// EaSourceObjectId and EaTargetObjectId. sourceObjectId and targetObjectId fill the two
    /// DeclaredClassifierId properties. diagramId fills PdataOid.
    /// </summary>
    public ConnectorsTableEntry(Identifier identifier, int connectorId, int startObjectId, int endObjectId, int sourceObjectId,
        int targetObjectId, int diagramId, int sourcePartBoxId, int targetPartBoxId) : base(identifier)
    {
        ConnectorId = connectorId; EaSourceObjectId = startObjectId; EaTargetObjectId = endObjectId;
        EaSourceDeclaredClassifierId = sourceObjectId; EaTargetDeclaredClassifierId = targetObjectId; PdataOid = diagramId;
        EaSourcePartBoxId = sourcePartBoxId; EaTargetPartBoxId = targetPartBoxId;
    }
}

/// <summary>
/// A t_attribute row holding its own id, its owning class id and a style id. The UmlIdOnlyEntry
/// alias names this class.
/// </summary>
public sealed class AttributeTableEntry : TableEntryBase
{
    public int AttributeId { get; }
    public int ClassId_FK { get; }
    public int StyleEx_ID_FK { get; }

    /// <summary>
    /// The classId argument becomes ClassId_FK and styleExId becomes StyleEx_ID_FK.
    /// </summary>
    public AttributeTableEntry(Identifier identifier, int attributeId, int classId, int styleExId) : base(identifier)
    {
        AttributeId = attributeId; ClassId_FK = classId; StyleEx_ID_FK = styleExId;
    }
}

/// <summary>
/// An operation row holding a classifier id, a parent id and Pdata. The OperationEntry alias names
/// this class.
/// </summary>
public sealed class OperationTableEntry : TableEntryBase
{
    public int ClassifierId { get; }
    public int ParentId { get; }
    public int Pdata { get; }

    public OperationTableEntry(Identifier identifier, int classifierId, int parentId, int pdata) : base(identifier)
    {
        ClassifierId = classifierId; ParentId = parentId; Pdata = pdata;
    }
}

/// <summary>
/// A tag row that keeps only the id of the operation it belongs to.
/// </summary>
public sealed class OperationTagTableEntry : TableEntryBase
{
    public int OperationId { get; }

    public OperationTagTableEntry(Identifier identifier, int operationId) : base(identifier) { OperationId = operationId; }
}

/// <summary>
/// An operation parameter row holding the classifier and type ids. The ParameterEntry alias names
/// this class.
/// </summary>
public sealed class OperationParamsEntry : TableEntryBase
{
    public int ClassifierId { get; }
    public int TypeId { get; }

    public OperationParamsEntry(Identifier identifier, int classifierId, int typeId) : base(identifier)
    {
        ClassifierId = classifierId; TypeId = typeId;
    }
}

/// <summary>A t_attributetag row: AppCombinedObjectId is the attribute it belongs to.</summary>
public sealed class Entry : TableEntryBase
{
    /// <summary>
    /// Despite its name, this holds the owning attribute's id, as the class summary states.
    /// </summary>
    public int AppCombinedObjectId { get; }

    public Entry(Identifier identifier, int appCombinedObjectId) : base(identifier) { AppCombinedObjectId = appCombinedObjectId; }
}

/// <summary>A t_connectortag row: NonExistingTypeId is the connector it names.</summary>
public sealed class GuidAndIntId : TableEntryBase
{
    /// <summary>
    /// Despite its name, this holds the id of the connector the tag names.
    /// </summary>
    public int NonExistingTypeId { get; }

    public GuidAndIntId(Identifier identifier, int id) : base(identifier) { NonExistingTypeId = id; }
}

/// <summary>
/// Unlike the int-keyed tag rows, this tagged value row holds its owner as an Identifier. The
/// TaggedValueEntry alias names this class.
/// </summary>
public sealed class EaTaggedValue : TableEntryBase
{
    public Identifier OwnerIdentifier { get; }

    public EaTaggedValue(Identifier identifier, Identifier ownerIdentifier) : base(identifier) { OwnerIdentifier = ownerIdentifier; }
}

/// <summary>
/// A tag row whose owner is a t_object id, held in EaObject.
/// </summary>
public sealed class ObjectTagEntry : TableEntryBase
{
    /// <summary>The t_object row the tag belongs to.</summary>
    public int EaObject { get; }

    public ObjectTagEntry(Identifier identifier, int eaObject) : base(identifier) { EaObject = eaObject; }
}

/// <summary>
/// Built with its identifier only. Every other property has a setter and stays null until the
/// reader assigns it.
/// </summary>
public sealed class XRef : TableEntryBase
{
    public string TargetId { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
    public Identifier ClientId { get; set; }

    public XRef(Identifier identifier) : base(identifier) { }
}

/// <summary>t_objectfiles row and columns.</summary>
public sealed class EaObjectFilesTableEntry : TableEntryBase
{
    /// <summary>
    /// Column names of t_objectfiles. Object_ID_COLNAME and Classifier both hold "Object_ID", so
    /// either constant names the same column.
    /// </summary>
    public const string Object_ID_COLNAME = "Object_ID", File_Type = "FileName", Artifact_Type = "Type", Artifact_Content = "Note";
    public const string File_Content = "FileContent", File_Size = "FileSize", File_Date = "FileDate", Classifier = "Object_ID";
    /// <summary>
    /// Starts at UNDEFINED_ID and is assigned after construction, once the row's Object_ID column
    /// is read.
    /// </summary>
    public int Object_ID { get; set; } = UNDEFINED_ID;

    public EaObjectFilesTableEntry(Identifier identifier) : base(identifier) { }
}

/// <summary>
/// Like the entries below, this row is built with its identifier only. Its single foreign key
/// starts at UNDEFINED_ID and is set through its setter afterwards.
/// </summary>
public sealed class EaObjectConstraintsTableEntry : TableEntryBase
{
    public int Object_ID { get; set; } = UNDEFINED_ID;

    public EaObjectConstraintsTableEntry(Identifier identifier) : base(identifier) { }
}

public sealed class AttributeConstraintTableEntry : TableEntryBase
{
    public int AttributeId_FK { get; set; } = UNDEFINED_ID;

    public AttributeConstraintTableEntry(Identifier identifier) : base(identifier) { }
}

/// <summary>
/// A row keyed to a t_object id through EaObjectId.
/// </summary>
public sealed class ObjectRequiresTableEntry : TableEntryBase
{
    public int EaObjectId { get; set; } = UNDEFINED_ID;

    public ObjectRequiresTableEntry(Identifier identifier) : base(identifier) { }
}

/// <summary>
/// A row keyed to a t_object id through EaObjectId.
/// </summary>
public sealed class ObjectScenariosTableEntry : TableEntryBase
{
    public int EaObjectId { get; set; } = UNDEFINED_ID;

    public ObjectScenariosTableEntry(Identifier identifier) : base(identifier) { }
}

/// <summary>
/// A row keyed through OperationparamRefId.
/// </summary>
public sealed class OperationPresEntry : TableEntryBase
{
    public int OperationparamRefId { get; set; } = UNDEFINED_ID;

    public OperationPresEntry(Identifier identifier) : base(identifier) { }
}

/// <summary>
/// DocumentEaDocumentId stays null until it is set after construction.
/// </summary>
public sealed class DocumentTableEntry : TableEntryBase
{
    public string DocumentEaDocumentId { get; set; }

    public DocumentTableEntry(Identifier identifier) : base(identifier) { }
}

/// <summary>Rows that only need their identifier kept.</summary>
public sealed class EaStereotype : TableEntryBase { public EaStereotype(Identifier identifier) : base(identifier) { } }
/// <summary>
/// Like EaStereotype above, each of these entries carries nothing beyond the identifier held by
/// TableEntryBase.
/// </summary>
public sealed class ImageEntry : TableEntryBase { public ImageEntry(Identifier identifier) : base(identifier) { } }
public sealed class GenOptEntry : TableEntryBase { public GenOptEntry(Identifier identifier) : base(identifier) { } }
public sealed class TrxTypesItem : TableEntryBase { public TrxTypesItem(Identifier identifier) : base(identifier) { } }
public sealed class StatusTypesTableEntry : TableEntryBase { public StatusTypesTableEntry(Identifier identifier) : base(identifier) { } }
public sealed class ScenarioTypeTableEntry : TableEntryBase { public ScenarioTypeTableEntry(Identifier identifier) : base(identifier) { } }
public sealed class RequireTypesTableEntry : TableEntryBase { public RequireTypesTableEntry(Identifier identifier) : base(identifier) { } }
public sealed class GuidAndIds : TableEntryBase { public GuidAndIds(Identifier identifier) : base(identifier) { } }
public sealed class CertainProperty : TableEntryBase { public CertainProperty(Identifier identifier) : base(identifier) { } }
