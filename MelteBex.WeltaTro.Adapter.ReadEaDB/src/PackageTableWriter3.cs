/*
 * Writes rows for one table matched by the container GUID. The constructor registers five plain
 * String columns and one column with a reference name. BuildConditions builds the single GUID
 * condition, and AddTableColumns adds the GUID column only for rows written without such a
 * condition.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts.Extensions;

internal class PackageTableWriter3 : EaDbTableWriter, ISqlWriteCache
{
    public PackageTableWriter3(ISqlFactory sqlFactoryObj)
        : base(sqlFactoryObj, ResourceStrings.GetString(47872))
    {
        InitConversion();
    }

    private void InitConversion()
    {
        AddColumn(ResourceStrings.GetString(47971), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(48041), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(47949), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(47958), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(47936), EaDbDataType.String, true);

        // Only this column carries a reference, given by a second resource key. Its flag is false,
        // while the other five pass true.
        AddColumnWithReference(ResourceStrings.GetString(48058), EaDbDataType.String, ResourceStrings.GetString(48047), false);
    }

    /// <summary>
    /// Matches on the container GUID; the tableName parameter is ignored, so callers must set
    /// IdContainer first.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        EaDbCondition condition = new EaDbCondition
                                  {
                                      Column = ResourceStrings.GetString(47674),
                                      Columntype = EaDbDataType.String,
                                      TableName = ProviderName,
                                      Value = properties.IdContainer.Guid,
                                  };
        return new List<EaDbCondition>() { condition };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool hasConditionOnRow)
    {
        // For matched rows the condition already holds the GUID, so the GUID column is added only
        // when no condition is on the row.
        if (!hasConditionOnRow)
        {
            // The column name passes through ToInvariantString before reaching AddGuidColumn. The
            // other writers pass their resource string as it is.
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(48092).ToInvariantString());
        }
    }
}
