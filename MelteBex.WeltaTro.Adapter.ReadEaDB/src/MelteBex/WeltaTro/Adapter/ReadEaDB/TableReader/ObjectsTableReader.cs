/*
 * Loads every row of the object table into intermediate objects and a per-row ObjectEntry, then
 * turns the numeric ids stored on those entries into identifier-based references.
 * ReadAllTableEntries runs first: it puts two empty dictionaries into the TableCache and fills
 * them from the row callback, keyed by object id and by GUID. ResolveIdToGuidReferencesUsingCache
 * runs later. It needs the object dictionary plus the package, tagged-value and diagram maps that
 * other readers leave in the same cache. It adds containment, type, diagram, relationship,
 * instance and tagged-value references, and sends objects whose owner cannot be found to a
 * lost-and-found package.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Reads the object table and resolves its references; both public methods work through the
    /// shared TableCache and the reader's model store.
    /// </summary>
    public sealed class ObjectsTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// Marker written into both parent id and package id when a row's type cannot be mapped.
        /// The resolve step treats that pair as "skip owner lookup".
        /// </summary>
        private const int InvalidIdValue = -2;

        /// <summary>
        /// Types whose Classifier column is read as a numeric object id and later resolved to a
        /// MeansType reference; "Package" is among them.
        /// </summary>
        private static readonly string[] BaseEntityConnectionEaTypes = { "Association", "Connector", "NoteLink", "Package", "Property" };

        internal ObjectsTableReader(ISqlFactory sqlFactory) : base(EaTable.t_object.ToInvariantString(), sqlFactory)
        {
        }

        /// <summary>
        /// The dictionaries go into the cache before they are filled, so the cache holds the same
        /// instances that the row callback populates.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var objectsMap = new Dictionary<int, ObjectEntry>();
            tableCache.ObjectEntries = objectsMap;
            var xrefIdsIdsDict = new Dictionary<Identifier, int>();
            tableCache.ObjectXrefIdsToObjectIdMap = xrefIdsIdsDict;

            ReadAllObjectTypesObjectsEntries(objectsMap, xrefIdsIdsDict, reader);
        }

        /// <summary>
        /// Must run after ReadAllTableEntries and after the readers that fill the package,
        /// tagged-value and diagram maps; if any of those maps is null, an ArgumentException is
        /// thrown before any reference is added.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var objectEntries = tableCache.ObjectEntries;
            var packageIdToPackageMap = tableCache.ObjectPackageIdToPackageMap;
            var taggedValueEaIdToIdMap = tableCache.ObjectTaggedValueEaIdToIdMap;
            var diagramIdToDiagramMap = tableCache.DiagramIdToDiagramMap;

            if (objectEntries == null)
            {
                throw new ArgumentException("No object entries in cache. Read all objects first.");
            }

            if (packageIdToPackageMap == null)
            {
                throw new ArgumentException("No xref id to object entry mapping exists in cache. Read all objects first.");
            }

            if (taggedValueEaIdToIdMap == null)
            {
                throw new ArgumentException("No connector end Id to connector entry map exists in cache. Read all connectors first.");
            }

            if (diagramIdToDiagramMap == null)
            {
                throw new ArgumentException("No package Id to package map exists in cache. Read all packages first.");
            }

            // Iterates a copy of the values, so the dictionary itself is not enumerated while the
            // reader is being called.
            var objectEntryList = objectEntries.Values.ToList();
            foreach (ObjectEntry objectEntry in objectEntryList)
            {
                // Every row read with a package id (0 when Package_ID did not parse, -2 for an
                // unsupported type) gets its container resolved; XrefPackageId was set for
                // Package rows only, which left every other element without an owner.
                if (objectEntry.PackageId != -1)
                {
                    Identifier referenceValue = null;
                    var isRootModel = false;
                    // Parent id 0 or -1 counts as "no parent", and package id 0 or -1 as "no
                    // package"; the -2 marker counts as a real id in both checks, which is why
                    // hasUnsupportedType is checked on its own.
                    var hasParentChildReference = objectEntry.ParentId != -1 &&
                                                  objectEntry.ParentId != 0;
                    var hasPackageReference = objectEntry.PackageId != 0 && objectEntry.PackageId != -1;
                    var shouldResolveByParent = false;
                    var hasUnsupportedType = objectEntry.ParentId == InvalidIdValue && objectEntry.PackageId == InvalidIdValue;

                    Identifier packageIdentifier = null;
                    var isPackageResolved = false;
                    // The package identifier is looked up once up front. It is used both in the
                    // package branch and as the fallback when a parent cannot be found.
                    var hasPackageEntry = packageIdToPackageMap.TryGetValue(objectEntry.PackageId, out var packageEntry);
                    if (hasPackageEntry)
                    {
                        packageIdentifier = packageEntry.Identifier;
                        // A package counts as resolvable only when its XrefErrorId is -1; any
                        // other value leads to a missing-reference error instead of a containment
                        // reference.
                        isPackageResolved = packageEntry.XrefErrorId == -1;
                    }

                    if (!hasUnsupportedType)
                    {
                        // Rows with no parent but a package take the package route; every row that
                        // has a parent goes through the parent route, including rows with a parent
                        // but no package.
                        if (!hasParentChildReference && hasPackageReference)
                        {
                            var storedObject = reader.GetObject(objectEntry.Identifier);
                            // An object counts as a root model when it came from the package table
                            // and lacks the creator-tag value that the reading step sets when no
                            // package-table object existed; such an object gets no owner and no
                            // error.
                            if (storedObject.MetaInfo.GetInfoTag(MetaInfoTag.TableName) == EaTable.t_package.ToInvariantString() &&
                                storedObject.MetaInfo.GetInfoTag(MetaInfoTag.CreatorTag) != "Sparx EA")
                            {
                                isRootModel = true;
                            }
                            else if (objectEntries.ContainsKey(objectEntry.ParentId))
                            {
                                shouldResolveByParent = true;
                            }
                            else if (hasPackageEntry)
                            {
                                // Example: ParentId 0, PackageId 5, package map entry 5 with
                                // XrefErrorId -1 gives a ContainedInArtifact reference to package
                                // 5's identifier. With any other XrefErrorId, an error is logged
                                // here, and then a second error plus a lost-and-found reference
                                // follow below.
                                if (isPackageResolved)
                                {
                                    referenceValue = packageIdentifier;
                                }
                                else
                                {
                                    reader.AddError(
                                        objectEntry.Identifier,
                                        new MissingReferenceErrorInfo("Package object entry (referenced by package_id)", objectEntry.PackageId.ToInvariantString()),
                                        SqlFactory.DbConnection.DataSource,
                                        TableName);
                                }
                            }
                            else
                            {
                                reader.AddError(
                                    objectEntry.Identifier,
                                    new MissingReferenceErrorInfo("Package entry (referenced by package_id)", objectEntry.PackageId.ToInvariantString()),
                                    SqlFactory.DbConnection.DataSource,
                                    TableName);
                            }
                        }
                        else
                        {
                            shouldResolveByParent = true;
                        }
                    }

                    // A found parent gives two references: ContainedInParentObject here and
                    // ContainedInArtifact below, both pointing at the parent.
                    if (shouldResolveByParent)
                    {
                        if (objectEntries.TryGetValue(objectEntry.ParentId, out var parentEntry))
                        {
                            referenceValue = parentEntry.Identifier;
                            reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, parentEntry.Identifier, MetaInfoTag.ContainedInParentObject));
                        }
                        else if (hasPackageReference)
                        {
                            referenceValue = packageIdentifier;
                        }
                        else
                        {
                            reader.AddError(
                                objectEntry.Identifier,
                                new MissingReferenceErrorInfo("Parent object entry (referenced by parent_id)", objectEntry.ParentId.ToInvariantString()),
                                SqlFactory.DbConnection.DataSource,
                                TableName);
                        }
                    }

                    // Exactly one ContainedInArtifact reference is added per row with a usable
                    // owner. Non-root rows without one get the lost-and-found package instead.
                    if (referenceValue != null)
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, referenceValue, MetaInfoTag.ContainedInArtifact));
                    }
                    else if (!isRootModel)
                    {
                        var lostAndFoundPackage = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, lostAndFoundPackage.Identifier, MetaInfoTag.ContainedInArtifact));
                        reader.AddError(
                            objectEntry.Identifier,
                            new MissingReferenceErrorInfo("Package entry (referenced by package_id)", objectEntry.PackageId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource,
                            TableName);
                    }
                }

                // Type-dependent references use the EaType tag stored on the intermediate object
                // during reading.
                IIntermediateObject intermediateObject = reader.GetIntermediateObject(objectEntry.Identifier);
                var eaType = intermediateObject.MetaInfo.GetInfoTag(MetaInfoTag.EaType);
                if (BaseEntityConnectionEaTypes.Contains(eaType))
                {
                    // A classifier id of 0 or -1 means "none"; otherwise the id is resolved
                    // through the cache's EA-id map, and a MeansType reference is added only when
                    // that entry has a non-empty identifier.
                    if (objectEntry.ClassifierId != 0 && objectEntry.ClassifierId != -1)
                    {
                        if (tableCache.ObjectEaIdToIdMap.TryGetValue(objectEntry.ClassifierId, out var classifierEntry))
                        {
                            var classifierEntryIdentifier = classifierEntry.Identifier;

                            if (classifierEntryIdentifier != null && !string.IsNullOrEmpty(classifierEntryIdentifier.Id))
                            {
                                reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, classifierEntryIdentifier, MetaInfoTag.MeansType));
                            }
                        }
                    }
                }

                // XrefClassifierId is looked up among diagrams, so the reference is MeansDiagram;
                // ids missing from the map are dropped without an error.
                if (objectEntry.XrefClassifierId != -1)
                {
                    if (diagramIdToDiagramMap.TryGetValue(objectEntry.XrefClassifierId, out var classifierEntry))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, classifierEntry.Identifier, MetaInfoTag.MeansDiagram));
                    }
                }

                // RelatedObjectId and StyleEx are both object ids inside this table; each adds its
                // reference only when the target row was read, and a -1 on either means none.
                if (objectEntry.RelatedObjectId != -1)
                {
                    if (objectEntries.TryGetValue(objectEntry.RelatedObjectId, out var relatedEntry))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, relatedEntry.Identifier, MetaInfoTag.MeansParentRelatioship));
                    }
                }

                if (objectEntry.StyleEx != -1)
                {
                    if (objectEntries.TryGetValue(objectEntry.StyleEx, out var metaClassEntry))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, metaClassEntry.Identifier, MetaInfoTag.MeansInstanceOf));
                    }
                }

                // Tagged value ids collected from the notes while reading are resolved here; ids
                // missing from the map are skipped without an error.
                foreach (var entry in objectEntry.TaggedValuesIds)
                {
                    if (taggedValueEaIdToIdMap.TryGetValue(entry, out var taggedValueEntry))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, taggedValueEntry.Identifier, MetaInfoTag.AttributeOfParentObject));
                    }
                }
            }
        }

        /// <summary>
        /// Reads all object rows in one query. Rows that fail the id, superfluous-package or
        /// duplicate-GUID checks are stored nowhere, so they appear in neither dictionary nor the
        /// model store.
        /// </summary>
        private void ReadAllObjectTypesObjectsEntries(IDictionary<int, ObjectEntry> allObjectsDictionary, IDictionary<Identifier, int> objectEntryIdsByGuidDictionary, EaDbReaderBase reader, string objectFilterAppendix = null)
        {
            // The boolean is true only when no filter text is given. A filter is appended after a
            // space; the call in ReadAllTableEntries passes none.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_object, string.IsNullOrEmpty(objectFilterAppendix));
            if (!string.IsNullOrEmpty(objectFilterAppendix))
            {
                sql = sql + " " + objectFilterAppendix;
            }

            SqlFactory.ExecuteQueryReadingFunc(sql, dataReader =>
            {
                var guid = dataReader["ea_guid"].ToInvariantString();
                // The ea_guid column becomes the identifier for the builder, for the ObjectEntry
                // and for every reference created for this row.
                var objectBuilder = new IntermediateObjectBuilder((Identifier)guid);
                var metaInfo = objectBuilder.MetaInfo;

                var eaType = dataReader["Object_Type"].ToInvariantString();
                var objectIdText = dataReader[PropertyEaDb.ObjIDInBD].ToInvariantString();
                var classifier = dataReader[PropertyEaDb.ClassifierInEa].ToInvariantString();
                var parentIdText = dataReader[PropertyEaDb.ParentIDInBD].ToInvariantString();
                var note = dataReader[PropertyEaDb.NoteInEa].ToInvariantString();
                var packageIdText = dataReader[PropertyEaDb.PackageIDInBD].ToInvariantString();
                var voter = dataReader[PropertyEaDb.VoterInEa].ToInvariantString();
                var alias = dataReader[PropertyEaDb.AliasInEa].ToInvariantString();
                var notes = dataReader[PropertyEaDb.NotesObjectEa].ToInvariantString();
                var version = dataReader[PropertyEaDb.VersionInEa].ToInvariantString();

                metaInfo.AddOrUpdateInfoTag(MetaInfoTag.EaType, eaType);
                // Only "Package" rows are typed as package-table objects; all other types are
                // treated as object-table rows.
                metaInfo.SetCorrectUmlType(eaType == "Package" ? EaTable.t_package : EaTable.t_object);

                metaInfo.SetInfoTag(PropertyEaDb.StereotypeInEa, dataReader);
                metaInfo.AddOrUpdateInfoTag(PropertyEaDb.VersionInEa, version);

                objectBuilder.SetProperty(PropertyEaDb.DesignNameInEa, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.TagValuesInEA, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.TaggedValue, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.ConnectorName, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.ConnectorSourceEndIdObject, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.ConnectorSourceEndType, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.ConnectorTargetEndIdObject, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.ConnectorTargetType, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.MultiplicityConnectorSource, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.StereotypeInEa, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Connector, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.MultiplicityConnectorTarget, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.StateFlag, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.XCore, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.YCore, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Author, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Created, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.LastModified, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Complexity, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Effort, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Style, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.BackColor, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.BorderStyle, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.BorderWidth, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.FontColor, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.BorderColor, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Status, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Abstract, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Tagged, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Concurrency, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Visibility, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Persistence, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Cardinality, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Phase, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Scope, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.Multiplicity, dataReader);

                // Splits the StyleEx column into key/value pairs. The "StyleEx" key supplies the
                // object id used later for MeansInstanceOf; every other key is kept in the
                // "object" property with its first two characters removed.
                var keyValuePairs = AttributeStringParser.Split(dataReader["StyleEx"].ToString(), string.Empty, true);
                var objectPropertyValue = string.Empty;

                var styleExValue = -1;
                foreach (var keyValuePair in keyValuePairs)
                {
                    if (keyValuePair.Item1 == "StyleEx")
                    {
                        // A value that fails to parse leaves 0, not -1, and 0 then goes through
                        // the same object lookup as any other id.
                        int.TryParse(keyValuePair.Item2, out styleExValue);
                    }
                    else if (keyValuePair.Item2 == string.Empty && keyValuePairs.Count == 1)
                    {
                        objectPropertyValue = keyValuePair.Item1[2..];
                    }
                    else
                    {
                        objectPropertyValue = objectPropertyValue + keyValuePair.Item1[2..] + "=" + keyValuePair.Item2 + ";";
                    }
                }

                objectBuilder.SetProperty("object", objectPropertyValue);
                objectBuilder.SetProperty(PropertyEaDb.PackageIdXrefInEa, dataReader);
                objectBuilder.SetProperty(PropertyEaDb.PackageIDInBD, packageIdText);
                objectBuilder.SetProperty(PropertyEaDb.ParentIDInBD, parentIdText);
                objectBuilder.SetProperty(PropertyEaDb.ClassifierInEa, classifier);

                // Without an integer object id the row cannot be keyed, so it is dropped after
                // logging an error.
                if (int.TryParse(objectIdText, out var objectId) == false)
                {
                    reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.ObjIDInBD, objectIdText, typeof(int), Category.AttributeValueError));
                    return;
                }

                // An empty parent column keeps -1. An unparseable one logs an error, and TryParse
                // leaves 0, which the resolve step also reads as "no parent".
                var parentId = -1;
                if (!string.IsNullOrEmpty(parentIdText) && int.TryParse(parentIdText, out parentId) == false)
                {
                    reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.ParentIDInBD, parentIdText, typeof(int), Category.UnexpectedModelContent));
                }

                var voterId = -1;
                // Voter is parsed only for Connector rows. On success the text is cleared so the
                // raw number is not stored as a property; on failure it is kept and voterId
                // becomes 0.
                if (!string.IsNullOrEmpty(voter) && eaType == PropertyEaDb.Connector)
                {
                    if (int.TryParse(voter, out voterId) == false)
                    {
                        reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.VoterInEa, voter, typeof(int), Category.UnexpectedModelContent));
                    }
                    else
                    {
                        voter = string.Empty;
                    }
                }

                var taggedValueIds = new List<int>();

                if (!string.IsNullOrEmpty(notes))
                {
                    // For Connector and "<<XMLType>>" rows the notes hold "key=value" pairs
                    // separated by semicolons. Example: "a=12;b=x;c=3" yields tagged value ids
                    // [12, 3], because "x" does not parse. The notes text is then cleared.
                    if (eaType == PropertyEaDb.Connector || eaType == "<<XMLType>>")
                    {
                        var split = notes.Split(';');
                        foreach (var part in split)
                        {
                            if (!string.IsNullOrEmpty(part))
                            {
                                if (part.Contains('='))
                                {
                                    var keyAndValue = part.Split('=');
                                    if (keyAndValue.Count() == 2)
                                    {
                                        var notevalue = keyAndValue[1];

                                        if (!string.IsNullOrEmpty(notevalue))
                                        {
                                            var taggedValueId = -1;
                                            if (int.TryParse(notevalue, out taggedValueId))
                                            {
                                                taggedValueIds.Add(taggedValueId);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        notes = string.Empty;
                    }
                    else if (version == "XMLEncoding")
                    {
                        if (int.TryParse(notes, out var taggedValueId))
                        {
                            taggedValueIds.Add(taggedValueId);
                        }

                        notes = string.Empty;
                    }
                }

                // A non-empty Classifier_guid gives a direct MeansMetaclassOf reference by GUID.
                // It also stops the numeric classifier from being parsed below.
                var metaclassGuid = dataReader["Classifier_guid"].ToInvariantString();
                if (!string.IsNullOrEmpty(metaclassGuid))
                {
                    reader.AddIntermediateReference(new IntermediateReference(objectBuilder.Identifier, (Identifier)metaclassGuid, MetaInfoTag.MeansMetaclassOf));
                }

                var classifierXrefId = -1;
                var xrefClassifierId = -1;
                // Because "Package" is in the list, package rows take this branch, so their note
                // is not consumed here and stays available for the package xref id parse.
                if (BaseEntityConnectionEaTypes.Contains(eaType))
                {
                    if (!string.IsNullOrEmpty(classifier))
                    {
                        if (string.IsNullOrEmpty(metaclassGuid))
                        {
                            if (int.TryParse(classifier, out classifierXrefId) == false)
                            {
                                reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.ClassifierInEa, classifier, typeof(int), Category.UnexpectedModelContent));
                            }
                        }
                    }
                }
                else
                {
                    // Stereotype rows keep their xref classifier in the alias column; other types
                    // keep it in the note column. Whichever column is used is cleared so it is not
                    // stored as a property.
                    if (eaType == "Stereotype")
                    {
                        if (!string.IsNullOrEmpty(alias))
                        {
                            if (int.TryParse(alias, out xrefClassifierId) == false)
                            {
                                reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.AliasInEa, alias, typeof(int), Category.UnexpectedModelContent));
                            }

                            alias = string.Empty;
                        }
                    }
                    else if (!string.IsNullOrEmpty(note))
                    {
                        if (int.TryParse(note, out xrefClassifierId) == false)
                        {
                            reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.NoteInEa, note, typeof(int), Category.UnexpectedModelContent));
                        }

                        note = string.Empty;
                    }
                }

                // An unparseable package id logs an error and leaves 0, which the resolve step
                // treats as "no package".
                if (int.TryParse(packageIdText, out var packageId) == false)
                {
                    reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.PackageIDInBD, packageIdText, typeof(int), Category.UnexpectedModelContent));
                }

                // A package row with both parent and package 0 is dropped as superfluous before
                // anything is stored.
                if (eaType == "Package" && parentId == 0 && packageId == 0)
                {
                    reader.AddError(objectBuilder.Identifier, new SuperfluousObjectEntryErrorInfo());
                    return;
                }

                var xrefPackageId = -1;
                // For packages the note column holds the xref package id. If an object with the
                // same GUID is already in the store, the code requires it to come from the package
                // table, copies its properties into this builder, and removes it, so that one
                // merged object replaces it.
                if (eaType == "Package")
                {
                    if (int.TryParse(note, out xrefPackageId) == false)
                    {
                        reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.NoteInEa, note, typeof(int), Category.UnexpectedModelContent));
                    }

                    note = string.Empty;

                    var packageObject = reader.GetIntermediateObject(objectBuilder.Identifier);
                    if (packageObject != null)
                    {
                        var tableName = packageObject.MetaInfo.GetInfoTag(MetaInfoTag.TableName);
                        // A same-GUID object from any other table counts as a duplicate GUID, and
                        // the row is dropped.
                        if (tableName != EaTable.t_package.ToString())
                        {
                            reader.AddError(objectBuilder.Identifier, new DuplicateGuidErrorInfo("Duplicate GUID", ErrorCode.DuplicateGuid, Category.InconsistentModelContent));
                            return;
                        }

                        foreach (var property in packageObject.PropertyBag)
                        {
                            objectBuilder.AddOrUpdateProperty(property.Name, property.Namespace, property.Value);
                        }

                        reader.RemoveFromModelStore(packageObject);
                    }
                    else
                    {
                        // With no prior package-table object, the creator tag is set. This same
                        // tag later stops the resolve step from treating the object as a root
                        // model.
                        reader.AddError(objectBuilder.Identifier, new IncompletePackageErrorInfo(Category.UnexpectedModelContent));
                        metaInfo.AddOrUpdateInfoTag(MetaInfoTag.CreatorTag, "Sparx EA");
                    }
                }

                // Note, voter, alias and notes are stored after the parsing above, so any value
                // consumed as an id is stored as an empty string.
                objectBuilder.SetProperty(PropertyEaDb.NoteInEa, note);
                objectBuilder.SetProperty(PropertyEaDb.VoterInEa, voter);
                objectBuilder.SetProperty(PropertyEaDb.AliasInEa, alias);
                objectBuilder.SetProperty(PropertyEaDb.NotesObjectEa, notes);

                // An Unknown calculated type is replaced by SomeNotSupportedEaType, and both ids
                // become -2. That pair lets the resolve step skip owner lookup and send the object
                // to lost-and-found.
                metaInfo.CalculateEaType();
                if (metaInfo.GetInfoTag(MetaInfoTag.CalculatedEaType) == AllEaTypes.Unknown.ToString())
                {
                    metaInfo.AddOrUpdateInfoTag(MetaInfoTag.CalculatedEaType, AllEaTypes.SomeNotSupportedEaType.ToString());
                    reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Object_Type", eaType, typeof(AllEaTypes), Category.AttributeValueError));
                    parentId = InvalidIdValue;
                    packageId = InvalidIdValue;
                }

                var entry = new ObjectEntry(
                    objectBuilder.Identifier,
                    objectId,
                    parentId,
                    packageId,
                    classifierXrefId,
                    xrefPackageId,
                    xrefClassifierId,
                    styleExValue,
                    taggedValueIds,
                    voterId);

                // A rejected add means the GUID is already stored. The row is then left out of
                // both dictionaries, so later references never point to it.
                if (!reader.TryAddModelStoreObject(objectBuilder.ToIntermediateObject()))
                {
                    reader.AddError(objectBuilder.Identifier, new DuplicateGuidErrorInfo("Duplicate GUID", ErrorCode.DuplicateGuid, Category.InconsistentModelContent));
                    return;
                }

                // Both dictionaries are filled only after the store accepted the object, so they
                // always match what is in the model store.
                allObjectsDictionary.Add(objectId, entry);
                objectEntryIdsByGuidDictionary.Add(objectBuilder.Identifier, objectId);
            });
        }
    }
}
