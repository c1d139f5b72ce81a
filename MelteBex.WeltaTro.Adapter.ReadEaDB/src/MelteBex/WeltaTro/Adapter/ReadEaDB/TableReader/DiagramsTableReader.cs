/*
 * Reads the diagram table into intermediate objects and two lookup maps, then links each diagram
 * to its owner and rewrites numeric ids inside its diagram HTML. ReadAllTableEntries(TableCache,
 * ...) must run first: it puts empty DiagramsById and DiagramIdToGuid maps on the cache and fills
 * them as each query row is turned into an intermediate object.
 * ResolveIdToGuidReferencesUsingCache then needs DiagramsById, ObjectsById and PackagesById, which
 * it checks, and DiagramObjectsById, which it does not check. A diagram whose owner cannot be
 * resolved gets an error and a lost-and-found package surrogate as its owner.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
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
    public sealed class DiagramsTableReader : TableReaderBase, ITableCacheReader
    {
        internal DiagramsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_diagram.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The maps are put on the cache before they are filled, so the cache and the private
            // overload share the same instances.
            var diagramsById = new Dictionary<int, DiagramTableEntry>();
            tableCache.DiagramsById = diagramsById;
            // Maps each diagram's Identifier back to its numeric Diagram_ID.
            var diagramIdToGuid = new Dictionary<Identifier, int>();
            tableCache.DiagramIdToGuid = diagramIdToGuid;
            ReadAllTableEntries(diagramsById, diagramIdToGuid, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var diagramsById = tableCache.DiagramsById;
            var objectsById = tableCache.ObjectsById;
            var packagesById = tableCache.PackagesById;

            if (diagramsById == null)
                throw new ArgumentException(@"Table cache was not prepared. DiagramsById is not set.");
            if (objectsById == null)
                throw new ArgumentException(@"Table cache was not prepared. ObjectsById is not set.");
            if (packagesById == null)
                throw new ArgumentException(@"Table cache was not prepared. PackagesById is not set.");

            foreach (var diagramTableEntry in diagramsById.Values)
            {
                PackageTableEntry packageReference;
                // Both lookups run for every diagram; the object lookup is checked first and wins
                // when both succeed.
                var ownerReferenceExists = packagesById.TryGetValue(diagramTableEntry.Ownerid, out packageReference);
                ObjectTableEntry objectReferenceEntry;
                var objectReferenceExists = objectsById.TryGetValue(diagramTableEntry.ObjectId, out objectReferenceEntry);
                Identifier reference = null;

                // A matching object gets a "diagram.parent" reference and also becomes the owner
                // used below.
                if (objectReferenceExists)
                {
                    reference = objectReferenceEntry.Identifier;
                    reader.RegisterReference(
                        new IntermediateReference(diagramTableEntry.Identifier, objectReferenceEntry.Identifier, "diagram.parent"));
                }
                else
                {
                    if (ownerReferenceExists)
                    {
                        // A package with ElementId -1 or lower is the owner itself; otherwise the
                        // owner is the object with that ElementId, e.g. ElementId 42 found in
                        // ObjectsById gives that object's Identifier.
                        if (packageReference.ElementId <= -1)
                        {
                            reference = packageReference.Identifier;
                        }
                        else if (objectsById.TryGetValue(packageReference.ElementId, out var packageElement))
                        {
                            reference = packageElement.Identifier;
                        }
                        else
                        {
                            // The package exists but its ElementId has no object, so an error is
                            // recorded and reference stays null.
                            reader.AddReferenceError(
                                diagramTableEntry.Identifier,
                                new MissingReferenceErrorInfo("diagram.owner", packageReference.ElementId.ToInvariantString()),
                                SqlFactory.DbConnection.DataSource,
                                TableName);
                        }
                    }
                    else
                    {
                        // Neither the object nor the package was found; the error reports the
                        // diagram's Ownerid.
                        reader.AddReferenceError(
                            diagramTableEntry.Identifier,
                            new MissingReferenceErrorInfo("diagram.owner", diagramTableEntry.Ownerid.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource,
                            TableName);
                    }
                }

                // Every diagram gets exactly one "diagram.owner" reference, either the resolved
                // owner or the surrogate.
                if (reference != null)
                {
                    reader.RegisterReference(
                        new IntermediateReference(diagramTableEntry.Identifier, reference, "diagram.owner"));
                }
                else
                {
                    // Reached only on the error paths above, where reference was left null.
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                    reader.RegisterReference(
                        new IntermediateReference(diagramTableEntry.Identifier, surrogate.Identifier, "diagram.owner"));
                }

                // GetObject may return null; the null-conditional then yields null and the HTML
                // step is skipped.
                var intermediateObject = reader.GetObject(diagramTableEntry.Identifier);
                var diagramHtml = intermediateObject?.GetPropertyValue("ea_diagramhtml", "ea_diagram", "");
                if (!string.IsNullOrEmpty(diagramHtml))
                {
                    // Replaces the digits in diagramid="123" with the Id of the diagram whose
                    // numeric id is 123; this lookup uses DiagramsById.
                    // Unparsable or unknown numbers stay as they were.
                    diagramHtml = ReplaceOldIdWithNewGuidDiagramId.Replace(diagramHtml, match =>
                    {
                        // For diagramid="7", "7" is parsed and looked up in DiagramsById; if
                        // diagram 7 was read, its Identifier.Id replaces the digits.
                        int oldId;
                        if (int.TryParse(match.Value, out oldId)
                            && diagramsById.TryGetValue(oldId, out var other))
                        {
                            return other.Identifier.Id;
                        }

                        return match.Value;
                    });
                    // Same replacement for objectid="…" using DiagramObjectsById, which this
                    // method never checks for null.
                    diagramHtml = ReplaceOldIdWithNewGuidObjectId.Replace(diagramHtml, match =>
                    {
                        int oldId;
                        if (int.TryParse(match.Value, out oldId)
                            && tableCache.DiagramObjectsById.TryGetValue(oldId, out var other))
                        {
                            return other.Identifier.Id;
                        }

                        return match.Value;
                    });

                    // Stores the rewritten HTML back; the PutObject result is not checked here.
                    reader.PutObject(intermediateObject.AddOrUpdateProperty(
                        "ea_diagramhtml",
                        "ea_diagram",
                        diagramHtml));
                }
            }
        }


        /// <summary>
        /// The lookbehind and lookahead keep the attribute name and quotes out of the match, so
        /// only the digits are replaced, e.g. in diagramid="123" the match is "123".
        /// </summary>
        private static readonly Regex ReplaceOldIdWithNewGuidDiagramId = new Regex(@"(?<=diagramid="")\d+(?="")",
            RegexOptions.Compiled);
        private static readonly Regex ReplaceOldIdWithNewGuidObjectId = new Regex(@"(?<=objectid="")\d+(?="")",
            RegexOptions.Compiled);

        private void ReadAllTableEntries(
            IDictionary<int, DiagramTableEntry> tables,
            IDictionary<Identifier, int> translation,
            EaDbReaderBase reader,
            string filterMappedToSql = null)
        {
            // The flag passed is true exactly when no filter is given; a filter is appended after
            // a space. The public path never passes a filter.
            var query = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagram, string.IsNullOrEmpty(filterMappedToSql));
            if (!string.IsNullOrEmpty(filterMappedToSql))
            {
                query += @" " + filterMappedToSql;
            }
            SqlFactory.ExecuteQueryReadingFunc(
                query,
                dataReader =>
                {
                    var guid = (dataReader[@"ea_guid"]).ToInvariantString();
                    var iobj = new IntermediateObjectBuilder((Identifier)guid);
                    var diagramId = dataReader[@"Diagram_ID"].ToInvariantString();
                    var owner = dataReader[@"Package_ID"].ToInvariantString();
                    // ParentID is kept as text so it can be parsed and also stored unchanged as a
                    // property.
                    var swimlaneStyleText = dataReader[@"ParentID"].ToInvariantString();
                    var styleEx = dataReader[@"StyleEx"].ToInvariantString();
                    // Removes the first "MDGView=...;" section from StyleEx, e.g.
                    // "A=1;MDGView=x;B=2;" gives "A=1;B=2;". Without a ';' after it, StyleEx stays
                    // unchanged.
                    var sectionStart = styleEx.IndexOf(@"MDGView=", StringComparison.InvariantCulture);
                    if (sectionStart >= 0)
                    {
                        var sectionEnd = styleEx.IndexOf(@";", sectionStart, StringComparison.InvariantCulture);
                        if (sectionEnd >= 0)
                        {
                            styleEx = styleEx.Substring(0, sectionStart)
                                      + styleEx.Substring(sectionEnd + 1, styleEx.Length - sectionEnd - 1);
                        }
                    }

                    var metaInfo = iobj.MetaInfo;
                    metaInfo.SetEaTable(EaTable.t_diagram);
                    metaInfo.AddInfoTagValue(@"Diagram_Type", dataReader);
                    metaInfo.AddInfoTagValue(@"Stereotype", dataReader);
                    iobj.AddPropertyValue(@"Name", dataReader);
                    iobj.AddPropertyValue(@"Notes", dataReader);
                    iobj.AddPropertyValue(@"Version", dataReader);
                    iobj.AddPropertyValue(@"Author", dataReader);
                    iobj.AddPropertyValue(@"ShowDetails", dataReader);
                    iobj.AddPropertyValue(@"Orientation", dataReader);
                    iobj.AddPropertyValue(@"Stereotype", dataReader);
                    iobj.AddPropertyValue(@"Scale", dataReader);
                    // The trimmed StyleEx is stored, not the raw column value.
                    iobj.AddPropertyValue(@"StyleEx", styleEx);
                    iobj.AddPropertyValue(@"cx", dataReader);
                    iobj.AddPropertyValue(@"cy", dataReader);
                    iobj.AddPropertyValue(@"PDATA1", dataReader);
                    iobj.AddPropertyValue(@"PDATA2", dataReader);
                    iobj.AddPropertyValue(@"PDATA3", dataReader);
                    iobj.AddPropertyValue(@"PDATA4", dataReader);
                    iobj.AddPropertyValue(@"PDATA5", dataReader);
                    iobj.AddPropertyValue(@"Header1", dataReader);
                    iobj.AddPropertyValue(@"Header2", dataReader);
                    iobj.AddPropertyValue(@"CreatedDate", dataReader);
                    iobj.AddPropertyValue(@"ModifiedDate", dataReader);
                    iobj.AddPropertyValue(@"ParentID", swimlaneStyleText);
                    iobj.AddPropertyValue(@"HTMLPath", dataReader);
                    iobj.AddPropertyValue(@"TPos", dataReader);

                    // An unparsable Diagram_ID drops the row: nothing is stored and neither map
                    // gets an entry.
                    if (!int.TryParse(diagramId, out var diagId))
                    {
                        reader.AddError(
                            iobj.Identifier,
                            new UnexpectedTypeReadErrorInfo(
                                @"Diagram_ID",
                                diagramId,
                                typeof(int),
                                Category.ApplicationPrivate));
                        return;
                    }

                    // An empty Package_ID leaves -1. An unparsable one logs a DataError and the
                    // row continues; TryParse has then set ownerId to 0.
                    var ownerId = -1;
                    if (!string.IsNullOrEmpty(owner))
                    {
                        if (!int.TryParse(owner, out ownerId))
                        {
                            reader.AddError(
                                iobj.Identifier,
                                new UnexpectedTypeReadErrorInfo(
                                    @"Package_ID",
                                    owner,
                                    typeof(int),
                                    Category.DataError));
                        }
                    }

                    // ParentID must parse as an integer, an empty value included, or the row is
                    // dropped after the error.
                    if (!int.TryParse(swimlaneStyleText, out var swimLaneStyle))
                    {
                        reader.AddError(
                            iobj.Identifier,
                            new UnexpectedTypeReadErrorInfo(
                                @"ParentID",
                                swimlaneStyleText,
                                typeof(int),
                                Category.ApplicationPrivate));
                        return;
                    }

                    // Runs after all info tags are set and before the object is built, so the
                    // computed type is included.
                    MetaInfoExtension.CalculateEaType(metaInfo);

                    var reAvailableDiagram = new DiagramTableEntry(iobj.Identifier, diagId, ownerId, swimLaneStyle);

                    // PutObject returns false for a guid already stored; the duplicate is reported
                    // and kept out of both maps.
                    if (!reader.PutObject(iobj.ToIntermediateObject()))
                    {
                        reader.AddError(
                            iobj.Identifier,
                            new DuplicateGuidErrorInfo(
                                "The diagram was defined more than once",
                                ErrorCode.DuplicateGuid,
                                Category.ModelReader));
                        return;
                    }

                    // With the Dictionary instances from the public overload, Add throws when a
                    // second guid repeats an earlier Diagram_ID.
                    tables.Add(diagId, reAvailableDiagram);
                    translation.Add(iobj.Identifier, diagId);
                });
        }
    }
}
