/*
 * Reads the object table in two phases and links its rows into the model. CacheTableEntries runs
 * one query; FillPreCaches turns each row into an intermediate object, stores it through the
 * RecordStoreReader, and records a DiagramEntry under the row's integer id, plus a reverse map
 * from Identifier to that id. RestoreTableEntries runs later, once the table cache also holds
 * connector, shape, model and role entries. It turns the integer ids kept in each DiagramEntry
 * into IntermediateReference links, using a surrogate package and a read error when no owner
 * resolves. Bad row values are reported to the reader; only missing caches throw.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2;

using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using IntermediateObjectBuilder = MelteBex.WeltaTro.Contracts.IntermediateObjectBuilder;
using MetaInfoBuilder = MelteBex.WeltaTro.Contracts.MetaInfoBuilder;

/// <summary>
/// Table reader bound to t_object that also writes the page caches used by RestoreTableEntries.
/// </summary>
internal sealed class ObjectTableReader : TableReaderBase, ITableCacheWriter
{
    /// <summary>
    /// Stored by ApplyEaType into both the parent and package ids of a row whose computed type
    /// needs correcting. RestoreTableEntries treats an entry whose Kind and Order are both -2 as a
    /// placeholder.
    /// </summary>
    private const int StafflerToShaft = -2;

    /// <summary>
    /// Object types that get an extra or alternate id instead of a classifier id in FillPreCaches,
    /// and whose Span is linked to a role entry in RestoreTableEntries.
    /// </summary>
    private static readonly string[] SpecialObjectTypes =
    {
        ResourceStrings.GetString(62268),
        ResourceStrings.GetString(62257),
        ResourceStrings.GetString(62250),
        ResourceStrings.GetString(62226),
        ResourceStrings.GetString(62217),
        ResourceStrings.GetString(62211),
    };

    internal ObjectTableReader(ISqlFactory sqlFactory)
        : base(EaTable.t_object, sqlFactory)
    {
    }

    /// <summary>
    /// The dictionaries are assigned to the cache before ReadRows fills them, so the cache holds
    /// the same instances that are populated. Any earlier page caches are replaced.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        var localIdCnt = new Dictionary<int, DiagramEntry>();
        tableCache.PageEntries = localIdCnt;

        var localIdDict = new Dictionary<Identifier, int>();
        tableCache.PageIdsByKey = localIdDict;

        // No filter is passed, so the whole table is read.
        ReadRows(localIdCnt, localIdDict, modelReader);
    }

    /// <summary>
    /// Needs the page, connector, shape and model caches to be filled already. A missing one throws
    /// before any reference is added. It then resolves an owner for each entry and adds the other
    /// id-based links.
    /// </summary>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        var entries = tableCache.PageEntries;
        var connectors = tableCache.ConnectorEntries;
        var shapes = tableCache.ShapeEntries;
        var models = tableCache.ModelEntries;

        if (entries == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(57672));
        }

        if (connectors == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(57827));
        }

        if (shapes == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(57469));
        }

        if (models == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(57493));
        }

        // Iterates over a list copy of the page entries.
        foreach (var entry in entries.Values.ToList())
        {
            // Owner resolution only runs for entries whose Width is not -1. Entries with Width -1
            // go straight to the role, model, level, padding and shape links below.
            if (entry.Width != -1)
            {
                Identifier owner = null;
                var isPackageWithoutOwner = false;
                // Both -1 and 0 count as "no value" for Kind and Order. A -2 pair counts as
                // present, but the placeholder flag skips the decision block. Example: Kind -2,
                // Order -2 leaves owner null, so the entry gets the surrogate package and an
                // error.
                var hasKind = entry.Kind != -1 && entry.Kind != 0;
                var hasOrder = entry.Order != 0 && entry.Order != -1;
                var resolveByKind = false;
                var isPlaceholder = entry.Kind == -2 && entry.Order == -2;

                Identifier connectorIdentifier = null;
                var connectorWithoutLink = false;
                // The connector lookup by Order happens for every entry. Its Identifier is used as
                // owner only in the two branches that ask for it. A LinkIndex of -1 marks a
                // connector without link.
                var hasConnector = connectors.TryGetValue(entry.Order, out var connector);
                if (hasConnector)
                {
                    connectorIdentifier = connector.Identifier;
                    if (connector.LinkIndex == -1)
                    {
                        connectorWithoutLink = true;
                    }
                }

                if (!isPlaceholder)
                {
                    // Example: Kind 0 and Order 12. The stored object's tags decide whether it is
                    // a package that needs no owner. Otherwise it falls back to a page entry under
                    // Kind, then to the connector with id 12, and reports an error if none fits.
                    if (!hasKind && hasOrder)
                    {
                        var existingObject = modelReader.GetObject(entry.Identifier);
                        var tableName = existingObject.MetaInfo.GetInfoTag(ResourceStrings.GetString(58161));
                        if (tableName == EaTable.t_package.ToInvariantString() &&
                            existingObject.MetaInfo.GetInfoTag(ResourceStrings.GetString(58153)) != ResourceStrings.GetString(58135))
                        {
                            isPackageWithoutOwner = true;
                        }
                        else if (entries.ContainsKey(entry.Kind))
                        {
                            resolveByKind = true;
                        }
                        else if (!hasConnector)
                        {
                            // Owner stays null here, so this entry also gets the surrogate owner
                            // and a second missing-reference error below.
                            modelReader.ReportReadError(
                                entry.Identifier,
                                new MissingReferenceErrorInfo(ResourceStrings.GetString(58237), entry.Order.ToInvariantString()),
                                SqlFactory.DbConnection.DataSource,
                                ProviderName);
                        }
                        else if (connectorWithoutLink)
                        {
                            owner = connectorIdentifier;
                        }
                        else
                        {
                            modelReader.ReportReadError(
                                entry.Identifier,
                                new MissingReferenceErrorInfo(ResourceStrings.GetString(58130), entry.Order.ToInvariantString()),
                                SqlFactory.DbConnection.DataSource,
                                ProviderName);
                        }
                    }
                    else
                    {
                        // Reached when Kind is set, or when neither Kind nor Order is set.
                        // Example: Kind 0 and Order 0 ends in the error below, because 0 is rarely
                        // a page key and hasOrder is false.
                        resolveByKind = true;
                    }
                }

                if (resolveByKind)
                {
                    // A matching page entry adds one reference to it here and a second owner
                    // reference below, with a different name and flag.
                    if (entries.TryGetValue(entry.Kind, out var kindEntry))
                    {
                        owner = kindEntry.Identifier;
                        modelReader.AddReferenceToModel(
                            new IntermediateReference(entry.Identifier, kindEntry.Identifier, ResourceStrings.GetString(58211)),
                            false);
                    }
                    else if (hasOrder)
                    {
                        // connectorIdentifier is null when no connector matches Order. In that
                        // case this still leads to the surrogate branch.
                        owner = connectorIdentifier;
                    }
                    else
                    {
                        modelReader.ReportReadError(
                            entry.Identifier,
                            new MissingReferenceErrorInfo(ResourceStrings.GetString(58197), entry.Kind.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource,
                            ProviderName);
                    }
                }

                // The owner reference is the only one added with the flag set to true.
                if (owner is not null)
                {
                    modelReader.AddReferenceToModel(
                        new IntermediateReference(entry.Identifier, owner, ResourceStrings.GetString(58182)),
                        true);
                }
                else if (!isPackageWithoutOwner)
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                    modelReader.AddReferenceToModel(
                        new IntermediateReference(entry.Identifier, surrogate.Identifier, ResourceStrings.GetString(58182)),
                        false);
                    modelReader.ReportReadError(
                        entry.Identifier,
                        new MissingReferenceErrorInfo(ResourceStrings.GetString(58237), entry.Order.ToInvariantString()),
                        SqlFactory.DbConnection.DataSource,
                        ProviderName);
                }
            }

            // The links from here on are added for every entry, whether or not an owner was
            // resolved.
            var modelObject = modelReader.GetModelObject(entry.Identifier);
            var objectType = modelObject.MetaInfo.GetInfoTag(ResourceStrings.GetString(58176));
            if (SpecialObjectTypes.Contains(objectType))
            {
                // Span values 0 and -1 mean no role. A role whose Identifier is empty is skipped.
                if (entry.Span != 0 && entry.Span != -1)
                {
                    if (tableCache.RoleEntries.TryGetValue(entry.Span, out var role))
                    {
                        var roleIdentifier = role.Identifier;
                        if (!IdentifierExtensions.IsEmpty(roleIdentifier))
                        {
                            modelReader.AddReferenceToModel(
                                new IntermediateReference(entry.Identifier, roleIdentifier, ResourceStrings.GetString(58292)),
                                false);
                        }
                    }
                }
            }

            // An Extent of -1 means no model. An id with no model entry is skipped silently, as
            // are unmatched Level, Padding and shape ids below.
            if (entry.Extent != -1)
            {
                if (models.TryGetValue(entry.Extent, out var model))
                {
                    modelReader.AddReferenceToModel(
                        new IntermediateReference(entry.Identifier, model.Identifier, ResourceStrings.GetString(58275)),
                        false);
                }
            }

            if (entry.Level != -1)
            {
                if (entries.TryGetValue(entry.Level, out var levelEntry))
                {
                    modelReader.AddReferenceToModel(
                        new IntermediateReference(entry.Identifier, levelEntry.Identifier, ResourceStrings.GetString(58262)),
                        false);
                }
            }

            if (entry.Padding != -1)
            {
                if (entries.TryGetValue(entry.Padding, out var paddingEntry))
                {
                    modelReader.AddReferenceToModel(
                        new IntermediateReference(entry.Identifier, paddingEntry.Identifier, ResourceStrings.GetString(58257)),
                        false);
                }
            }

            // Each id in the entry that matches a shape gets its own reference.
            foreach (var id in entry.Ids)
            {
                if (shapes.TryGetValue(id, out var shape))
                {
                    modelReader.AddReferenceToModel(
                        new IntermediateReference(entry.Identifier, shape.Identifier, ResourceStrings.GetString(58245)),
                        false);
                }
            }
        }
    }

    /// <summary>
    /// The optional filter is appended after a separator from the resources. The factory is told
    /// whether the statement is unfiltered. CacheTableEntries always calls this without a filter.
    /// </summary>
    private void ReadRows(
        IDictionary<int, DiagramEntry> entries,
        IDictionary<Identifier, int> idsByIdentifier,
        RecordStoreReader modelReader,
        string filter = null)
    {
        var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_object, string.IsNullOrEmpty(filter));
        if (!string.IsNullOrEmpty(filter))
        {
            sql = sql + ResourceStrings.GetString(60920) + filter;
        }

        // Each record read by ExecuteQueryReadingFunc is handed to FillPreCaches along with the
        // two dictionaries being filled.
        var reader = new Action<IDataReader>(record => FillPreCaches(record, modelReader, entries, idsByIdentifier));

        SqlFactory.ExecuteQueryReadingFunc(sql, reader);
    }

    /// <summary>
    /// All text columns are read into strings first. The helpers below then parse them. Helpers
    /// taking a ref string blank out text they turned into an id, which is why the extra, owner,
    /// alternate and gen-type properties are only written afterwards. A failed id parse, a rejected
    /// package, a rejected merge or a duplicate guid drops the row without caching it.
    /// </summary>
    private void FillPreCaches(
        IDataReader reader,
        RecordStoreReader modelReader,
        IDictionary<int, DiagramEntry> c,
        IDictionary<Identifier, int> localIdDict)
    {
        var guid = reader[ResourceStrings.GetString(60916)].ToInvariantString();
        var objectType = reader[ResourceStrings.GetString(60872)].ToInvariantString();
        // The SysML flag comes from the object type text alone. It later selects the fixed type
        // tag in ApplyEaType and the gen-type value stored in the entry.
        var isSysMl = IntermediateObject_UmlAndModelReaderOrientedExtensions.HasSysMLOrKerMLPrefix(objectType);

        var umlObject = new IntermediateObjectBuilder((Identifier)guid);
        var metaInfo = umlObject.MetaInfo;

        var objectIdText = reader[ResourceStrings.GetString(60897)].ToInvariantString();
        var classifierText = reader[ResourceStrings.GetString(60908)].ToInvariantString();
        var parentIdText = reader[ResourceStrings.GetString(60463)].ToInvariantString();
        var extraIdText = reader[ResourceStrings.GetString(60447)].ToInvariantString();
        var packageIdText = reader[ResourceStrings.GetString(60440)].ToInvariantString();
        var ownerIdText = reader[ResourceStrings.GetString(60454)].ToInvariantString();
        var altIdText = reader[ResourceStrings.GetString(60887)].ToInvariantString();
        var genType = reader[ResourceStrings.GetString(60476)].ToInvariantString();
        var stereotype = reader[ResourceStrings.GetString(60469)].ToInvariantString();

        // For this object type an unexpected non-empty parent value is only recorded as an error.
        // The row is still read.
        if (objectType == ResourceStrings.GetString(60880))
        {
            if (!string.IsNullOrEmpty(parentIdText))
            {
                if (parentIdText != ResourceStrings.GetString(60429))
                {
                    modelReader.AddError(
                        umlObject.Identifier,
                        new UnexpectedPropertyValueErrorInfo(ResourceStrings.GetString(60427), parentIdText));
                }
            }
        }

        metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(60872), objectType);
        // This object type is tagged with t_package, every other type with t_object.
        DbReaderExtensions.AddTableInfoTag(metaInfo, objectType == ResourceStrings.GetString(60880) ? EaTable.t_package : EaTable.t_object);

        DbReaderExtensions.AddInfoTagFromReader(metaInfo, ResourceStrings.GetString(60528), reader);
        metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(60469), stereotype);

        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61339), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61325), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61405), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61399), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61420), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61414), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61090), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61081), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61438), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60528), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61006), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61001), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61433), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61427), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60517), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60498), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61106), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61100), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60935), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61051), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61028), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61018), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60972), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60964), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61387), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61378), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60993), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61113), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60986), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60979), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60956), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(60944), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61259), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61374), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61293), reader);
        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61274), reader);

        // ProcessDiagrams returns the id found under one key in the pair list and stores the other
        // pairs as a string property.
        var diagrams = PairParser.ParsePairs(reader[ResourceStrings.GetString(61356)].ToString(), "", true);
        var diagramId = ProcessDiagrams(diagrams, umlObject);

        DbReaderExtensions.AddStringFromReader(umlObject, ResourceStrings.GetString(61039), reader);
        // The raw package, parent and classifier text is stored as given, before any parsing.
        // Failed parses therefore leave the original text on the object.
        DbReaderExtensions.AddStringProperty(umlObject, ResourceStrings.GetString(60440), packageIdText);
        DbReaderExtensions.AddStringProperty(umlObject, ResourceStrings.GetString(60463), parentIdText);
        DbReaderExtensions.AddStringProperty(umlObject, ResourceStrings.GetString(60908), classifierText);

        // The object id is mandatory. Without an integer the row is dropped with an Error-category
        // entry.
        if (!int.TryParse(objectIdText, out var idParsed))
        {
            modelReader.AddError(
                umlObject.Identifier,
                new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(60897), objectIdText, typeof(int), Category.Error));
            return;
        }

        // Empty parent text keeps -1. Unparsable text reports a warning, and TryParse leaves 0, so
        // "abc" becomes 0, not -1.
        int idTableParsed = -1;
        if (!string.IsNullOrEmpty(parentIdText))
        {
            if (!int.TryParse(parentIdText, out idTableParsed))
            {
                modelReader.AddError(
                    umlObject.Identifier,
                    new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(60463), parentIdText, typeof(int), Category.IncompatibilityWarning));
            }
        }

        // Parses the owner id only for one object type and clears the owner text when that parse
        // succeeds.
        var ownerOfPackage = GetOwnerOfPackage(modelReader, objectType, umlObject, ref ownerIdText);

        var relationshipsPointedToMe = new List<int>();

        genType = ExtractRelList(genType, objectType, relationshipsPointedToMe, stereotype);

        // A non-empty state value becomes a reference to that Identifier. It also stops
        // ParseClassifierId from reading a classifier id.
        var stateId = reader[ResourceStrings.GetString(61068)].ToInvariantString();
        if (!string.IsNullOrEmpty(stateId))
        {
            modelReader.AddReferenceToModel(
                new IntermediateReference(umlObject.Identifier, (Identifier)stateId, ResourceStrings.GetString(61180)),
                false);
        }

        var classifierId = -1;
        var extraId = -1;
        // Non-special types get a classifier id. One special type takes its extra id from the
        // alternate column, and the other special types take it from the extra column.
        if (!SpecialObjectTypes.Contains(objectType))
        {
            classifierId = ParseClassifierId(modelReader, classifierText, stateId, umlObject);
        }
        else if (objectType == ResourceStrings.GetString(59658))
        {
            extraId = ParseIdField(modelReader, ResourceStrings.GetString(60887), ref altIdText, umlObject);
        }
        else
        {
            extraId = ParseIdField(modelReader, ResourceStrings.GetString(60447), ref extraIdText, umlObject);
        }

        // A package id that fails the ReadPackageId check ends the row here, before it reaches the
        // model store.
        if (!ReadPackageId(modelReader, packageIdText, umlObject, objectType, idTableParsed, out var packageId))
        {
            return;
        }

        // mergedId stays -1 unless MergeExistingPackage parses it for its object type.
        var mergedId = -1;
        if (!MergeExistingPackage(modelReader, objectType, umlObject, metaInfo, ref extraIdText, ref mergedId))
        {
            return;
        }

        DbReaderExtensions.AddStringProperty(umlObject, ResourceStrings.GetString(60447), extraIdText);
        DbReaderExtensions.AddStringProperty(umlObject, ResourceStrings.GetString(60454), ownerIdText);
        DbReaderExtensions.AddStringProperty(umlObject, ResourceStrings.GetString(60887), altIdText);
        DbReaderExtensions.AddStringProperty(umlObject, ResourceStrings.GetString(60476), genType);

        // May replace both the parent id and the package id with StafflerToShaft.
        idTableParsed = ApplyEaType(modelReader, isSysMl, metaInfo, umlObject, objectType, idTableParsed, ref packageId);

        // Uses genType after ExtractRelList may have blanked it. Example: a SysML row with genType
        // "7" stores 7; any non-SysML row stores -1.
        var sysMlValue = isSysMl && int.TryParse(genType, out var parsedValue) ? parsedValue : -1;

        var cachedEntry = new DiagramEntry(
            umlObject.Identifier,
            idParsed,
            idTableParsed,
            packageId,
            classifierId,
            mergedId,
            extraId,
            diagramId,
            relationshipsPointedToMe,
            ownerOfPackage,
            isSysMl,
            sysMlValue);

        // The caches are only written after the store accepts the object, so every cached id has a
        // stored object. Dictionary.Add throws if the integer id is already cached.
        if (!modelReader.AddToModelStore(umlObject.ToIntermediateObject()))
        {
            modelReader.AddError(umlObject.Identifier, new DuplicateGuidErrorInfo(ProviderName, ErrorCode.DuplicateGuid, Category.Critical));
            return;
        }

        c.Add(idParsed, cachedEntry);
        localIdDict.Add(umlObject.Identifier, idParsed);
    }

    /// <summary>
    /// SysML rows get a fixed type tag and keep their ids. Other rows get a computed type tag. When
    /// that tag equals one specific value, the tag is replaced with EAUMLSTATE, an error is
    /// reported, and the -2 pair is returned through the return value and the ref package id.
    /// </summary>
    private static int ApplyEaType(
        RecordStoreReader modelReader,
        bool isSysMl,
        MetaInfoBuilder metaInfo,
        IntermediateObjectBuilder umlObject,
        string objectType,
        int idTableParsed,
        ref int packageId)
    {
        if (isSysMl)
        {
            metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(63241), ResourceStrings.GetString(63234));
            return idTableParsed;
        }

        MetaInfoExtension.CalculateEaType(metaInfo);
        if (metaInfo.GetInfoTag(ResourceStrings.GetString(63241)) == ResourceStrings.GetString(63356))
        {
            metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(63241), AllEaTypes.EAUMLSTATE.ToString());
            modelReader.AddError(
                umlObject.Identifier,
                new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(63351), objectType, typeof(AllEaTypes), Category.Error));
            idTableParsed = StafflerToShaft;
            packageId = StafflerToShaft;
        }

        return idTableParsed;
    }

    /// <summary>
    /// Only acts for one object type; for any other it returns true and leaves its ref arguments
    /// unchanged. The id text is parsed into the ref integer (0 on failure) and then always
    /// cleared.
    /// </summary>
    private bool MergeExistingPackage(
        RecordStoreReader modelReader,
        string objectType,
        IntermediateObjectBuilder umlObject,
        MetaInfoBuilder metaInfo,
        ref string idText,
        ref int idTableParsed)
    {
        if (objectType != ResourceStrings.GetString(63387))
        {
            return true;
        }

        if (!int.TryParse(idText, out idTableParsed))
        {
            modelReader.AddError(
                umlObject.Identifier,
                new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(63377), idText, typeof(int), Category.IncompatibilityWarning));
        }

        idText = "";

        var existingObject = modelReader.GetModelObject(umlObject.Identifier);
        // A stored object with the same Identifier is only accepted when its table tag is
        // t_package. Its properties are added after the row's own, so on a matching name and
        // namespace its value is applied last. It is then removed so the new object can be stored.
        if (existingObject != null)
        {
            if (existingObject.MetaInfo.GetInfoTag(ResourceStrings.GetString(63368)) != EaTable.t_package.ToString())
            {
                modelReader.AddError(umlObject.Identifier, new DuplicateGuidErrorInfo(ProviderName, ErrorCode.DuplicateGuid, Category.Critical));
                return false;
            }

            foreach (var p in existingObject.PropertyBag)
            {
                umlObject.AddOrUpdateProperty(p.Name, p.Namespace, p.Value, null);
            }

            modelReader.RemoveFromModelStore(existingObject);
            return true;
        }

        // With nothing to merge, the row is kept, but with a warning and an extra meta tag.
        modelReader.AddError(umlObject.Identifier, new IncompletePackageErrorInfo(Category.IncompatibilityWarning));
        metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(63481), ResourceStrings.GetString(63454));
        return true;
    }

    /// <summary>
    /// Always sets packageId, to 0 when the text does not parse. For one object type, a parent id
    /// and a package id that are both 0 mark the row as superfluous, and false makes FillPreCaches
    /// drop it. Example: parent "0" and package "0".
    /// </summary>
    private static bool ReadPackageId(
        RecordStoreReader modelReader,
        string packageIdText,
        IntermediateObjectBuilder umlObject,
        string objectType,
        int idTableParsed,
        out int packageId)
    {
        if (!int.TryParse(packageIdText, out packageId))
        {
            modelReader.AddError(
                umlObject.Identifier,
                new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(63061), packageIdText, typeof(int), Category.IncompatibilityWarning));
        }

        if (objectType == ResourceStrings.GetString(63050))
        {
            if (idTableParsed == 0 && packageId == 0)
            {
                modelReader.AddError(umlObject.Identifier, new SuperfluousObjectEntryErrorInfo());
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Empty text returns -1 and stays as it is. Any other text is cleared, even when it fails to
    /// parse. In that case only the error keeps the value, and the result is reset to -1.
    /// </summary>
    private static int ParseIdField(
        RecordStoreReader modelReader,
        string fieldName,
        ref string idText,
        IntermediateObjectBuilder umlObject)
    {
        var id = -1;
        if (string.IsNullOrEmpty(idText))
        {
            return id;
        }

        if (!int.TryParse(idText, out id))
        {
            id = -1;
            modelReader.AddError(
                umlObject.Identifier,
                new UnexpectedTypeReadErrorInfo(fieldName, idText, typeof(int), Category.IncompatibilityWarning));
        }

        idText = string.Empty;
        return id;
    }

    /// <summary>
    /// Returns -1 when there is no classifier text, or when a state id is present. The classifier
    /// text is not cleared, because FillPreCaches has already stored it as a property.
    /// </summary>
    private static int ParseClassifierId(
        RecordStoreReader modelReader,
        string classifierText,
        string stateId,
        IntermediateObjectBuilder umlObject)
    {
        var id = -1;
        if (string.IsNullOrEmpty(classifierText) || !string.IsNullOrEmpty(stateId))
        {
            return id;
        }

        if (!int.TryParse(classifierText, out id))
        {
            id = -1;
            modelReader.AddError(
                umlObject.Identifier,
                new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(63042), classifierText, typeof(int), Category.IncompatibilityWarning));
        }

        return id;
    }

    /// <summary>
    /// For two object types the text is split on ';', and each non-empty segment containing the
    /// marker must split on '=' into exactly two parts with an integer value. Example: marker=12
    /// adds 12, marker= is skipped, and marker=1=2 is skipped. For one stereotype the whole text is
    /// a single id. In both cases the text is cleared, so it is not stored as gen type.
    /// </summary>
    private static string ExtractRelList(
        string genType,
        string objectType,
        List<int> relationshipsPointedToMe,
        string objectStereotype)
    {
        if (!string.IsNullOrEmpty(genType))
        {
            if (objectType == ResourceStrings.GetString(63159) || objectType == ResourceStrings.GetString(63154))
            {
                var connectors = genType.Split(';');
                for (var i = 0; i < connectors.Length; i++)
                {
                    var s = connectors[i];
                    if (string.IsNullOrEmpty(s) || !s.Contains(ResourceStrings.GetString(63143)))
                    {
                        continue;
                    }

                    var splits = s.Split('=');
                    if (splits.Length != 2)
                    {
                        continue;
                    }

                    var value = splits[1];
                    if (string.IsNullOrEmpty(value))
                    {
                        continue;
                    }

                    var id = -1;
                    if (!int.TryParse(value, out id))
                    {
                        continue;
                    }

                    relationshipsPointedToMe.Add(id);
                }

                genType = "";
            }
            else if (objectStereotype == ResourceStrings.GetString(63139))
            {
                if (int.TryParse(genType, out var id))
                {
                    relationshipsPointedToMe.Add(id);
                }

                genType = "";
            }
        }

        return genType;
    }

    /// <summary>
    /// Only for one object type with non-empty owner text. On success it returns the id and clears
    /// the text. On failure it reports a warning, keeps the text, and returns 0 as left by
    /// TryParse, not -1.
    /// </summary>
    private static int GetOwnerOfPackage(
        RecordStoreReader modelReader,
        string objectType,
        IntermediateObjectBuilder umlObject,
        ref string owner)
    {
        var ownerOfPackage = -1;
        if (!string.IsNullOrEmpty(owner))
        {
            if (objectType == ResourceStrings.GetString(61610))
            {
                if (!int.TryParse(owner, out ownerOfPackage))
                {
                    modelReader.AddError(
                        umlObject.Identifier,
                        new UnexpectedTypeReadErrorInfo(
                            ResourceStrings.GetString(61605),
                            owner,
                            typeof(int),
                            Category.IncompatibilityWarning));
                }
                else
                {
                    owner = "";
                }
            }
        }

        return ownerOfPackage;
    }

    /// <summary>
    /// The pair under the id key sets the result; a later one overrides an earlier one, an
    /// unparsable value gives 0, and no such pair gives -1. Every other key has its first two
    /// characters dropped, so it must be at least two characters long or Substring throws. A lone
    /// pair with an empty value stores just the trimmed key. Otherwise each pair is appended as
    /// key, separator, value and terminator.
    /// </summary>
    private static int ProcessDiagrams(Collection<Tuple<string, string>> ppDiagrams, IntermediateObjectBuilder builder)
    {
        var ppDiagramResultForMetaInfo = "";
        var ppDiagram = -1;
        foreach (var p in ppDiagrams)
        {
            if (p.Item1 == ResourceStrings.GetString(61574))
            {
                int.TryParse(p.Item2, out ppDiagram);
            }
            else if (p.Item2 == "" && ppDiagrams.Count == 1)
            {
                ppDiagramResultForMetaInfo = p.Item1.Substring(2);
            }
            else
            {
                ppDiagramResultForMetaInfo = ppDiagramResultForMetaInfo +
                                             p.Item1.Substring(2) +
                                             ResourceStrings.GetString(61680) +
                                             p.Item2 +
                                             ResourceStrings.GetString(61672);
            }
        }

        DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(61657), ppDiagramResultForMetaInfo);
        return ppDiagram;
    }
}
