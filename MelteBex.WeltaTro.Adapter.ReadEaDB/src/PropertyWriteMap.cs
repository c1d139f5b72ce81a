/*
 * Loads property rows when constructed and indexes them by an identifier generated from each row's
 * value. Element and property write tasks both key on the intermediate object's GUID, so either
 * kind of task looks up the same stored rows.
 */
using System.Data;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>
/// Database mapping implementation for property records.
/// </summary>
internal class PropertyWriteMap : WriteMapBase
{
    public override string Uri { get => ResourceStrings.GetString(39077); }

    private PropertyKey GetKey(IElementWriteTask writeTask)
    {
        var id = writeTask.IntermediateObjectGuid.Id;

        return new PropertyKey() { Id = id };
    }

    private PropertyKey GetKey(IPropertyWriteTask writeTask)
    {
        var id = writeTask.IntermediateObjectGuid.Id;

        return new PropertyKey() { Id = id };
    }

    public override ElementKey2 CreateKey(IPropertyWriteTask writeTask) => GetKey(writeTask);

    public override ElementKey2 CreateKey(IElementWriteTask writeTask) => GetKey(writeTask);

    public override IConstraintRecord CreateRecord(IElementWriteTask writeTask)
    {
        var key = GetKey(writeTask);

        // The record holds the task's GUID itself, not a value read from a row.
        return new PropertyValue()
        {
            Value = key.Id
        };
    }

    public PropertyWriteMap(ISqlFactory sqlFactory)
    {
        sqlFactory.ExecuteQueryReadingFunc(ResourceStrings.GetString(39066), AddRecord);
    }

    private void AddRecord(IDataReader dataReader)
    {
        var value = new PropertyValue()
        {
            Value = dataReader[ResourceStrings.GetString(39154)].ToInvariantString()
        };

        // A task finds this row only when its object GUID equals the id generated from the row
        // value. Rows with the same value share one list.
        var key = GuidGenerator.GetGuid(value.Value, ResourceStrings.GetString(39165));

        Relations[new PropertyKey() { Id = key }].Add(value);
    }
}
