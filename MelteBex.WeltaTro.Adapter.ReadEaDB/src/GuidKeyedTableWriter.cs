/*
 * Writes rows for one table keyed by the container's GUID. The constructor hands the table name to
 * the base writer, registers four column conversions and one secondary mapping. The two overrides
 * then supply the single row-matching condition and, for rows written without that condition, the
 * GUID column.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class GuidKeyedTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public GuidKeyedTableWriter(ISqlFactory sqlFactoryObj)
        : base(sqlFactoryObj, ResourceStrings.GetString(47258))
    {
        InitConversion();
        InitDbMapping();
    }

    private void InitConversion()
    {
        AddColumn(ResourceStrings.GetString(47244), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(47330), EaDbDataType.String, true);

        AddColumnWithDefault(ResourceStrings.GetString(47347), EaDbDataType.String, true, ResourceStrings.GetString(47337));

        // The last column is the only one here with a reference name, and it has an empty default.
        // It passes false where the three columns before it pass true.
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(47235), EaDbDataType.String, ResourceStrings.GetString(47353), false, "");
    }

    private void InitDbMapping()
    {
        // The secondary map targets ProviderName, the table name passed to the base constructor.
        // It types its column as Integer, while every primary column here is String.
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(47324), EaDbDataType.Integer, ResourceStrings.GetString(47299), false);
    }

    /// <summary>
    /// One condition only, matching on the container's GUID; the tableName argument is not used.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        var condition = new EaDbCondition
        {
            Column = ResourceStrings.GetString(47935),
            Columntype = EaDbDataType.String,
            TableName = ProviderName,
            Value = properties.IdContainer.Guid,
        };
        return new List<EaDbCondition>() { condition };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool hasConditionOnRow)
    {
        // A GUID column is added through AddGuidColumn only when no condition matches an existing
        // row; matched rows get no extra column.
        if (!hasConditionOnRow)
        {
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(47914));
        }
    }
}
