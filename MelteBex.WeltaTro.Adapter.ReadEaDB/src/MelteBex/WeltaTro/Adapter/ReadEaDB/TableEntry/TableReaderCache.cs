/*
 * Holds the rows of the EA tables as dictionaries, mostly keyed by database id, with separate
 * Identifier-to-id maps beside them. Readers assign whole maps and the resolve pass looks rows up.
 * Nine private fields each back one settable property plus read-only aliases, so a map assigned
 * through one name is the one every alias returns; the other maps are independent auto-properties.
 * Only BehavioralFeatureCache starts filled in: every other map stays null until a reader assigns
 * it, so callers must expect null.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

/// <summary>
/// Rows of the EA tables, keyed by their database ids, as the table readers of EaDbWholeModelReader leave
/// them for the resolve pass. Each table has one map; the readers reach some maps under several names
/// (the aliases below). A map is null until its table has been read.
/// </summary>
public class TableCache
{
    /// <summary>
    /// Backs ObjectEntries, the only setter for it, and its fourteen read-only aliases below.
    /// </summary>
    private Dictionary<int, ObjectEntry> _objects;
    /// <summary>
    /// Backs ObjectXrefIdsToObjectIdMap and its two aliases.
    /// </summary>
    private Dictionary<Identifier, int> _objectIds;
    /// <summary>
    /// Backs IdToPackage and its three aliases; NameToPackageId is not tied to it.
    /// </summary>
    private Dictionary<int, PackageInfo> _packages;
    /// <summary>
    /// Backs DiagramsById and its four aliases.
    /// </summary>
    private Dictionary<int, DiagramTableEntry> _diagrams;
    /// <summary>
    /// Backs connectors and its two aliases.
    /// </summary>
    private Dictionary<int, ConnectorsTableEntry> _connectors;
    /// <summary>
    /// Each of these four backs one settable property and one alias: AttributeIdAttributeMap,
    /// Operations, EaTaggedValues and t_diagramobjects.
    /// </summary>
    private Dictionary<int, AttributeTableEntry> _attributes;
    private Dictionary<int, OperationTableEntry> _operations;
    private Dictionary<int, EaTaggedValue> _taggedValues;
    private Dictionary<int, t_diagramobjectsCacheEntry> _diagramObjects;

    // t_object
    public Dictionary<int, ObjectEntry> ObjectEntries { get => _objects; set => _objects = value; }
    /// <summary>
    /// Aliases read the field on every call. After ObjectEntries is assigned they all return the
    /// new map, but a dictionary reference fetched earlier still points at the old map, or is null
    /// if it was fetched before the table was read.
    /// </summary>
    public Dictionary<int, ObjectEntry> Objects => _objects;
    public Dictionary<int, ObjectEntry> ObjectEaIdToIdMap => _objects;
    public Dictionary<int, ObjectEntry> IdToObject => _objects;
    public Dictionary<int, ObjectEntry> ObjectTableEntries => _objects;
    public Dictionary<int, ObjectEntry> ObjectsById => _objects;
    public Dictionary<int, ObjectEntry> Ea_EaObjectTableEntries => _objects;
    public Dictionary<int, ObjectEntry> AllEaObjectsById => _objects;
    public Dictionary<int, ObjectEntry> EaObjects => _objects;
    public Dictionary<int, ObjectEntry> ObjectTableEntriesById => _objects;
    public Dictionary<int, ObjectEntry> objects => _objects;
    public Dictionary<int, ObjectEntry> t_objectIdEntryDictionary => _objects;
    public Dictionary<int, ObjectEntry> t_modelElementIdEntryDictionary => _objects;
    public Dictionary<int, ObjectEntry> PackageElementIdIdentifierMap => _objects;
    public Dictionary<int, ObjectEntry> Id2TypeMap => _objects;
    public Dictionary<Identifier, int> ObjectXrefIdsToObjectIdMap { get => _objectIds; set => _objectIds = value; }
    public Dictionary<Identifier, int> IdentifierToObjectId => _objectIds;
    public Dictionary<Identifier, int> ObjectGuidToId => _objectIds;

    // t_package
    public Dictionary<int, PackageInfo> IdToPackage { get => _packages; set => _packages = value; }
    public Dictionary<int, PackageInfo> ObjectPackageIdToPackageMap => _packages;
    public Dictionary<int, PackageInfo> PackagesById => _packages;
    public Dictionary<int, PackageInfo> EaPackages => _packages;
    /// <summary>
    /// Its own auto-property, not linked to _packages: it must be assigned separately and stays
    /// null otherwise.
    /// </summary>
    public Dictionary<Identifier, int> NameToPackageId { get; set; }

    // t_diagram, t_diagramobjects, t_diagramlinks
    public Dictionary<int, DiagramTableEntry> DiagramsById { get => _diagrams; set => _diagrams = value; }
    public Dictionary<int, DiagramTableEntry> DiagramIdToDiagramMap => _diagrams;
    public Dictionary<int, DiagramTableEntry> diagrams => _diagrams;
    public Dictionary<int, DiagramTableEntry> DiagramTableEntriesById => _diagrams;
    public Dictionary<int, DiagramTableEntry> t_diagramIdEntryDictionary => _diagrams;
    public Dictionary<Identifier, int> DiagramIdToGuid { get; set; }
    public Dictionary<int, t_diagramobjectsCacheEntry> t_diagramobjects { get => _diagramObjects; set => _diagramObjects = value; }
    public Dictionary<int, t_diagramobjectsCacheEntry> DiagramObjectsById => _diagramObjects;
    public Dictionary<Identifier, int> t_diagramobjectsGuidToIdMap { get; set; }
    /// <summary>
    /// DiagramLinkTableEntriesById and DiagramLinkTableEntries are separate auto-properties and
    /// share no backing field with other names.
    /// </summary>
    public Dictionary<int, DiagramLinkTableEntry> DiagramLinkTableEntriesById { get; set; }
    public Dictionary<Identifier, int> DiagramLinkTableEntries { get; set; }

    // t_connector, t_connectortag, t_connectorconstraint
    public Dictionary<int, ConnectorsTableEntry> connectors { get => _connectors; set => _connectors = value; }
    public Dictionary<int, ConnectorsTableEntry> IdCacheGuid => _connectors;
    public Dictionary<int, ConnectorsTableEntry> ExtNumToGuid => _connectors;
    public Dictionary<Identifier, int> connectorEndToEaObjectIdMap { get; set; }
    public Dictionary<int, GuidAndIntId> GuidCacheInt { get; set; }
    public Dictionary<Identifier, int> IdCache { get; set; }
    /// <summary>
    /// Internal, so only this assembly reads or sets it; each key maps to a list of ConstraintEntry
    /// rows.
    /// </summary>
    internal Dictionary<int, IList<ConstraintEntry>> EndToConstraintsMapping { get; set; }

    // t_attribute, t_attributetag, t_attributeconstraints
    public Dictionary<int, AttributeTableEntry> AttributeIdAttributeMap { get => _attributes; set => _attributes = value; }
    public Dictionary<int, AttributeTableEntry> NewObjectIdByOldAppCombinedObjectId => _attributes;
    public Dictionary<Identifier, int> GuidAttributeIdMap { get; set; }
    public Dictionary<int, Entry> AppCommGuids { get; set; }
    public Dictionary<Identifier, int> NewGuidsToId { get; set; }
    /// <summary>
    /// Each key maps to a list, so several constraint rows fit under one key, unlike the single-row
    /// maps.
    /// </summary>
    public Dictionary<int, IList<AttributeConstraintTableEntry>> AttributeConstraints { get; set; }

    // t_operation, t_operationtag, t_operationpres, t_operationparams
    public Dictionary<int, OperationTableEntry> Operations { get => _operations; set => _operations = value; }
    public Dictionary<int, OperationTableEntry> Id2OperationEntryMap => _operations;
    public Dictionary<Identifier, int> OperationGuids { get; set; }
    public Dictionary<int, OperationTagTableEntry> OperationTags { get; set; }
    public Dictionary<Identifier, int> OperationTagGuids { get; set; }
    public Dictionary<int, IList<OperationPresEntry>> Array2OperationPresEntryMap { get; set; }
    public Dictionary<int, OperationParamsEntry> Id2OperationParamsEntryMap { get; set; }
    public Dictionary<Identifier, int> NativeType2GuidMapping { get; set; }

    // t_taggedvalue, t_stereotypes, t_xref, t_objectproperties
    public Dictionary<int, EaTaggedValue> EaTaggedValues { get => _taggedValues; set => _taggedValues = value; }
    public Dictionary<int, EaTaggedValue> ObjectTaggedValueEaIdToIdMap => _taggedValues;
    public Dictionary<Identifier, int> EaTaggedValueIdDictionary { get; set; }
    public Dictionary<int, EaStereotype> EaStereotypes { get; set; }
    public Dictionary<Identifier, int> EaStereotypeIdDictionary { get; set; }
    public Dictionary<int, XRef> IdToXref { get; set; }
    public Dictionary<Identifier, int> NameToId { get; set; }
    public Dictionary<int, ObjectTagEntry> AllObjectTagsById { get; set; }
    public Dictionary<Identifier, int> IdToEaIdMapping { get; set; }

    // rows hanging off t_object
    public Dictionary<int, IList<EaObjectConstraintsTableEntry>> Ea_ObjectConstraintsTableEntries { get; set; }
    public Dictionary<int, IList<EaObjectFilesTableEntry>> Ea_ObjectFilesTableEntries { get; set; }
    public Dictionary<int, IList<ObjectRequiresTableEntry>> ObjectRequiresTableEntries { get; set; }
    public Dictionary<int, IList<ObjectScenariosTableEntry>> ObjectScenariosTableEntries { get; set; }

    // documents, images and the type and option tables
    public Dictionary<string, DocumentTableEntry> DocumentsByEaDocumentId { get; set; }
    public Dictionary<int, ImageEntry> ImageEntries { get; set; }
    public Dictionary<string, GenOptEntry> GenOptEntries { get; set; }
    public Dictionary<int, TrxTypesItem> TrxTypesCache { get; set; }
    public Dictionary<string, StatusTypesTableEntry> StatusTypesCache { get; set; }
    public Dictionary<string, ScenarioTypeTableEntry> ScenarioTypesCache { get; set; }
    public Dictionary<string, RequireTypesTableEntry> RequireTypesCache { get; set; }
    public Dictionary<string, GuidAndIds> GuidCacheString { get; set; }
    /// <summary>No reader fills it: it stays empty, so resolving usys_system links nothing.</summary>
    public Dictionary<string, CertainProperty> BehavioralFeatureCache { get; set; } = new Dictionary<string, CertainProperty>();

    /// <summary>
    /// The cached row of type T whose identifier is <paramref name="identifier"/>, or null when no map
    /// holding T has it (or that map is not read yet).
    /// </summary>
    internal T GetEntry<T>(Identifier identifier) where T : TableEntryBase
    {
        // Picks the map by exact type, so T must be one of these five types. A subclass of one,
        // TableEntryBase itself, or an entry of another table (objects, packages, diagrams) leaves
        // rows null, and the method returns null.
        IEnumerable<TableEntryBase> rows =
            typeof(T) == typeof(ConnectorsTableEntry) ? _connectors?.Values :
            typeof(T) == typeof(AttributeTableEntry) ? _attributes?.Values :
            typeof(T) == typeof(OperationTableEntry) ? _operations?.Values :
            typeof(T) == typeof(OperationParamsEntry) ? Id2OperationParamsEntryMap?.Values :
            typeof(T) == typeof(EaTaggedValue) ? _taggedValues?.Values : null;
        // Scans the map's values in dictionary order and takes the first row whose Identifier
        // equals the argument by Identifier's == operator. A map not yet read and a missing row
        // both give null, so callers cannot tell them apart.
        return rows?.OfType<T>().FirstOrDefault(row => row.Identifier == identifier);
    }
}
