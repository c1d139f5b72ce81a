/*
 * Loads the t_connector table into the shared TableCache, then turns each connector's numeric
 * object, classifier, diagram and part-box ids into identifier references. ReadAllTableEntries
 * runs one query and, for each row, builds an intermediate model element through an
 * IntermediateObjectBuilder. It also records a ConnectorsTableEntry keyed by Connector_ID and maps
 * the element identifier back to that id. ResolveIdToGuidReferencesUsingCache must run afterwards
 * and needs tableCache.objects and tableCache.diagrams to be set, throwing ArgumentException
 * otherwise. It reports each unresolved end through the reader and, for source, target and
 * declared classifiers, points the reference at a Pseudostate surrogate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;

public sealed class ConnectorsTableReader : TableReaderBase, ITableReader
{
    /// <summary>
    /// Passes the invariant name of t_connector to the base class as the table name; the inherited
    /// TableName and SqlFactory used below come from there, and TableName labels the reference
    /// errors reported while resolving.
    /// </summary>
    internal ConnectorsTableReader(ISqlFactory sqlFactory)
        : base(EaTable.t_connector.ToInvariantString(), sqlFactory)
    {
    }

    /// <summary>
    /// Fills fresh dictionaries first and only then assigns them to the cache, so if the read
    /// throws, for example on a repeated Connector_ID, the cache fields keep what they held before.
    /// Earlier contents are replaced, not merged.
    /// </summary>
    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
        // Keyed by the element identifier built from ea_guid; the value is that row's
        // Connector_ID.
        var connectorEndToEaObjectIdMap = new Dictionary<Identifier, int>();
        var connectors = new Dictionary<int, ConnectorsTableEntry>();

        FilledTableEntries(connectors, connectorEndToEaObjectIdMap, reader);

        tableCache.connectorEndToEaObjectIdMap = connectorEndToEaObjectIdMap;
        tableCache.connectors = connectors;
    }

    /// <summary>
    /// Needs ReadAllTableEntries to have run and the objects and diagrams caches to be filled. Each
    /// missing cache is reported as an ArgumentException before any reference is added, so a failed
    /// check leaves the reader untouched.
    /// </summary>
    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
        var connectors = tableCache.connectors;
        var objects = tableCache.objects;
        var diagrams = tableCache.diagrams;

        if (connectors == null)
        {
            throw new ArgumentException($"{nameof(tableCache.connectors)} not initialized");
        }

        if (objects == null)
        {
            throw new ArgumentException($"{nameof(tableCache.objects)} not initialized");
        }

        if (diagrams == null)
        {
            throw new ArgumentException($"{nameof(tableCache.diagrams)} not initialized");
        }

        // Each connector yields up to seven references: source, target, declared source and target
        // classifiers, parent diagram and the two part boxes. The first four are always emitted,
        // either to the real object or to a surrogate.
        foreach (var connectorsTableEntry in connectors.Values)
        {
            // Both 0 and -1 count as unset. An unset id yields a ReferenceNotSetErrorInfo, and an
            // id with no row in the objects cache yields a MissingReferenceErrorInfo carrying the
            // id as text. In both cases the reference is still made, to a Pseudostate surrogate
            // from LostAndFound, so later stages find a Uml2_Source reference.
            if (connectorsTableEntry.EaSourceObjectId != 0 && connectorsTableEntry.EaSourceObjectId != -1)
            {
                // Example: EaSourceObjectId 42 with no object 42 cached gives a Uml2_Source
                // reference to the surrogate plus a missing-reference error naming "42".
                if (!objects.TryGetValue(connectorsTableEntry.EaSourceObjectId, out var source))
                {
                    IIntermediateObject errorSubstituteSource = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier,
                            errorSubstituteSource.Identifier,
                            "Uml2_Source"));
                    reader.AddError(connectorsTableEntry.Identifier,
                        new MissingReferenceErrorInfo(Category.Error, "Uml2_Source",
                            StringExtensions.ToInvariantString(connectorsTableEntry.EaSourceObjectId)),
                        SqlFactory.DbConnection.DataSource, TableName);
                }
                else
                {
                    reader.AddReference(new IntermediateReference(
                        connectorsTableEntry.Identifier,
                        source.Identifier, "Uml2_Source"));
                }
            }
            else
            {
                IIntermediateObject errorSubstituteSource = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                reader.AddReference(
                    new IntermediateReference(
                        connectorsTableEntry.Identifier,
                        errorSubstituteSource.Identifier,
                        "Uml2_Source"));
                reader.AddError(connectorsTableEntry.Identifier,
                    new ReferenceNotSetErrorInfo(Category.Error, "Uml2_Source",
                        "Uml2_SourceId", ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource, TableName);
            }

            // The target follows the same rule as the source.
            if (connectorsTableEntry.EaTargetObjectId != 0 && connectorsTableEntry.EaTargetObjectId != -1)
            {
                if (objects.TryGetValue(connectorsTableEntry.EaTargetObjectId, out var target))
                {
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier, target.Identifier,
                            "Uml2_Target"));
                }
                else
                {
                    IIntermediateObject errorSubstituteTarget = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier,
                            errorSubstituteTarget.Identifier,
                            "Uml2_Target"));
                    reader.AddError(connectorsTableEntry.Identifier,
                        new MissingReferenceErrorInfo(Category.Error, "Uml2_Target",
                            StringExtensions.ToInvariantString(connectorsTableEntry.EaTargetObjectId)),
                        SqlFactory.DbConnection.DataSource, TableName);
                }
            }
            else
            {
                IIntermediateObject errorSubstituteTarget = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                reader.AddReference(
                    new IntermediateReference(
                        connectorsTableEntry.Identifier,
                        errorSubstituteTarget.Identifier,
                        "Uml2_Target"));
                reader.AddError(connectorsTableEntry.Identifier,
                    new ReferenceNotSetErrorInfo(Category.Error, "Uml2_Target",
                        "Uml2_TargetId", ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource, TableName);
            }

            // Declared classifiers are looked up in the same objects cache and handled like source
            // and target, including the surrogate on 0, -1 or an unknown id.
            if (connectorsTableEntry.EaSourceDeclaredClassifierId != 0 &&
                connectorsTableEntry.EaSourceDeclaredClassifierId != -1)
            {
                if (objects.TryGetValue(connectorsTableEntry.EaSourceDeclaredClassifierId,
                        out var declaredSource))
                {
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier, declaredSource.Identifier,
                            "Uml2_SourceDeclared"));
                }
                else
                {
                    IIntermediateObject errorSubstituteSourceDeclared =
                        LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier,
                            errorSubstituteSourceDeclared.Identifier,
                            "Uml2_SourceDeclared"));
                    reader.AddError(connectorsTableEntry.Identifier,
                        new MissingReferenceErrorInfo(Category.Error, "Uml2_SourceDeclared",
                            StringExtensions.ToInvariantString(connectorsTableEntry.EaSourceDeclaredClassifierId)),
                        SqlFactory.DbConnection.DataSource, TableName);
                }
            }
            else
            {
                IIntermediateObject errorSubstituteSourceDeclared =
                    LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                reader.AddReference(
                    new IntermediateReference(
                        connectorsTableEntry.Identifier,
                        errorSubstituteSourceDeclared.Identifier,
                        "Uml2_SourceDeclared"));
                reader.AddError(connectorsTableEntry.Identifier,
                    new ReferenceNotSetErrorInfo(Category.Error, "Uml2_SourceDeclared",
                        "Uml2_SourceDeclaredId", ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource, TableName);
            }

            // Mirrors the declared-source block for the target side, under Uml2_TargetDeclared.
            if (connectorsTableEntry.EaTargetDeclaredClassifierId != 0 &&
                connectorsTableEntry.EaTargetDeclaredClassifierId != -1)
            {
                if (objects.TryGetValue(connectorsTableEntry.EaTargetDeclaredClassifierId,
                        out var declaredTarget))
                {
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier, declaredTarget.Identifier,
                            "Uml2_TargetDeclared"));
                }
                else
                {
                    IIntermediateObject errorSubstituteTargetDeclared =
                        LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier,
                            errorSubstituteTargetDeclared.Identifier,
                            "Uml2_TargetDeclared"));
                    reader.AddError(connectorsTableEntry.Identifier,
                        new MissingReferenceErrorInfo(Category.Error, "Uml2_TargetDeclared",
                            StringExtensions.ToInvariantString(connectorsTableEntry.EaTargetDeclaredClassifierId)),
                        SqlFactory.DbConnection.DataSource, TableName);
                }
            }
            else
            {
                IIntermediateObject errorSubstituteTargetDeclared =
                    LostAndFound.Instance.GetSurrogate(AllUmlTypes.Pseudostate);
                reader.AddReference(
                    new IntermediateReference(
                        connectorsTableEntry.Identifier,
                        errorSubstituteTargetDeclared.Identifier,
                        "Uml2_TargetDeclared"));
                reader.AddError(connectorsTableEntry.Identifier,
                    new ReferenceNotSetErrorInfo(Category.Error, "Uml2_TargetDeclared",
                        "Uml2_TargetDeclaredId", ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource, TableName);
            }

            // The parent diagram is handled differently: 0 or -1 is skipped without any error. An
            // unknown diagram id is reported as FatalError with no surrogate reference, so such a
            // connector ends up without Uml2_ParentDiagram.
            if (connectorsTableEntry.PdataOid != 0 && connectorsTableEntry.PdataOid != -1)
            {
                if (diagrams.TryGetValue(connectorsTableEntry.PdataOid,
                        out var diagram))
                {
                    reader.AddReference(new IntermediateReference(
                        connectorsTableEntry.Identifier, diagram.Identifier,
                        "Uml2_ParentDiagram"));
                }
                else
                {
                    reader.AddError(connectorsTableEntry.Identifier,
                        new MissingReferenceErrorInfo(Category.FatalError,
                            "Uml2_ParentDiagram",
                            StringExtensions.ToInvariantString(connectorsTableEntry.PdataOid)),
                        SqlFactory.DbConnection.DataSource, TableName);
                }
            }

            // Only -1 means unset here, so an id of 0 is still looked up. An id with no cached
            // object adds neither a reference nor an error.
            if (connectorsTableEntry.EaSourcePartBoxId != -1)
            {
                if (objects.TryGetValue(connectorsTableEntry.EaSourcePartBoxId,
                        out var sourceBox))
                {
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier, sourceBox.Identifier,
                            "Provide_SourcePartBox"));
                }
            }

            // The target part box is looked up among the connectors, not the objects, so this
            // reference names another connector's identifier. An id that is not cached is ignored,
            // as with the source part box.
            if (connectorsTableEntry.EaTargetPartBoxId != -1)
            {
                if (connectors.TryGetValue(connectorsTableEntry.EaTargetPartBoxId,
                        out var targetBox))
                {
                    reader.AddReference(
                        new IntermediateReference(
                            connectorsTableEntry.Identifier, targetBox.Identifier,
                            "Provide_TargetPartBox"));
                }
            }
        }
    }


    /// <summary>
    /// Runs the connector query and handles one row per callback. Each row whose four integer ids
    /// parse adds an entry to both dictionaries and one model element to the reader.
    /// ReadAllTableEntries passes no whereClause.
    /// </summary>
    private void FilledTableEntries(
        IDictionary<int, ConnectorsTableEntry> connectors,
        IDictionary<Identifier, int> connectorEndToEaObjectIdMap,
        EaDbReaderBase reader, string? whereClause = null)
    {
        // The second argument is true exactly when no where clause is given.
        var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_connector, string.IsNullOrEmpty(whereClause));
        if (!string.IsNullOrEmpty(whereClause))
        {
            // The clause is appended as raw text after the statement the factory returns.
            sql = sql + " WHERE " + whereClause;
        }

        SqlFactory.ExecuteQueryReadingFunc(sql, idr =>
        {
            // The builder is created from ea_guid. Its Identifier keys connectorEndToEaObjectIdMap
            // and is stored in the table entry as the owner of every resolved reference.
            var id = idr["ea_guid"].ToInvariantString();
            var connectorType = idr["Connector_Type"].ToInvariantString();
            var builder = new IntermediateObjectBuilder((Identifier)id);

            var metaInfo = builder.MetaInfo;

            metaInfo.SetEaTableOrigin(EaTable.t_connector);
            metaInfo.UpdateInfoTag("Connector_EndRole", idr);

            var eaType = idr["Connector_Type"].ToInvariantString();
            metaInfo.AddOrUpdateInfoTag("Connector_Type", eaType);
            var subType = idr["SubType"].ToInvariantString();
            metaInfo.AddOrUpdateInfoTag("SubType", subType);

            // Most columns are copied straight into default properties under their column name,
            // with the builder given the current row.
            builder.UpdateDefaultProperty("Connector_EndID", idr);
            builder.UpdateDefaultProperty("Connector_EndCard", idr);
            builder.UpdateDefaultProperty("Connector_EndRole", idr);
            builder.UpdateDefaultProperty("Connector_BeginCard", idr);
            builder.UpdateDefaultProperty("Connector_BeginRole", idr);
            builder.UpdateDefaultProperty("Column_01", idr);
            builder.UpdateDefaultProperty("Column_02", idr);
            builder.UpdateDefaultProperty("Column_03", idr);

            // Properties and Link_ID are read as raw text because further down they are parsed or
            // stored conditionally rather than copied as-is.
            var rawCommonProperties = idr.Column("Properties");
            var linkValue = idr.Column("Link_ID");

            builder.UpdateDefaultProperty("CustomProperties", idr);
            builder.UpdateDefaultProperty("Column_04", idr);
            builder.UpdateDefaultProperty("Column_05", idr);
            builder.UpdateDefaultProperty("Column_06", idr);

            // Kept in a local because it may be swapped below before being stored as
            // Connector_Direction.
            var direction = idr["Direction"].ToInvariantString();

            builder.UpdateDefaultProperty("Column_07", idr);
            builder.UpdateDefaultProperty("Column_08", idr);
            builder.UpdateDefaultProperty("Column_09", idr);
            builder.UpdateDefaultProperty("Column_10", idr);
            builder.UpdateDefaultProperty("Column_11", idr);
            builder.UpdateDefaultProperty("Column_12", idr);
            builder.UpdateDefaultProperty("Column_13", idr);
            builder.UpdateDefaultProperty("Column_14", idr);
            builder.UpdateDefaultProperty("Column_15", idr);
            builder.UpdateDefaultProperty("Column_16", idr);
            builder.UpdateDefaultProperty("Column_17", idr);
            builder.UpdateDefaultProperty("Column_18", idr);

            // Each name/value pair parsed from the Properties field becomes its own default
            // property.
            var commonProperties = CustomPropertyParser.ParsePropertyField(rawCommonProperties, "Properties", false);
            foreach (var commonProperty in commonProperties)
            {
                builder.UpdateDefaultProperty(commonProperty.Item1, commonProperty.Item2);
            }

            // CustomProperties was already copied raw above; its parsed pairs are added on top as
            // separate properties.
            var rawCustomProperties = idr.Column("CustomProperties");
            var customProperties = CustomPropertyParser.ParsePropertyField(rawCustomProperties, "CustomProperties", false);
            foreach (var customProperty in customProperties)
            {
                builder.UpdateDefaultProperty(customProperty.Item1, customProperty.Item2);
            }

            var connectorIdValue = idr["Connector_ID"].ToInvariantString();
            // A row whose Connector_ID, Start_Object_ID, End_Object_ID or DiagramID is not an
            // integer is dropped. The error is recorded against the guid-based identifier and the
            // callback returns. No table entry or model element exists for that row, and the
            // properties gathered so far are discarded.
            if (!int.TryParse(connectorIdValue, out int connectorId))
            {
                reader.AddError(builder.Identifier,
                    new UnexpectedTypeReadErrorInfo("Connector_ID", connectorIdValue, typeof(int),
                        Category.Error));

                return;
            }

            var startObjectValue = idr["Start_Object_ID"].ToInvariantString();
            if (!int.TryParse(startObjectValue, out int startObjectId))
            {
                reader.AddError(builder.Identifier,
                    new UnexpectedTypeReadErrorInfo("Start_Object_ID", startObjectValue, typeof(int),
                        Category.Error));

                return;
            }

            var endObjectValue = idr["End_Object_ID"].ToInvariantString();
            if (!int.TryParse(endObjectValue, out int endObjectId))
            {
                reader.AddError(builder.Identifier,
                    new UnexpectedTypeReadErrorInfo("End_Object_ID", endObjectValue, typeof(int),
                        Category.Error));
                return;
            }

            var diagramIdValue = idr["DiagramID"].ToInvariantString();
            if (!int.TryParse(diagramIdValue, out int diagramId))
            {
                reader.AddError(builder.Identifier,
                    new UnexpectedTypeReadErrorInfo("DiagramID", diagramIdValue, typeof(int),
                        Category.Error));
                return;
            }

            // Runs only for rows that passed the integer checks, after the Connector_Type and
            // SubType tags were set.
            metaInfo.CalculateEaType();

            builder.UpdateDefaultProperty("Column_19", idr);
            builder.UpdateDefaultProperty("Column_20", idr);
            builder.UpdateDefaultProperty("Column_21", idr);
            builder.UpdateDefaultProperty("Column_22", idr);
            builder.UpdateDefaultProperty("Column_23", idr);
            builder.UpdateDefaultProperty("Column_24", idr);
            builder.UpdateDefaultProperty("Column_25", idr);
            builder.UpdateDefaultProperty("Column_26", idr);
            builder.UpdateDefaultProperty("Column_27", idr);
            builder.UpdateDefaultProperty("Target_AssociationClass", idr);
            builder.UpdateDefaultProperty("SourceIsNavigable", idr);
            builder.UpdateDefaultProperty("Column_28", idr);

            // SourceStyle and DestStyle are kept as text because they also decide navigability
            // below.
            var beginStyle = idr["SourceStyle"].ToInvariantString();
            builder.UpdateDefaultProperty("Connector_BeginStyle", beginStyle);

            builder.UpdateDefaultProperty("Column_29", idr);
            builder.UpdateDefaultProperty("Column_30", idr);
            builder.UpdateDefaultProperty("Column_31", idr);
            builder.UpdateDefaultProperty("Column_32", idr);
            builder.UpdateDefaultProperty("Column_33", idr);
            builder.UpdateDefaultProperty("Column_34", idr);
            builder.UpdateDefaultProperty("Column_35", idr);
            builder.UpdateDefaultProperty("Column_36", idr);
            builder.UpdateDefaultProperty("Column_37", idr);
            builder.UpdateDefaultProperty("Column_38", idr);
            builder.UpdateDefaultProperty("Column_39", idr);
            builder.UpdateDefaultProperty("Column_40", idr);
            builder.UpdateDefaultProperty("DestIsNavigable", idr);

            var endStyle = idr["DestStyle"].ToInvariantString();
            builder.UpdateDefaultProperty("Connector_EndStyle", endStyle);

            builder.UpdateDefaultProperty("Column_41", idr);

            // For Association, Aggregation and DiagramLink the two one-way directions are
            // exchanged before anything is derived from them; BiDirectional or any other value
            // passes through unchanged. Example: an Association stored as SourceToTarget is
            // treated and saved as TargetToSource.
            if (eaType == AllEaTypes.Association.ToString() ||
                eaType == AllEaTypes.Aggregation.ToString() ||
                eaType == AllEaTypes.DiagramLink.ToString())
            {
                if (direction == "SourceToTarget")
                {
                    direction = "TargetToSource";
                }
                else if (direction == "TargetToSource")
                {
                    direction = "SourceToTarget";
                }
            }

            // Navigability starts from the direction: BiDirectional makes both ends navigable, and
            // each one-way value makes one end navigable.
            bool sourceEndNavigable = direction == "BiDirectional" || direction == "SourceToTarget";
            bool targetEndNavigable = direction == "BiDirectional" || direction == "TargetToSource";

            // A style mentioning Navigable overrides the direction for that end, and only the text
            // Navigable=Navigable makes it true. Example: direction BiDirectional with a
            // SourceStyle containing Navigable=Non-Navigable leaves the source end not navigable
            // and the target end navigable.
            if (beginStyle.Contains("Navigable"))
            {
                sourceEndNavigable = beginStyle.Contains("Navigable=Navigable");
            }

            if (endStyle.Contains("Navigable"))
            {
                targetEndNavigable = endStyle.Contains("Navigable=Navigable");
            }

            builder.UpdateDefaultProperty("Connector_Direction", direction);

            // Only true flags are written here; a false flag leaves the value copied from the
            // SourceIsNavigable or DestIsNavigable column earlier.
            if (sourceEndNavigable)
            {
                builder.AddOrUpdateProperty("SourceIsNavigable", "True", "Direction");
            }

            if (targetEndNavigable)
            {
                builder.AddOrUpdateProperty("DestIsNavigable", "True", "Direction");
            }

            // These flags are forced after the navigability properties were written. For the three
            // types they therefore affect only the choice of object ids below, which then always
            // swaps.
            if (eaType == AllEaTypes.Association.ToString() ||
                eaType == AllEaTypes.Aggregation.ToString() ||
                eaType == AllEaTypes.DiagramLink.ToString())
            {
                sourceEndNavigable = true;
                targetEndNavigable = false;
            }

            int sourceObjectId;
            int targetObjectId;
            // When only the source end is navigable, End_Object_ID becomes the source and
            // Start_Object_ID the target; otherwise the ids keep their column order. Example: an
            // Association with Start 10 and End 20 yields source 20 and target 10, while a
            // BiDirectional connector of another type keeps source 10 and target 20.
            if (sourceEndNavigable && !targetEndNavigable)
            {
                sourceObjectId = endObjectId;
                targetObjectId = startObjectId;
            }
            else
            {
                sourceObjectId = startObjectId;
                targetObjectId = endObjectId;
            }

            // For ObjectLink rows, Link_ID is taken as the source part box id instead of being
            // stored. For other subtypes the parse is skipped by short-circuit, so the id stays -1
            // and Link_ID is stored. If an ObjectLink's Link_ID is not an integer, TryParse leaves
            // 0 in sourcePartBoxId and Link_ID is stored as a property.
            var sourcePartBoxId = -1;
            if (subType != "ObjectLink" || !int.TryParse(linkValue, out sourcePartBoxId))
            {
                builder.UpdateDefaultProperty("Link_ID", linkValue);
            }

            var targetPartBoxId = -1;
            // A target part box is set only for ConnectorLink rows with DiagramID 0 whose
            // Target_AssociationClass holds an integer, taken as another connector's id. Otherwise
            // it stays -1, the value the resolver treats as unset.
            if (diagramId == 0 && connectorType == "ConnectorLink" &&
                int.TryParse(idr.Column("Target_AssociationClass"), out int linkedConnectorId))
            {
                targetPartBoxId = linkedConnectorId;
            }

            // The entry receives both the raw start/end ids and the derived source/target ids,
            // along with the diagram and part box ids, for use when resolving references.
            var pseudoEntry = new ConnectorsTableEntry(
                builder.Identifier,
                connectorId,
                startObjectId,
                endObjectId,
                sourceObjectId,
                targetObjectId,
                diagramId,
                sourcePartBoxId,
                targetPartBoxId);

            // Dictionary.Add throws ArgumentException on a repeated Connector_ID or identifier.
            // The connector dictionary is written first, so a repeated identifier alone leaves an
            // entry in connectors but no map entry and no model element.
            connectors.Add(connectorId, pseudoEntry);
            connectorEndToEaObjectIdMap.Add(builder.Identifier, connectorId);

            // The model element is added last, so it reaches the reader only after both
            // dictionaries accepted the row.
            reader.AddModelElement(builder.ToIntermediateObject());
        });
    }
}
