/*
 * Loads element rows from the database when constructed and indexes them, so element and property
 * write tasks can be matched against those rows. The constructor passes AddRecord to the SQL
 * factory as its reader callback, and that callback fills the inherited Relations.
 */
using System.Data;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>
/// Database mapping implementation for element records.
/// </summary>
internal class ElementWriteMap : WriteMapBase
{
    public ElementWriteMap(ISqlFactory sqlFactory)
    {
        sqlFactory.ExecuteQueryReadingFunc(ResourceStrings.GetString(39837), AddRecord);
    }

    public override string Uri { get => ResourceStrings.GetString(39929); }

    private ElementKey GetKey(IElementWriteTask writeTask) =>
        new ElementKey()
        {
            Id = writeTask.IntermediateObject.Identifier.Id
        };

    /// <summary>
    /// Property tasks use the owning object's GUID as the key. This overrides the base default,
    /// which never matches.
    /// </summary>
    private ElementKey GetKey(IPropertyWriteTask writeTask) =>
        new ElementKey()
        {
            Id = writeTask.IntermediateObjectGuid.Id
        };

    public override ElementKey2 CreateKey(IElementWriteTask writeTask) => GetKey(writeTask);

    public override ElementKey2 CreateKey(IPropertyWriteTask writeTask) => GetKey(writeTask);

    public override IConstraintRecord CreateRecord(IElementWriteTask writeTask)
    {
        var key = GetKey(writeTask);

        return new ElementValue()
        {
            Value = key.Id
        };
    }

    private void AddRecord(IDataReader dataReader)
    {
        var name = dataReader[ResourceStrings.GetString(39911)].ToInvariantString();

        var id = GuidGenerator.GetGuid(ResourceStrings.GetString(39899), name);

        var value = new ElementValue()
        {
            Value = name
        };

        // ElementKey is a record struct, so a task key with an equal Id finds this entry. The
        // indexer creates the list on first use, and repeated names append to it.
        Relations[new ElementKey() { Id = id }].Add(value);
    }
}
