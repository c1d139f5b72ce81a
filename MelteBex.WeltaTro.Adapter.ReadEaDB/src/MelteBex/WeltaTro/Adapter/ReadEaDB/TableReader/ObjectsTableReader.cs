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
    public sealed class ObjectsTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// Marks an element whose type could not be mapped. It is set on both parent and package
        /// id, and kept apart from -1 and 0, which both mean "no reference".
        /// </summary>
        private const int InvalidIdValue = -2;

        private static readonly string[] BaseEntityConnectionEaTypes = { "Association", "Connector", "NoteLink", "Package", "Property" };

        internal ObjectsTableReader(ISqlFactory sqlFactory) : base(EaTable.t_object.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The empty maps are put into the cache before they are filled, so the cache and the
            // reader share the same instances.
            var objectsMap = new Dictionary<int, ObjectEntry>();
            tableCache.ObjectEntries = objectsMap;
            var xrefIdsIdsDict = new Dictionary<Identifier, int>();
            tableCache.ObjectXrefIdsToObjectIdMap = xrefIdsIdsDict;

            ReadAllObjectTypesObjectsEntries(objectsMap, xrefIdsIdsDict, reader);
        }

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

            // The values are copied to a list so the loop does not enumerate the dictionary
            // directly.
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
                    // Both 0 and -1 mean "no parent".
                    var hasParentChildReference = objectEntry.ParentId != -1 &&
                                                  objectEntry.ParentId != 0;
                    var hasPackageReference = objectEntry.PackageId != 0 && objectEntry.PackageId != -1;
                    var shouldResolveByParent = false;
                    // Both ids are -2 only when the calculated type came out unknown. Such
                    // elements get no parent or package link and go to lost-and-found.
                    var hasUnsupportedType = objectEntry.ParentId == InvalidIdValue && objectEntry.PackageId == InvalidIdValue;

                    Identifier packageIdentifier = null;
                    var isPackageResolved = false;
                    var hasPackageEntry = packageIdToPackageMap.TryGetValue(objectEntry.PackageId, out var packageEntry);
                    if (hasPackageEntry)
                    {
                        packageIdentifier = packageEntry.Identifier;
                        isPackageResolved = packageEntry.XrefErrorId == -1;
                    }

                    if (!hasUnsupportedType)
                    {
                        // Only elements with a package and no parent are checked for root status.
                        // All others resolve through the parent first.
                        if (!hasParentChildReference && hasPackageReference)
                        {
                            var storedObject = reader.GetObject(objectEntry.Identifier);
                            // A package counts as a root model only if it came from the package
                            // table and was not tagged with the "Sparx EA" creator. Incomplete
                            // packages get that tag when they are read, so they are never taken as
                            // roots and fall through to normal container resolution.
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

                    if (shouldResolveByParent)
                    {
                        if (objectEntries.TryGetValue(objectEntry.ParentId, out var parentEntry))
                        {
                            referenceValue = parentEntry.Identifier;
                            // The parent link is recorded twice: once as a parent-object relation,
                            // and again below as the containing artifact.
                            reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, parentEntry.Identifier, MetaInfoTag.ContainedInParentObject));
                        }
                        else if (hasPackageReference)
                        {
                            // packageIdentifier stays null if the package id is not in the map. In
                            // that case the element drops to lost-and-found.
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

                    if (referenceValue != null)
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, referenceValue, MetaInfoTag.ContainedInArtifact));
                    }
                    else if (!isRootModel)
                    {
                        // Anything left without a container, other than a root model, is attached
                        // to the shared lost-and-found package. This keeps it in the model tree,
                        // and the missing package id is still reported.
                        var lostAndFoundPackage = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, lostAndFoundPackage.Identifier, MetaInfoTag.ContainedInArtifact));
                        reader.AddError(
                            objectEntry.Identifier,
                            new MissingReferenceErrorInfo("Package entry (referenced by package_id)", objectEntry.PackageId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource,
                            TableName);
                    }
                }

                IIntermediateObject intermediateObject = reader.GetIntermediateObject(objectEntry.Identifier);
                var eaType = intermediateObject.MetaInfo.GetInfoTag(MetaInfoTag.EaType);
                // Classifier links are made only for the connection-like base types. Those are the
                // only types whose classifier was read as an id.
                if (BaseEntityConnectionEaTypes.Contains(eaType))
                {
                    // Both 0 and -1 mean "no classifier".
                    if (objectEntry.ClassifierId != 0 && objectEntry.ClassifierId != -1)
                    {
                        if (tableCache.ObjectEaIdToIdMap.TryGetValue(objectEntry.ClassifierId, out var classifierEntry))
                        {
                            var classifierEntryIdentifier = classifierEntry.Identifier;

                            // A classifier entry without an id is ignored rather than linked to an
                            // empty reference.
                            if (classifierEntryIdentifier != null && !string.IsNullOrEmpty(classifierEntryIdentifier.Id))
                            {
                                reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, classifierEntryIdentifier, MetaInfoTag.MeansType));
                            }
                        }
                    }
                }

                // XrefClassifierId is a diagram id taken from note or alias, so it is looked up
                // among diagrams, not among elements.
                if (objectEntry.XrefClassifierId != -1)
                {
                    if (diagramIdToDiagramMap.TryGetValue(objectEntry.XrefClassifierId, out var classifierEntry))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, classifierEntry.Identifier, MetaInfoTag.MeansDiagram));
                    }
                }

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

                // Tagged value ids that are not in the map are ignored without an error.
                foreach (var entry in objectEntry.TaggedValuesIds)
                {
                    if (taggedValueEaIdToIdMap.TryGetValue(entry, out var taggedValueEntry))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(objectEntry.Identifier, taggedValueEntry.Identifier, MetaInfoTag.AttributeOfParentObject));
                    }
                }
            }
        }

        private void ReadAllObjectTypesObjectsEntries(IDictionary<int, ObjectEntry> allObjectsDictionary, IDictionary<Identifier, int> objectEntryIdsByGuidDictionary, EaDbReaderBase reader, string objectFilterAppendix = null)
        {
            // The flag tells the SQL factory whether a filter will be appended, so the statement
            // can be built to accept it.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_object, string.IsNullOrEmpty(objectFilterAppendix));
            if (!string.IsNullOrEmpty(objectFilterAppendix))
            {
                sql = sql + " " + objectFilterAppendix;
            }

            SqlFactory.ExecuteQueryReadingFunc(sql, reader1 =>
            {
                var guid = reader1["ea_guid"].ToInvariantString();
                var result = new IntermediateObjectBuilder((Identifier)guid);
                var mi = result.MetaInfo;

                var eaType = reader1["Object_Type"].ToInvariantString();
                var objectIdText = reader1[PropertyEaDb.ObjIDInBD].ToInvariantString();
                var classifier = reader1[PropertyEaDb.ClassifierInEa].ToInvariantString();
                var parentIdText = reader1[PropertyEaDb.ParentIDInBD].ToInvariantString();
                var note = reader1[PropertyEaDb.NoteInEa].ToInvariantString();
                var packageIdText = reader1[PropertyEaDb.PackageIDInBD].ToInvariantString();
                var voter = reader1[PropertyEaDb.VoterInEa].ToInvariantString();
                var alias = reader1[PropertyEaDb.AliasInEa].ToInvariantString();
                var notes = reader1[PropertyEaDb.NotesObjectEa].ToInvariantString();
                var version = reader1[PropertyEaDb.VersionInEa].ToInvariantString();

                mi.AddOrUpdateInfoTag(MetaInfoTag.EaType, eaType);
                // Package rows are typed against the package table, and every other row against
                // the object table.
                mi.SetCorrectUmlType(eaType == "Package" ? EaTable.t_package : EaTable.t_object);

                mi.SetInfoTag(PropertyEaDb.StereotypeInEa, reader1);
                mi.AddOrUpdateInfoTag(PropertyEaDb.VersionInEa, version);

                result.SetProperty(PropertyEaDb.DesignNameInEa, reader1);
                result.SetProperty(PropertyEaDb.TagValuesInEA, reader1);
                result.SetProperty(PropertyEaDb.TaggedValue, reader1);
                result.SetProperty(PropertyEaDb.ConnectorName, reader1);
                result.SetProperty(PropertyEaDb.ConnectorSourceEndIdObject, reader1);
                result.SetProperty(PropertyEaDb.ConnectorSourceEndType, reader1);
                result.SetProperty(PropertyEaDb.ConnectorTargetEndIdObject, reader1);
                result.SetProperty(PropertyEaDb.ConnectorTargetType, reader1);
                result.SetProperty(PropertyEaDb.MultiplicityConnectorSource, reader1);
                result.SetProperty(PropertyEaDb.StereotypeInEa, reader1);
                result.SetProperty(PropertyEaDb.Connector, reader1);
                result.SetProperty(PropertyEaDb.MultiplicityConnectorTarget, reader1);
                result.SetProperty(PropertyEaDb.StateFlag, reader1);
                result.SetProperty(PropertyEaDb.XCore, reader1);
                result.SetProperty(PropertyEaDb.YCore, reader1);
                result.SetProperty(PropertyEaDb.Author, reader1);
                result.SetProperty(PropertyEaDb.Created, reader1);
                result.SetProperty(PropertyEaDb.LastModified, reader1);
                result.SetProperty(PropertyEaDb.Complexity, reader1);
                result.SetProperty(PropertyEaDb.Effort, reader1);
                result.SetProperty(PropertyEaDb.Style, reader1);
                result.SetProperty(PropertyEaDb.BackColor, reader1);
                result.SetProperty(PropertyEaDb.BorderStyle, reader1);
                result.SetProperty(PropertyEaDb.BorderWidth, reader1);
                result.SetProperty(PropertyEaDb.FontColor, reader1);
                result.SetProperty(PropertyEaDb.BorderColor, reader1);
                result.SetProperty(PropertyEaDb.Status, reader1);
                result.SetProperty(PropertyEaDb.Abstract, reader1);
                result.SetProperty(PropertyEaDb.Tagged, reader1);
                result.SetProperty(PropertyEaDb.Concurrency, reader1);
                result.SetProperty(PropertyEaDb.Visibility, reader1);
                result.SetProperty(PropertyEaDb.Persistence, reader1);
                result.SetProperty(PropertyEaDb.Cardinality, reader1);
                result.SetProperty(PropertyEaDb.Phase, reader1);
                result.SetProperty(PropertyEaDb.Scope, reader1);
                result.SetProperty(PropertyEaDb.Multiplicity, reader1);

                // "object" holds key/value pairs. StyleEx is lifted out as an element id, and
                // every other key loses its first two characters, so each key needs at least two
                // characters. For example, pairs ("xxA","1") and ("xxB","2") become "A=1;B=2;". A
                // single key with an empty value is kept as the bare trimmed key.
                var keyValuePairs = AttributeStringParser.Split(reader1["StyleEx"].ToString(), string.Empty, true);
                var obj = string.Empty;

                var styleExValue = -1;
                foreach (var keyValuePair in keyValuePairs)
                {
                    if (keyValuePair.Item1 == "StyleEx")
                    {
                        // If the value does not parse, styleExValue becomes 0 rather than -1,
                        // which then looks up element id 0.
                        int.TryParse(keyValuePair.Item2, out styleExValue);
                    }
                    else if (keyValuePair.Item2 == string.Empty && keyValuePairs.Count == 1)
                    {
                        obj = keyValuePair.Item1[2..];
                    }
                    else
                    {
                        obj = obj + keyValuePair.Item1[2..] + "=" + keyValuePair.Item2 + ";";
                    }
                }

                result.SetProperty("object", obj);
                result.SetProperty(PropertyEaDb.PackageIdXrefInEa, reader1);
                result.SetProperty(PropertyEaDb.PackageIDInBD, packageIdText);
                result.SetProperty(PropertyEaDb.ParentIDInBD, parentIdText);
                result.SetProperty(PropertyEaDb.ClassifierInEa, classifier);

                // Without a numeric object id the row is reported and skipped entirely: nothing is
                // stored and no map entry is made.
                if (int.TryParse(objectIdText, out var objectId) == false)
                {
                    reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.ObjIDInBD, objectIdText, typeof(int), Category.AttributeValueError));
                    return;
                }

                var parentId = -1;
                // On a failed parse, parentId is 0, not -1, so it resolves as having no parent.
                if (!string.IsNullOrEmpty(parentIdText) && int.TryParse(parentIdText, out parentId) == false)
                {
                    reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.ParentIDInBD, parentIdText, typeof(int), Category.UnexpectedModelContent));
                }

                var voterId = -1;
                if (!string.IsNullOrEmpty(voter) && eaType == PropertyEaDb.Connector)
                {
                    if (int.TryParse(voter, out voterId) == false)
                    {
                        reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.VoterInEa, voter, typeof(int), Category.UnexpectedModelContent));
                    }
                    else
                    {
                        // The raw voter text is cleared only once it has been read as a number.
                        // Unparsable text stays on the element as a property.
                        voter = string.Empty;
                    }
                }

                var tgv = new List<int>();

                if (!string.IsNullOrEmpty(notes))
                {
                    if (eaType == PropertyEaDb.Connector || eaType == "<<XMLType>>")
                    {
                        // For example, notes "a=5;b=x;c=7" give tagged value ids [5, 7]. Parts
                        // without '=', with more than one '=', or with a non-numeric value are
                        // skipped silently.
                        var split = notes.Split(';');
                        foreach (var s in split)
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                if (s.Contains('='))
                                {
                                    var value = s.Split('=');
                                    if (value.Count() == 2)
                                    {
                                        var notevalue = value[1];

                                        if (!string.IsNullOrEmpty(notevalue))
                                        {
                                            var val = -1;
                                            if (int.TryParse(notevalue, out val))
                                            {
                                                tgv.Add(val);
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
                        // With XMLEncoding the whole notes text is a single tagged value id. Notes
                        // is cleared even when it does not parse.
                        if (int.TryParse(notes, out var t))
                        {
                            tgv.Add(t);
                        }

                        notes = string.Empty;
                    }
                }

                // A metaclass GUID is linked directly as an identifier, without checking that the
                // element exists.
                var metaclassGuid = reader1["Classifier_guid"].ToInvariantString();
                if (!string.IsNullOrEmpty(metaclassGuid))
                {
                    reader.AddIntermediateReference(new IntermediateReference(result.Identifier, (Identifier)metaclassGuid, MetaInfoTag.MeansMetaclassOf));
                }

                var classifierXrefId = -1;
                var xrefClassifierId = -1;
                if (BaseEntityConnectionEaTypes.Contains(eaType))
                {
                    if (!string.IsNullOrEmpty(classifier))
                    {
                        // A metaclass GUID takes precedence, so the classifier id is read only
                        // when none is present. The link then goes through MeansMetaclassOf
                        // instead of MeansType.
                        if (string.IsNullOrEmpty(metaclassGuid))
                        {
                            if (int.TryParse(classifier, out classifierXrefId) == false)
                            {
                                reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.ClassifierInEa, classifier, typeof(int), Category.UnexpectedModelContent));
                            }
                        }
                    }
                }
                else
                {
                    // Stereotypes carry their diagram reference in alias, and other non-base types
                    // carry it in note. The consumed field is blanked so it is not also stored as
                    // a property.
                    if (eaType == "Stereotype")
                    {
                        if (!string.IsNullOrEmpty(alias))
                        {
                            if (int.TryParse(alias, out xrefClassifierId) == false)
                            {
                                reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.AliasInEa, alias, typeof(int), Category.UnexpectedModelContent));
                            }

                            alias = string.Empty;
                        }
                    }
                    else if (!string.IsNullOrEmpty(note))
                    {
                        if (int.TryParse(note, out xrefClassifierId) == false)
                        {
                            reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.NoteInEa, note, typeof(int), Category.UnexpectedModelContent));
                        }

                        note = string.Empty;
                    }
                }

                // If this fails, packageId is 0 and is treated as no package reference during
                // resolution.
                if (int.TryParse(packageIdText, out var packageId) == false)
                {
                    reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.PackageIDInBD, packageIdText, typeof(int), Category.UnexpectedModelContent));
                }

                // A package row with parent and package id both 0 is dropped before it reaches the
                // model store or the id maps. If either id failed to parse it also counts as 0
                // here, because int.TryParse yields 0 on failure.
                if (eaType == "Package" && parentId == 0 && packageId == 0)
                {
                    reader.AddError(result.Identifier, new SuperfluousObjectEntryErrorInfo());
                    return;
                }

                var xrefPackageId = -1;
                // Package is one of the base-entity types, so its note was not consumed above and
                // still holds the text parsed here.
                if (eaType == "Package")
                {
                    if (int.TryParse(note, out xrefPackageId) == false)
                    {
                        reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo(PropertyEaDb.NoteInEa, note, typeof(int), Category.UnexpectedModelContent));
                    }

                    note = string.Empty;

                    // A package row has to find an object with the same GUID already read from the
                    // package table. Its properties are copied into this builder, and it is
                    // removed so that this row's object takes its place.
                    var obj1 = reader.GetIntermediateObject(result.Identifier);
                    if (obj1 != null)
                    {
                        var tableName = obj1.MetaInfo.GetInfoTag(MetaInfoTag.TableName);
                        // A same-GUID object from any other table is a real GUID clash. The row is
                        // rejected and never enters the id maps.
                        if (tableName != EaTable.t_package.ToString())
                        {
                            reader.AddError(result.Identifier, new DuplicateGuidErrorInfo("Duplicate GUID", ErrorCode.DuplicateGuid, Category.InconsistentModelContent));
                            return;
                        }

                        foreach (var t in obj1.PropertyBag)
                        {
                            result.AddOrUpdateProperty(t.Name, t.Namespace, t.Value);
                        }

                        reader.RemoveFromModelStore(obj1);
                    }
                    else
                    {
                        reader.AddError(result.Identifier, new IncompletePackageErrorInfo(Category.UnexpectedModelContent));
                        // This tag keeps the incomplete package from being treated as a root model
                        // during resolution.
                        mi.AddOrUpdateInfoTag(MetaInfoTag.CreatorTag, "Sparx EA");
                    }
                }

                result.SetProperty(PropertyEaDb.NoteInEa, note);
                result.SetProperty(PropertyEaDb.VoterInEa, voter);
                result.SetProperty(PropertyEaDb.AliasInEa, alias);
                result.SetProperty(PropertyEaDb.NotesObjectEa, notes);

                mi.CalculateEaType();
                // An unknown type is kept in the store under a placeholder calculated type. Its
                // ids are forced to -2 so that resolution skips container lookup.
                if (mi.GetInfoTag(MetaInfoTag.CalculatedEaType) == AllEaTypes.Unknown.ToString())
                {
                    mi.AddOrUpdateInfoTag(MetaInfoTag.CalculatedEaType, AllEaTypes.SomeNotSupportedEaType.ToString());
                    reader.AddError(result.Identifier, new UnexpectedTypeReadErrorInfo("Object_Type", eaType, typeof(AllEaTypes), Category.AttributeValueError));
                    parentId = InvalidIdValue;
                    packageId = InvalidIdValue;
                }

                var entry = new ObjectEntry(
                    result.Identifier,
                    objectId,
                    parentId,
                    packageId,
                    classifierXrefId,
                    xrefPackageId,
                    xrefClassifierId,
                    styleExValue,
                    tgv,
                    voterId);

                // The entry reaches the maps only after the store accepts the object.
                // Dictionary.Add throws if two rows share an object id, or if the same GUID is
                // somehow added twice.
                if (!reader.TryAddModelStoreObject(result.ToIntermediateObject()))
                {
                    reader.AddError(result.Identifier, new DuplicateGuidErrorInfo("Duplicate GUID", ErrorCode.DuplicateGuid, Category.InconsistentModelContent));
                    return;
                }

                allObjectsDictionary.Add(objectId, entry);
                objectEntryIdsByGuidDictionary.Add(result.Identifier, objectId);
            });
        }
    }
}
