/*
 * Loads link rows when constructed and indexes them by their source and target pair. AddRecord is
 * given to the SQL factory as its reader callback and stores each row as a LinkValue. Element
 * tasks are turned into the same pair by reading two properties of the intermediate object.
 * Property tasks get the base key, which never matches.
 */
using MelteBex.WeltaTro.Adapters;
using System.Data;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>
/// Database mapping implementation for link records between a source and a target.
/// </summary>
internal class LinkWriteMap : WriteMapBase
{
    public override string Uri { get => ResourceStrings.GetString(39442); }

    private LinkKey GetKey(IElementWriteTask writeTask)
    {
        // Both ids are lowered here and in AddRecord, so a task and a row whose ids differ only in
        // case give equal LinkKey values, for example "ABC" and "abc".
        var sourceId = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(39428), ResourceStrings.GetString(39545), null).ToLowerInvariant();
        var targetId = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(39540), ResourceStrings.GetString(39545), null).ToLowerInvariant();

        return new LinkKey()
        {
            SourceId = sourceId,
            TargetId = targetId
        };
    }

    public override ElementKey2 CreateKey(IElementWriteTask writeTask) => GetKey(writeTask);

    public override IConstraintRecord CreateRecord(IElementWriteTask writeTask)
    {
        var key = GetKey(writeTask);

        // The record value comes from a further property, with the object's own identifier passed
        // as the default.
        return new LinkValue()
        {
            Value = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(39530), ResourceStrings.GetString(39522), writeTask.IntermediateObject.Identifier.Id),
            SourceId = key.SourceId,
            TargetId = key.TargetId
        };
    }

    public LinkWriteMap(ISqlFactory sqlFactory)
    {
        sqlFactory.ExecuteQueryReadingFunc(ResourceStrings.GetString(39497), AddRecord);
    }

    private void AddRecord(IDataReader dataReader)
    {
        var value = new LinkValue()
        {
            Value = dataReader[ResourceStrings.GetString(39664)].ToInvariantString(),
            SourceId = dataReader[ResourceStrings.GetString(39649)].ToInvariantString().ToLowerInvariant(),
            TargetId = dataReader[ResourceStrings.GetString(39557)].ToInvariantString().ToLowerInvariant()
        };

        // The key is built from the stored value's own fields, so LinkKey.Matches holds for every
        // row in this list. Rows with the same pair append to it.
        Relations[new LinkKey()
        {
            SourceId = value.SourceId,
            TargetId = value.TargetId
        }].Add(value);
    }
}
