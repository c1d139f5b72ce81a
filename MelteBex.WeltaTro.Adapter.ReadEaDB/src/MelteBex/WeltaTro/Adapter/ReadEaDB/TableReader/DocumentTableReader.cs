/*
 * Reads the document table into intermediate objects and records each in DocumentsByEaDocumentId,
 * keyed by an identifier generated from DocID. ReadAllTableEntries must run before
 * ResolveIdToGuidReferencesUsingCache, which throws ArgumentException if that map is unset and
 * also reads ObjectGuidToId from the cache. Each document is then linked to the object whose guid
 * equals its Image_File value, or to the reference root when no such object is known.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class DocumentTableReader : TableReaderBase, ITableCacheReader
    {
        internal DocumentTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_document.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var translation = new Dictionary<string, DocumentTableEntry>();
            // The cache gets the same instance that the private overload fills.
            tableCache.DocumentsByEaDocumentId = translation;
            ReadAllTableEntries(translation, reader);
        }

        private void ReadAllTableEntries(
            Dictionary<string, DocumentTableEntry> translation,
            EaDbReaderBase reader,
            string filterMappedToSql = null)
        {
            // The flag passed is true exactly when no filter is given; a filter is appended after
            // a space. The public path never passes a filter.
            var query = SqlFactory.ProvideSqlStatement(SqlStatements.t_document, string.IsNullOrEmpty(filterMappedToSql));
            if (!string.IsNullOrEmpty(filterMappedToSql))
            {
                query += @" " + filterMappedToSql;
            }
            SqlFactory.ExecuteQueryReadingFunc(
                query,
                reader2 =>
                {
                    var eaDocumentId = reader2[@"DocID"].ToInvariantString();
                    // The Identifier is generated from DocID together with a fixed table tag
                    // rather than read from a guid column.
                    var documentGuid = GuidGenerator.GetGuid(new[] { eaDocumentId, "TableReader.t_document" });
                    var iobj = new IntermediateObjectBuilder((Identifier)documentGuid);
                    var pobj = iobj.MetaInfo;
                    pobj.SetEaTable(EaTable.t_document);
                    iobj.AddPropertyValue(@"DocID", reader2);
                    iobj.AddPropertyValue(@"Diagram_ID", reader2);

                    iobj.AddPropertyValue(@"Notes", reader2);
                    iobj.AddPropertyValue(@"Thumbnail", reader2);
                    iobj.AddPropertyValue(@"Author", reader2);
                    iobj.AddPropertyValue(@"DocName", reader2);

                    // Image is read as binary only when it is not DB null; otherwise the object
                    // has no Image property.
                    var ordinal = reader2.GetOrdinal(@"Image");
                    if (!reader2.IsDBNull(ordinal))
                    {
                        var readRtf = ReadBinaryData(reader2, ordinal);
                        iobj.AddPropertyValue(@"Image", readRtf);
                    }

                    // Image_File is read once and used twice: as a property and as
                    // DocumentEaDocumentId, which the resolve step treats as an object guid.
                    var readFileName = reader2[@"Image_File"].ToInvariantString();
                    iobj.AddPropertyValue(@"DocType", reader2);
                    iobj.AddPropertyValue(@"Style", reader2);
                    iobj.AddPropertyValue(@"Version", reader2);
                    iobj.AddPropertyValue(@"IsActive", reader2);

                    {
                        var value = reader2[@"Documentation"].ToInvariantString();
                        // An empty Documentation value is stored as "undefined".
                        if (value == "")
                        {
                            value = "undefined";
                        }
                        iobj.AddPropertyValue(@"Documentation", value);
                    }

                    iobj.AddPropertyValue(@"Sequence", reader2);
                    iobj.AddPropertyValue(@"Image_File", readFileName);
                    // Marks the object with the Document type in its info tags.
                    pobj.AddOrUpdateInfoTag(@"__LL_UML_TYPE__", AllEaTypes.Document.ToInvariantString());

                    var docTableEntry = new DocumentTableEntry(iobj.Identifier)
                    {
                        DocumentEaDocumentId = readFileName
                    };

                    // Add throws if two rows generate the same identifier. Unlike the diagram
                    // reader, the PutObject result below is not checked.
                    translation.Add(documentGuid, docTableEntry);
                    reader.PutObject(iobj.ToIntermediateObject());
                });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var tableDocumentsByEaDocumentId = tableCache.DocumentsByEaDocumentId;
            if (tableDocumentsByEaDocumentId == null)
                throw new ArgumentException(@"Table cache was not prepared. DocumentsByEaDocumentId is not set.");

            // The root is the fallback target when a document's Image_File matches no known object
            // guid.
            var root = ReferenceData.Instance.Root;
            foreach (var documentTableEntry in tableDocumentsByEaDocumentId.Values)
            {
                // The stored Image_File text is cast to an Identifier and looked up in
                // ObjectGuidToId, which is not null-checked here; a hit links the document to that
                // object.
                if (tableCache.ObjectGuidToId.ContainsKey((Identifier)documentTableEntry.DocumentEaDocumentId))
                {
                    reader.RegisterReference(new IntermediateReference(documentTableEntry.Identifier,
                        (Identifier)documentTableEntry.DocumentEaDocumentId,
                        "document.object"));
                }
                else
                {
                    // Every document gets exactly one "document.object" reference, either to the
                    // matched object or to the root.
                    reader.RegisterReference(new IntermediateReference(documentTableEntry.Identifier, root,
                        "document.object"));
                }
            }
        }
    }
}
