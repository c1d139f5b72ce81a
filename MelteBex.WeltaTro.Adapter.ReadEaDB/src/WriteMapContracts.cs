using System.Collections.Generic;
using MelteBex.WeltaTro.Adapters;

/// <summary>A row the write maps load from the database (a property, element or link value).</summary>
internal interface IConstraintRecord
{
    string Value { get; }
}

/// <summary>The key a write map files its rows under; each key kind decides which rows it matches.</summary>
internal interface ElementKey2
{
    bool Matches(IConstraintRecord rowData);
}

/// <summary>
/// A write map (WriteMapBase): rows already in the database, keyed per write task, so the writer can
/// give a task the identifier its row already has (UmlEaDbWriter.FixTask).
/// </summary>
internal interface IMapBase
{
    string Uri { get; }

    RelationStore Relations { get; }

    ElementKey2 CreateKey(IElementWriteTask writeTask);

    ElementKey2 CreateKey(IPropertyWriteTask writeTask);

    IConstraintRecord CreateRecord(IElementWriteTask writeTask);

    IEnumerable<IConstraintRecord> GetValues(ElementKey2 primaryKey);

    bool TryGetIdentifier(ElementKey2 primaryKey, out Identifier identifier);
}
