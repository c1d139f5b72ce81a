using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

/// <summary>
/// Represents a factory for creating and managing SQL strings and parameters within the context of a task.
/// </summary>
internal class ObjectTableAdapter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Logger-Instance for this Domain
    /// </summary>
    private static readonly ILogger _log = LogManager.CreateLogger<ReferenceLinkWriter>();
    /// <summary>
    /// Two compiled patterns are applied in turn to the same field value; the left one yields
    /// element GUIDs resolved against t_object, the right one diagram GUIDs resolved against
    /// t_diagram.
    /// </summary>
    private static readonly Regex _regexDbIdGuardLeft = new Regex(ResourceStrings.GetString(43636), RegexOptions.Compiled);
    private static readonly Regex _regexDbIdGuardRight = new Regex(ResourceStrings.GetString(43531), RegexOptions.Compiled);

    /// <summary>
    /// Create an instance of SqlFactory for this table in the Database
    /// </summary>
    public ObjectTableAdapter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(44574))
    {
        // The column map must be complete before any row is written, so it is built once per
        // adapter instance.
        InitColumnMappingForTable();
    }


    /// <summary>
    /// InitColumnMapping - The Column mapping for the given table
    /// </summary>
    private void InitColumnMappingForTable()
    {
        // Each call registers one column: name, data type, an optional reference used for id
        // resolution, whether null is allowed, and an optional default.
        AddColumnWithReference(ResourceStrings.GetString(44564), EaDbDataType.Integer, ResourceStrings.GetString(44553), false);
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(44665), EaDbDataType.Integer, ResourceStrings.GetString(44656), false, ResourceStrings.GetString(44643));
        AddColumn(ResourceStrings.GetString(44678), EaDbDataType.String, false);
        AddColumnWithDefault(ResourceStrings.GetString(44609), EaDbDataType.String, false, String.Empty);
        AddColumnWithReference(ResourceStrings.GetString(44789), EaDbDataType.Integer, ResourceStrings.GetString(44783), true);
        AddColumn(ResourceStrings.GetString(44792), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(44795), EaDbDataType.Integer, true);
        // This reference column carries an empty reference name, unlike its neighbours.
        AddColumnWithReference(ResourceStrings.GetString(44634), EaDbDataType.Integer, String.Empty, true);
        AddColumnWithReference(ResourceStrings.GetString(44724), EaDbDataType.Integer, ResourceStrings.GetString(44668), false);
        AddColumnWithReference(ResourceStrings.GetString(44641), EaDbDataType.Integer, ResourceStrings.GetString(44668), false);
        AddColumnWithReference(ResourceStrings.GetString(44547), EaDbDataType.Integer, ResourceStrings.GetString(44668), false);
        AddColumnWithReference(ResourceStrings.GetString(44717), EaDbDataType.Integer, ResourceStrings.GetString(44668), false);
        AddColumnWithReference(ResourceStrings.GetString(44779), EaDbDataType.Integer, ResourceStrings.GetString(44668), false);
        AddColumnWithReference(ResourceStrings.GetString(44629), EaDbDataType.Integer, ResourceStrings.GetString(44643), false);
        AddColumnWithReference(ResourceStrings.GetString(44710), EaDbDataType.Integer, ResourceStrings.GetString(44643), false);
        // Both date columns share the same default value.
        AddColumnWithDefault(ResourceStrings.GetString(44698), EaDbDataType.DateTime, false, ResourceStrings.GetString(44686));
        AddColumnWithDefault(ResourceStrings.GetString(44767), EaDbDataType.DateTime, false, ResourceStrings.GetString(44686));
    }



    /// <summary>
    /// An existing row is matched by GUID alone; the guid parameter is not used, the value comes
    /// from the id container.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties dataContainer, string guid)
    {
        List<EaDbCondition> list = new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(43448),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = dataContainer.IdContainer.Guid
            }
        };
        return list;
    }



    /// <summary>
    /// This method is called for each table row before it is written to the database.
    /// It can be used to modify the row data.
    /// </summary>
    /// <param name="dataContainer">The data container for arguments</param>
    /// <param name="fields">Database fields that are about to be inserted or updated in the database</param>
    /// <param name="isInsert">Will be true if this upsert operation will result in an "INSERT" statement. Will be false when an "UPDATE" will be used</param>
    protected override void AddTableColumns(TableWriterProperties dataContainer,
        ColumnMapList fields, bool isInsert)
    {
        ResolveValue owner;
        ResolveValue package;

        // On update the GUID column is added so the row can be located; on insert it is not added
        // here.
        if (!isInsert)
        {
            AddGuidColumn(dataContainer, fields, ProviderName, ResourceStrings.GetString(43440));
        }

        foreach (ColumnMapItem map in fields)
        {
            // Only values starting with the given prefix are resolved against t_xref; the resolved
            // numeric id replaces the GUID, and the loop moves on.
            if (map.ColumnName.Equals(ResourceStrings.GetString(43432)) &&
                map.Value.StartsWith(ResourceStrings.GetString(43421), StringComparison.Ordinal))
            {
                owner = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_xref, false);
                map.Value = owner.GetId(null); // Int!
                continue;
            }

            // A package GUID is first looked up in t_package; if that yields null the lookup falls
            // back to t_object, and the package id of whichever matched is written.
            if (map.ColumnName.Equals(ResourceStrings.GetString(43419)))
            {
                package = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_package, true);

                if (package == null)
                {
                    package = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_object, false);
                }

                map.Value = package.GetPackageId(null);
            }

            else if (map.ColumnName.Equals(ResourceStrings.GetString(43408)))
            {
                // A non-empty value is replaced by the object's numeric id; an empty value gets
                // the fixed default assigned below.
                if (!String.IsNullOrEmpty(map.Value))
                {
                    package = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_object, false);
                    map.Value = package.GetId(null); // Int!
                    continue;
                }

                map.Value = ResourceStrings.GetString(43399);
            }
            else if (!map.ColumnName.Equals(ResourceStrings.GetString(43397)))
            {
                // For these two columns an existing value is kept; only an empty value is replaced
                // by the default.
                if (map.ColumnName.Equals(ResourceStrings.GetString(43514)) ||
                    map.ColumnName.Equals(ResourceStrings.GetString(43502)))
                {
                    if (!String.IsNullOrEmpty(map.Value))
                    {
                        continue;
                    }
                    map.Value = ResourceStrings.GetString(43489);
                    continue;
                }

                if (map.ColumnName.Equals(ResourceStrings.GetString(43481)))
                {
                    if (!String.IsNullOrEmpty(map.Value))
                    {
                        // Guid Matsch und Ersetzen bei Diagrammen, die Inhalte anderer Diagramme sind.
                        if (map.Value.Contains(ResourceStrings.GetString(43473)))
                        {
                            // Left matches are resolved first, then right matches on the already
                            // rewritten text. An unresolved GUID is replaced by null from
                            // ResolveDbIdByGuid, which the regex engine treats as an empty
                            // replacement.
                            map.Value = _regexDbIdGuardLeft.Replace(map.Value, x => ResolveDbIdByGuid(x.Value, EaTable.t_object, dataContainer));

                            map.Value = _regexDbIdGuardRight.Replace(map.Value, x => ResolveDbIdByGuid(x.Value, EaTable.t_diagram, dataContainer));
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// Returns the numeric id as a string, or null when the GUID is not found; the miss is logged
    /// with the task's intermediate object GUID instead of being rethrown.
    /// </summary>
    private string ResolveDbIdByGuid(string guid, EaTable table, TableWriterProperties dataContainer)
    {
        try
        {
            ResolveValue ret = SqlFactory.ResolveDbIdsForOwnerGuid(guid, table, false);
            return ret.GetId(null);
        }
        catch (DatabaseIdNotResolvedException e)
        {
            _log.LogWarning(e, string.Format(ResourceStrings.GetString(43953), table, guid, dataContainer.WriteTask.IntermediateObjectGuid));
            return null;
        }
    }


    /// <summary>
    /// Reads the current maximum id of the table and marks the table as prepared.
    /// </summary>
    protected override void MarkInitialized()
    {
        // The current maximum of the id column is stored in ReadingTimeout and is the base for new
        // ids handed out by AddIdColumn.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(43583));
        isInitialized = true;
    }



    /// <summary>
    /// Calculates the next index column.
    /// </summary>
    /// <param name="eaTaskTransaction">The Database Task that holds all important information</param>
    /// <param name="fields">The fields used for the calculation.</param>
    protected override void OnAddColumns(TableWriterProperties eaTaskTransaction, ColumnMapList fields)
    {
        // An id supplied by the caller is kept; a new one is only generated when the column is
        // absent.
        if (!fields.ContainsMapItem(ResourceStrings.GetString(43553)))
        {
            AddIdColumn(fields, ProviderName, ResourceStrings.GetString(43553));
        }
    }
}
