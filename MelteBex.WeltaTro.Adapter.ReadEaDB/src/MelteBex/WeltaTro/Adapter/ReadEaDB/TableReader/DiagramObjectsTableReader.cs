/*
 * Reads the t_diagramobjects table into intermediate model objects and a per-table cache, then
 * resolves the integer ids stored in that cache into identifiers from other table caches.
 * ReadAllTableEntries must run first. It fills tableCache.t_diagramobjects, keyed by the OffsetY
 * column value, and inserts one intermediate object per row into the reader's model store.
 * ResolveIdToGuidReferencesUsingCache then needs the diagram, object and model-element caches to
 * be filled too. For each row it resolves the three ids, re-keys the stored object under an
 * identifier derived from its diagram and object, and adds references from it to each resolved
 * target.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class DiagramObjectsTableReader : TableReaderBase
    {

        #region Constructor

        internal DiagramObjectsTableReader(ISqlFactory sqlFactory) : base(EaTable.t_diagramobjects.ToInvariantString(), sqlFactory)
        {
        }

        #endregion

        #region Methods

        #region Read

        /// <summary>
        /// Replaces both table-cache fields with fresh dictionaries before reading, so a second
        /// call discards earlier results. The guid-to-id map is left empty by this method.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var t_diagramobjectsCache = new Dictionary<int, t_diagramobjectsCacheEntry>();

            tableCache.t_diagramobjectsGuidToIdMap = new Dictionary<Identifier, int>();
            tableCache.t_diagramobjects = t_diagramobjectsCache;

            InternalReadEntriesToCache(t_diagramobjectsCache, reader);
        }

        /// <summary>
        /// Runs the t_diagramobjects query and turns each row into a cache entry and an
        /// intermediate object. A non-empty whereClause is spliced into the base statement through
        /// a format constant. Rows are handled one at a time in query order, and that order matters
        /// for the shadow code computed below.
        /// </summary>
        private void InternalReadEntriesToCache(IDictionary<int, t_diagramobjectsCacheEntry> modelStore,
                                                     EaDbReaderBase reader, string whereClause = null)
        {
            string sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagramobjects, string.IsNullOrEmpty(whereClause));

            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlStatement = string.Format(Constants.EATableReaderSqlStatementWithWhereClause, sqlStatement, whereClause);
            }

            // These three values live across rows inside the callback. The overlap bitmap gathers
            // rectangles from consecutive rows that share the same OffsetX string and is replaced
            // when that string changes.
            string lastOffsetX = "";
            int counter = 1;
            OverlapBitmap overlapBitmap = new OverlapBitmap();
            SqlFactory.ExecuteQueryReadingFunc(sqlStatement, sqlReader =>
            {
                var diagramId = sqlReader[Constants.Id].ToInvariantString();

                // The container identifier is a deterministic GUID built from the Diagram
                // constant, the Id column and the OffsetY column. The same inputs give the same
                // identifier on each read.
                var logicalContainer = new IntermediateObjectBuilder((Identifier)GuidGenerator.GetGuid(new[] { Constants.Diagram, diagramId, sqlReader[Constants.OffsetY].ToInvariantString() }));
                var metaInfo = logicalContainer.MetaInfo;
                metaInfo.PutEaTable(EaTable.t_diagramobjects);

                #region Rectangle

                // A rectangle value that fails to parse leaves the variable at 0 and adds no
                // error. Only the raw column values are copied into the container below.
                int rectTop;
                int.TryParse(sqlReader[Constants.RectTop].ToInvariantString(), out rectTop);

                int rectBottom;
                int.TryParse(sqlReader[Constants.RectBottom].ToInvariantString(), out rectBottom);

                int rectLeft;
                int.TryParse(sqlReader[Constants.RectLeft].ToInvariantString(), out rectLeft);

                int rectRight;
                int.TryParse(sqlReader[Constants.RectRight].ToInvariantString(), out rectRight);

                logicalContainer.Put(Constants.RectTop, sqlReader);

                logicalContainer.Put(Constants.RectLeft, sqlReader);

                logicalContainer.Put(Constants.RectRight, sqlReader);

                logicalContainer.Put(Constants.RectBottom, sqlReader);

                #endregion

                #region Attribute Extension

                var attributeExtensionPrefix = Constants.WeltaTro_Logical_AttributeFeature_Variable_Name;

                // The column text is split into name/value pairs. Each name is expected to start
                // with attributeExtensionPrefix, because Substring strips exactly that many
                // characters from it.
                string objects = sqlReader[Constants.WeltaTro_Logical_AttributeFeature_DiagramObjects_Column_Name]
                    .ToInvariantString();
                var t_diagramobjects_s = objects.Parse(Constants.WeltaTro_Logical_AttributeFeature_DiagramObjects_Column_Name, true);

                var extString = "";
                // The value stays -1 only when no logical-name pair is present. If the pair exists
                // but is not an int, TryParse sets it to 0 and a conversion error is recorded.
                int logicalNameValue = -1;

                foreach (var value in t_diagramobjects_s)
                {
                    if (value.Item1 == attributeExtensionPrefix + Constants.LogicalName)
                    {
                        bool hasLogicalName = int.TryParse(value.Item2, out logicalNameValue);
                        if (!hasLogicalName)
                        {
                            reader.AddError(logicalContainer.Identifier,
                                                     new UnexpectedTypeReadErrorInfo(value.Item1, value.Item2,
                                                                                          typeof(int),
                                                                                          Category.Conversion));
                        }

                        continue;
                    }

                    // When the column holds a single pair with an empty value, extString becomes
                    // just the stripped name, and that pair is not stored as its own entry.
                    if (value.Item2 == "")
                    {
                        if (t_diagramobjects_s.Count == 1)
                        {
                            extString = value.Item1.Substring(attributeExtensionPrefix.Length);
                            continue;
                        }
                    }

                    // In every other case each pair adds strippedName{value} and is also stored on
                    // the container. For example, pairs (prefix+"A","1") and (prefix+"B","") give
                    // "A{1}B{}".
                    extString = extString + value.Item1.Substring(attributeExtensionPrefix.Length) + "{" + value.Item2 +
                                                "}";
                    logicalContainer.Put(value.Item1, value.Item2);
                }

                logicalContainer.Put(Constants.WeltaTro_Logical_AttributeFeature_DiagramObjects_Column_Name, extString);

                #endregion
                
                // A non-integer Id, OffsetX or OffsetY adds a parsing error and returns from the
                // callback. The row then never reaches the cache or the model store, and the
                // values already put on the container are dropped.
                int idInt;
                bool isInt = int.TryParse(diagramId, out idInt);
                if (!isInt)
                {
                    reader.AddError(logicalContainer.Identifier,
                                                 new UnexpectedTypeReadErrorInfo(Constants.Id, diagramId,
                                                                                      typeof (int),
                                                                                      Category.Parsing));
                    return;
                }

                #region Position and Shadow Code

                var offsetXString = sqlReader[Constants.OffsetX].ToInvariantString();
                int offsetX;

                bool isOffsetXInt = int.TryParse(offsetXString, out offsetX);
                if (!isOffsetXInt)
                {
                    reader.AddError(logicalContainer.Identifier,
                                                 new UnexpectedTypeReadErrorInfo(Constants.OffsetX, offsetXString,
                                                                                      typeof (int),
                                                                                      Category.Parsing));
                    return;
                }

                var offsetYString = sqlReader[Constants.OffsetY].ToInvariantString();
                int offsetY;

                bool isOffsetYInt = int.TryParse(offsetYString, out offsetY);
                if (!isOffsetYInt)
                {
                    reader.AddError(logicalContainer.Identifier,
                                                 new UnexpectedTypeReadErrorInfo(Constants.OffsetY, offsetYString,
                                                                                      typeof (int),
                                                                                      Category.Parsing));
                    return;
                }

                // Compares the raw strings, not the parsed numbers. A new bitmap starts whenever
                // OffsetX differs from the previous row's. Rows with equal OffsetX are treated as
                // one group only if the query returns them next to each other.
                if (lastOffsetX != offsetXString)
                {
                    overlapBitmap = new OverlapBitmap();
                    counter = 1;
                }
                else
                {
                    counter++;
                }

                // Top and bottom are negated before being passed as the last two arguments. The
                // returned code depends on the rectangles already added for the current OffsetX
                // group.
                uint shadowCode = overlapBitmap.AddRectangleWithShadow(rectLeft, rectRight, -rectBottom, -rectTop);

                logicalContainer.Put(Constants.ShadowCode, shadowCode.ToInvariantString());

                #endregion

                // Updated only for rows that pass every parse check, so a rejected row does not
                // start or extend a group.
                lastOffsetX = offsetXString;

                MetaInfoExtension.CalculateEaType(metaInfo);
         
                var data = new t_diagramobjectsCacheEntry(logicalContainer.Identifier, idInt, offsetX, offsetY, logicalNameValue);
                // The cache is keyed by OffsetY, not by Id. Dictionary.Add throws
                // ArgumentException when a second row has an OffsetY value already in the cache.
                modelStore.Add(offsetY, data);
                reader.InsertIntoModelStore(logicalContainer.ToIntermediateObject());
            });
        }
        #endregion

        #region Resolve Ids To WeltaTro-Identifier

        /// <summary>
        /// Requires the diagram-objects cache from ReadAllTableEntries and the diagram, object and
        /// model-element id caches from other table readers. Any of them being null throws
        /// ArgumentException before any entry is processed.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var t_diagramobjectsCache = tableCache.t_diagramobjects;
            if (t_diagramobjectsCache == null) throw new ArgumentException("EaEntryCache must be Computed and not null");

            var t_diagramCache = tableCache.t_diagramIdEntryDictionary;
            if (t_diagramCache == null) throw new ArgumentException("EaEntryCache must be Computed and not null");

            var t_objectCache = tableCache.t_objectIdEntryDictionary;
            if (t_objectCache == null) throw new ArgumentException("EaEntryCache must be Computed and not null");

            var t_modelElementCache = tableCache.t_modelElementIdEntryDictionary;
            if (t_modelElementCache == null) throw new ArgumentException("EaEntryCache must be Computed and not null");

            foreach (var sourceEaEntry in t_diagramobjectsCache.Values)
            {
                
                Identifier weltaTroTargetIdentifier = null;
                var targetGuidDiagram = sourceEaEntry.Diagram_ID;

                #region Resolve Diagram-Suffix

                // 0 and -1 both mean the reference is unset and produce a ReferenceNotSet error. A
                // set id that is not in the diagram cache produces a MissingReference error
                // carrying that id.
                if (targetGuidDiagram != 0 && targetGuidDiagram != -1)
                {
                    t_diagramCacheEntry weltaTroTargetEntry;
                    var success = t_diagramCache.TryGetValue(targetGuidDiagram, out weltaTroTargetEntry);
                    if (success)
                    {
                        weltaTroTargetIdentifier = weltaTroTargetEntry.Identifier;
                    }
                    else
                    {                            
                        reader.AddError(sourceEaEntry.Identifier,
                                        new MissingReferenceErrorInfo(Category.Parsing, Constants.EATable_Diagram, targetGuidDiagram.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddError(sourceEaEntry.Identifier,
                                    new ReferenceNotSetErrorInfo(Category.Parsing, Constants.EATable_Diagram, Constants.DiagramId, ErrorCode.EaDb | ErrorCode.Reader),
                                        SqlFactory.DbConnection.DataSource, TableName);
                }
                #endregion
                Identifier weltaTroModelElementTargetIdentifier = null;
                var targetGuidModelElement = sourceEaEntry.ModelElement_ID;

                #region Resolve ModelElement-Suffix

                // Unlike the diagram and object ids, an unset model-element id (0 or -1) adds no
                // error. Only a set id missing from the cache is reported, and that report is a
                // ReferenceNotSet error.
                if (targetGuidModelElement != 0 && targetGuidModelElement != -1)
                {
                    t_modelElementCacheEntry weltaTroTargetEntry;
                    var success = t_modelElementCache.TryGetValue(targetGuidModelElement, out weltaTroTargetEntry);
                    if (success)
                    {
                        weltaTroModelElementTargetIdentifier = weltaTroTargetEntry.Identifier;
                    }
                    else
                    {
                        reader.AddError(sourceEaEntry.Identifier,
                                        new ReferenceNotSetErrorInfo(Category.Parsing, Constants.EATable_ModelElement, Constants.ModelElementId, ErrorCode.EaDb | ErrorCode.Reader),
                                            SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                #endregion
                Identifier weltaTroUmlTargetIdentifier = null;
                var targetGuidObject = sourceEaEntry.Object_ID;

                #region Resolve Object-Suffix

                if (targetGuidObject != 0 && targetGuidObject != -1)
                {
                    t_objectCacheEntry weltaTroTargetEntry;
                    var success = t_objectCache.TryGetValue(targetGuidObject, out weltaTroTargetEntry);
                    if (success)
                    {
                        weltaTroUmlTargetIdentifier = weltaTroTargetEntry.Identifier;
                    }
                    else
                    {
                        reader.AddError(sourceEaEntry.Identifier,
                                        new MissingReferenceErrorInfo(Category.Parsing, Constants.EATable_Object, targetGuidObject.ToInvariantString()),
                                            SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddError(sourceEaEntry.Identifier,
                                    new ReferenceNotSetErrorInfo(Category.Parsing, Constants.EATable_Object, Constants.ObjectId, ErrorCode.EaDb | ErrorCode.Reader),
                                        SqlFactory.DbConnection.DataSource, TableName);
                }
                #endregion
                // Re-keying and reference creation happen only when both the diagram and the
                // object resolved. Otherwise the entry keeps its row-based identifier and gets no
                // references, and the errors above are its only output.
                if (weltaTroTargetIdentifier != null)
                {
                    if (weltaTroUmlTargetIdentifier != null)
                    {
                          
                        Identifier weltaTroSourceIdentifier = ComputeGuid(weltaTroTargetIdentifier, weltaTroUmlTargetIdentifier);
                        // The stored object is fetched under its old identifier before the cache
                        // entry is changed. It is then removed and re-inserted under the new
                        // identifier, so the model store holds it only under the new key.
                        var sourceObject = reader.GetFromModelStore(sourceEaEntry.Identifier);
                        // Change Source Container Identifier
                        sourceEaEntry.Identifier = weltaTroSourceIdentifier;
                        reader.RemoveFromModelStore(sourceObject);
                        reader.InsertIntoModelStore(sourceObject.WithIdentifier(weltaTroSourceIdentifier));

                        // The diagram and object references are always added together. The
                        // model-element reference is added only if that id resolved.
                        var diagramReference = new IntermediateReference(weltaTroSourceIdentifier, weltaTroTargetIdentifier, Constants.EATable_Diagram);
                        reader.InsertIntoReferenceStore(diagramReference);

                        var objectReference = new IntermediateReference(weltaTroSourceIdentifier, weltaTroUmlTargetIdentifier, Constants.EATable_Object);
                        reader.InsertIntoReferenceStore(objectReference);

                        if (weltaTroModelElementTargetIdentifier != null)
                        {
                            var modelElementReference = new IntermediateReference(weltaTroSourceIdentifier, weltaTroModelElementTargetIdentifier, Constants.EATable_ModelElement);
                            reader.InsertIntoReferenceStore(modelElementReference);
                        }
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Helper Methods

        /// <summary>
        /// Derives a deterministic identifier from the diagram-objects table constant plus the Id
        /// of the diagram identifier and the Id of the object identifier. Two entries that resolve
        /// to the same diagram and object get the same identifier.
        /// </summary>
        internal Identifier ComputeGuid(Identifier diagramIdentifier, Identifier objectIdentifier)
        {
            return Identifier.Create(
                                                    GuidGenerator.GetGuid(new[]
                                                                          {
                                                                              Constants.EATable_DiagramObjects,
                                                                              diagramIdentifier.Id,
                                                                              objectIdentifier.Id
                                                                          }));
        }
        #endregion
    }
}
