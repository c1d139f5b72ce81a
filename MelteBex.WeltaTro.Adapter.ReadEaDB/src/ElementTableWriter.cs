/*
 * Configures and prepares writes for an element table, whose name comes from a resource string.
 * The constructor registers a long list of columns, many with defaults and two with references to
 * other tables, and adds one secondary column map. Rows are matched by the GUID in
 * param.IdContainer. Before a write, AddTableColumns adds the GUID column on updates and converts
 * two package-reference columns from GUIDs to database ids. One conversion fails hard and the
 * other falls back to a default. MarkInitialized reads a maximum value into ReadingTimeout, and
 * OnAddColumns supplies an id column when none is given.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using System;
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Contracts;

internal class ElementTableWriter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// A static logger shared by every instance; it is used only for the fallback warning in
    /// AddTableColumns.
    /// </summary>
    private static readonly ILogger logger = LogManager.CreateLogger<ElementTableWriter>();

    public ElementTableWriter(ISqlFactory SqlFactory) : base(SqlFactory, ResourceStrings.GetString(42853))
    {
        defineValue();
        // Called after defineValue, so the secondary map is added once the main columns are
        // registered.
        defineValueIndices();
    }

    private void defineValue()
    {
        AddColumn(ResourceStrings.GetString(42938), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(42884), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42990), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41321), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41308), EaDbDataType.String, false);
        // The integer columns with defaults all reuse one resource string as their default. The
        // string column with a default uses a different one.
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(42971), EaDbDataType.Integer, ResourceStrings.GetString(42951), true, ResourceStrings.GetString(42908));
        AddColumnWithDefault(ResourceStrings.GetString(42536), EaDbDataType.Integer, false, ResourceStrings.GetString(42908));
        AddColumnWithDefault(ResourceStrings.GetString(42669), EaDbDataType.Integer, false, ResourceStrings.GetString(42908));
        AddColumnWithDefault(ResourceStrings.GetString(42638), EaDbDataType.Integer, false, ResourceStrings.GetString(42908));
        AddColumnWithDefault(ResourceStrings.GetString(42926), EaDbDataType.Integer, false, ResourceStrings.GetString(42908));
        AddColumn(ResourceStrings.GetString(42899), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(41293), EaDbDataType.Integer, false);
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(41283), EaDbDataType.Integer, ResourceStrings.GetString(41390), false, ResourceStrings.GetString(42908));
        AddColumnWithDefault(ResourceStrings.GetString(42710), EaDbDataType.Integer, true, ResourceStrings.GetString(42908));
        AddColumn(ResourceStrings.GetString(41278), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(41253), EaDbDataType.Integer, true);
        AddColumnWithDefault(ResourceStrings.GetString(41230), EaDbDataType.String, true, ResourceStrings.GetString(41337));
        AddColumn(ResourceStrings.GetString(42740), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(42724), EaDbDataType.Integer, false, ResourceStrings.GetString(42908));
        AddColumn(ResourceStrings.GetString(42594), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42563), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42518), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42622), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41367), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(41470), EaDbDataType.String, true);
    }

    private void defineValueIndices()
    {
        // Unlike the package writer, this overload also passes ProviderName as the table of the
        // secondary column.
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(41911), EaDbDataType.String, ResourceStrings.GetString(41905), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties param, string typeName)
    {
        List<EaDbCondition> result = new List<EaDbCondition>
        {
            new EaDbCondition
            {
                // typeName is not used; the row is found by its GUID alone.
                Column = ResourceStrings.GetString(41898),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = param.IdContainer.Guid
            }
        };

        return result;
    }

    protected override void AddTableColumns(TableWriterProperties param, ColumnMapList colList, bool isInsert)
    {
        if (!isInsert)
        {
            // The GUID column is added only for updates; an insert must already carry the values
            // it needs.
            AddGuidColumn(param, colList, ProviderName, ResourceStrings.GetString(41890));
        }

        foreach (ColumnMapItem con in colList)
        {
            if (con.ColumnName.Equals(ResourceStrings.GetString(41882)))
            {
                // Strict path: a prefixed value must resolve to a package id. Because GetId is
                // given null, an empty result counts as a failure. The exception carries the
                // original GUID and propagates out of AddTableColumns.
                if (con.Value.StartsWith(ResourceStrings.GetString(41872), StringComparison.Ordinal))
                {
                    ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(con.Value, EaTable.Package, false);
                    string resolvedId = resolveValue.GetId(null);
                    if (string.IsNullOrEmpty(resolvedId))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.Package, Identifier.Create(con.Value));
                    }
                    con.Value = resolvedId;
                }
            }
            else if (con.ColumnName.Equals(ResourceStrings.GetString(41870)))
            {
                // Lenient path: an empty value and an unresolvable GUID both end as the same
                // fallback resource value, also passed to GetId as its argument.
                if (string.IsNullOrEmpty(con.Value))
                {
                    con.Value = ResourceStrings.GetString(41859);
                }
                else if (con.Value.StartsWith(ResourceStrings.GetString(41872), StringComparison.Ordinal))
                {
                    try
                    {
                        ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(con.Value, EaTable.Package, false);
                        con.Value = resolveValue.GetId(ResourceStrings.GetString(41859));
                    }
                    catch (DatabaseIdNotResolvedException ex)
                    {
                        // The warning logs the failed GUID and the write task's intermediate
                        // object GUID. con.Value still holds the GUID here, because the assignment
                        // in the try block did not complete.
                        logger.LogWarning(ex, string.Format(ResourceStrings.GetString(41857), con.Value, param.WriteTask.IntermediateObjectGuid));
                        con.Value = ResourceStrings.GetString(41859);
                    }
                }
            }
        }
    }

    protected override void MarkInitialized()
    {
        // ReadingTimeout is read from the provider table before isInitialized is set, so the flag
        // becomes true only after that value is in place.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(41490));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties param, ColumnMapList colList)
    {
        // The id column is added only when missing, so an id supplied by the caller is kept.
        if (!colList.ContainsMapItem(ResourceStrings.GetString(41487)))
        {
            AddIdColumn(colList, ProviderName, ResourceStrings.GetString(41487));
        }
    }
}
