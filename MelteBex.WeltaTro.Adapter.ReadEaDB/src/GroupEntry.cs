/*
 * Table entry storing one integer Value for an identifier, left at -1 by the constructor that
 * takes only the identifier.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class GroupEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Value = -1;
  public GroupEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  public GroupEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argValue)
  : base(id)
  {
    Value = argValue;
  }
}
