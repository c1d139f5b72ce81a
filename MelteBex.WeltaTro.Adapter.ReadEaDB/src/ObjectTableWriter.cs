/*
 * Writes rows of the object table named by resource string 42865. It registers its primary and
 * secondary column maps once at construction, matches existing rows by the GUID in IdContainer,
 * and turns GUID values in the column map into database ids just before writing. Referenced
 * object, diagram, classifier-like and connector GUIDs each have their own rule for resolving them
 * and for what to do when that fails. Some failures throw DatabaseIdNotResolvedException and abort
 * the write. Others only log a warning and leave the raw value in place. MarkInitialized and
 * OnAddColumns are base-class hooks that fill ReadingTimeout and make sure an id column is
 * present.
 */
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class ObjectTableWriter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// One static logger is shared by every instance. It is used only for the non-fatal resolution
    /// failures in AddTableColumns.
    /// </summary>
    private static readonly ILogger Logger = LogManager.CreateLogger<ObjectTableWriter>();

    public ObjectTableWriter(ISqlFactory sqlFactory)
        : base(sqlFactory, ResourceStrings.GetString(42865))
    {
        // Primary columns are registered before secondary ones. Both sets are fixed for the life
        // of the instance.
        AddColumns();
        AddSecondaryColumns();
    }

    private void AddColumns()
    {
        // The last argument of each AddColumn...WithDefault call is the default value. The
        // WithReference variants also attach a reference name, and AddTableColumns tests that
        // reference name to pick a resolution rule.
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(42841), EaDbDataType.Integer, ResourceStrings.GetString(42831), false, "");
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(40991), EaDbDataType.Integer, ResourceStrings.GetString(40975), false, "");
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(41086), EaDbDataType.Integer, ResourceStrings.GetString(41072), false, "");
        AddColumnWithDefault(ResourceStrings.GetString(41055), EaDbDataType.String, false, "");
        AddColumnWithDefault(ResourceStrings.GetString(41412), EaDbDataType.String, false, "");
        AddColumn(ResourceStrings.GetString(41013), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(41007), EaDbDataType.Integer, true);
        AddColumnWithReference(ResourceStrings.GetString(42612), EaDbDataType.Integer, ResourceStrings.GetString(42588), true);
        AddColumn(ResourceStrings.GetString(42680), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(42656), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(42628), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(42732), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42718), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(41303), EaDbDataType.Integer, true, ResourceStrings.GetString(42910));
        AddColumnWithDefault(ResourceStrings.GetString(41289), EaDbDataType.String, true, "");
        AddColumn(ResourceStrings.GetString(41401), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(41182), EaDbDataType.String, true, ResourceStrings.GetString(41169));
        AddColumn(ResourceStrings.GetString(41162), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41788), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(41831), EaDbDataType.String, true, ResourceStrings.GetString(41169));
        AddColumn(ResourceStrings.GetString(41820), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41808), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41751), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41736), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41849), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42552), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42527), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42507), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41045), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41032), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41144), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41095), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(41212), EaDbDataType.String, true, "");
        AddColumn(ResourceStrings.GetString(41193), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42703), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41268), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41247), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41224), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41330), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41315), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(41450), EaDbDataType.String, true, "");
        AddColumn(ResourceStrings.GetString(41439), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41427), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41384), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41357), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41462), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41130), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(41120), EaDbDataType.String, true, "");
        AddColumn(ResourceStrings.GetString(41109), EaDbDataType.String, false);
        AddColumnWithDefault(ResourceStrings.GetString(42933), EaDbDataType.Integer, false, ResourceStrings.GetString(42910));
        AddColumnWithDefault(ResourceStrings.GetString(42891), EaDbDataType.Integer, false, ResourceStrings.GetString(42910));
        AddColumnWithDefault(ResourceStrings.GetString(42906), EaDbDataType.Integer, false, ResourceStrings.GetString(42910));
        AddColumnWithDefault(ResourceStrings.GetString(43001), EaDbDataType.Integer, false, ResourceStrings.GetString(42910));
        AddColumnWithDefault(ResourceStrings.GetString(42960), EaDbDataType.Integer, false, ResourceStrings.GetString(42910));
        AddColumnWithDefault(ResourceStrings.GetString(42978), EaDbDataType.String, true, "");
        // Column 42978 is registered a second time here, now with reference 41779 attached.
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(42978), EaDbDataType.String, ResourceStrings.GetString(41779), true, "");
        AddColumnWithDefault(ResourceStrings.GetString(41758), EaDbDataType.String, true, "");
        AddColumnWithDefault(ResourceStrings.GetString(41765), EaDbDataType.String, true, "");
        AddColumnWithDefault(ResourceStrings.GetString(41797), EaDbDataType.String, true, "");
        AddColumnWithDefault(ResourceStrings.GetString(41918), EaDbDataType.String, true, "");
    }

    /// <summary>
    /// Secondary maps are tied to this writer's own ProviderName. An empty string as the fourth
    /// argument registers the column without a reference name.
    /// </summary>
    private void AddSecondaryColumns()
    {
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44321), EaDbDataType.Integer, ResourceStrings.GetString(44311), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44384), EaDbDataType.Integer, ResourceStrings.GetString(44373), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44364), EaDbDataType.String, "", false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44400), EaDbDataType.String, "", false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44299), EaDbDataType.String, ResourceStrings.GetString(44414), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44395), EaDbDataType.String, ResourceStrings.GetString(44414), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44371), EaDbDataType.Integer, ResourceStrings.GetString(44301), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44308), EaDbDataType.Integer, ResourceStrings.GetString(44301), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(44407), EaDbDataType.Integer, ResourceStrings.GetString(44301), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string guid)
    {
        // Existing rows are matched by column 44354 equal to the GUID in IdContainer, so updates
        // address a single object by its GUID.
        return new List<EaDbCondition>()
        {
            new EaDbCondition()
            {
                Column = ResourceStrings.GetString(44354), Columntype = EaDbDataType.String, TableName = ProviderName, Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMapList, bool insertOrUpdate)
    {
        // When insertOrUpdate is false, the GUID column is added to the map before the values are
        // processed.
        if (insertOrUpdate == false)
        {
            AddGuidColumn(properties, columnMapList, ProviderName, ResourceStrings.GetString(44440));
        }

        // Each item is rewritten in place, so the map that reaches the SQL layer holds database
        // ids instead of GUIDs for the resolved columns.
        foreach (ColumnMapItem columnMapItem in columnMapList)
        {
            // Items whose reference is 44528 or 44490 must resolve. The GUID is first looked up as
            // an owner in the Object table, and if that throws, it is looked up as a package GUID.
            if (columnMapItem.ReferenceName == ResourceStrings.GetString(44528) ||
                columnMapItem.ReferenceName == ResourceStrings.GetString(44490))
            {
                ResolveValue resolveValue;
                try
                {
                    resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Object, false);
                }
                catch (DatabaseIdNotResolvedException)
                {
                    // A package GUID is mapped to the object row that represents the package. A
                    // ResolveValue is then built around that id, so the check below treats both
                    // paths the same way.
                    string packageObjectId = GetObjectIdByPackageGuid(columnMapItem.Value);
                    if (string.IsNullOrEmpty(packageObjectId))
                    {
                        // The rethrow names the Package table because both the Object lookup and
                        // the package lookup have failed by now.
                        throw new DatabaseIdNotResolvedException(EaTable.Package, columnMapItem.Value);
                    }
                    resolveValue = new ResolveValue(packageObjectId, null);
                }

                string id = resolveValue.GetId(null);
                // An id equal to resource string 44056 counts as unresolved. That is the same
                // value the diagram branch writes when no diagram is given.
                if (string.IsNullOrEmpty(id) || id == ResourceStrings.GetString(44056))
                {
                    throw new DatabaseIdNotResolvedException(EaTable.Object, columnMapItem.Value);
                }
                columnMapItem.Value = id;
                // This continue keeps the now-numeric value from also reaching the column-name
                // branches below. They would otherwise test it again and could reprocess it.
                continue;
            }

            // A diagram reference is optional. A non-empty GUID must resolve in the Diagram table
            // or the write fails, and an empty one becomes the 44056 placeholder.
            if (columnMapItem.ReferenceName.Equals(ResourceStrings.GetString(44155)))
            {
                if (string.IsNullOrEmpty(columnMapItem.Value) == false)
                {
                    ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Diagram, false);
                    string id = resolveValue.GetId(null);
                    if (string.IsNullOrEmpty(id))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.Diagram, columnMapItem.Value);
                    }
                    columnMapItem.Value = id;
                }
                else
                {
                    columnMapItem.Value = ResourceStrings.GetString(44056);
                }
            }
            else if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(44114)))
            {
                // Values of column 44114 are passed through ExtractName before they are written.
                columnMapItem.Value = ExtractName(columnMapItem.Value);
            }
            else if (columnMapItem.ColumnName == ResourceStrings.GetString(44103) &&
                     properties.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(44096)) == ResourceStrings.GetString(44216))
            {
                // An empty value is left as it is, and no lookup is attempted.
                if (string.IsNullOrEmpty(columnMapItem.Value))
                {
                    continue;
                }

                ResolveValue resolveValue;
                try
                {
                    resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Object, false);
                }
                catch (DatabaseIdNotResolvedException e)
                {
                    // Unlike the reference branch above, a failed lookup here is not fatal. A
                    // warning naming the value and the intermediate object GUID is logged, and the
                    // raw GUID is kept.
                    Logger.LogWarning(e, string.Format(ResourceStrings.GetString(44210), columnMapItem.Value, properties.WriteTask.IntermediateObjectGuid));
                    continue;
                }

                string id = resolveValue.GetId(null);
                // An empty resolved id also leaves the original GUID in place, and it does so
                // without logging.
                if (string.IsNullOrEmpty(id))
                {
                    continue;
                }
                columnMapItem.Value = id;
            }
            else if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(44257)) &&
                     properties.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(44239)) == ResourceStrings.GetString(44224) &&
                     string.IsNullOrEmpty(columnMapItem.Value) == false)
            {
                try
                {
                    string connectorId = GetConnectorIdByConnectorGuid(columnMapItem.Value);
                    if (string.IsNullOrEmpty(connectorId))
                    {
                        // If no connector matches the GUID, the original value is kept and a
                        // warning is logged.
                        Logger.LogWarning($"{ResourceStrings.GetString(44850)}{columnMapItem.Value}{ResourceStrings.GetString(44922)}{properties.WriteTask.IntermediateObjectGuid}{ResourceStrings.GetString(44905)}");
                        continue;
                    }
                    columnMapItem.Value = connectorId;
                }
                catch (DatabaseIdNotResolvedException e)
                {
                    // A resolution exception is logged and swallowed as well, so this column never
                    // stops the write.
                    Logger.LogWarning(e, string.Format(ResourceStrings.GetString(44210), columnMapItem.Value, properties.WriteTask.IntermediateObjectGuid));
                }
            }
        }
    }

    protected override void MarkInitialized()
    {
        // ReadingTimeout gets the result of SqlFactory.GetMaxValue for column 43090 of this table.
        // This happens before isInitialized is set, so the writer counts as initialized only once
        // that value is loaded.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(43090));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columnMapList)
    {
        // The id column is added only when the map does not already contain it, so calling this
        // more than once does not add it twice.
        if (columnMapList.ContainsMapItem(ResourceStrings.GetString(43072)) == false)
        {
            AddIdColumn(columnMapList, ProviderName, ResourceStrings.GetString(43072));
        }
    }
}
