/*
 * Table entry holding one integer Value next to an identifier; the value remains -1 unless the
 * two-argument constructor provides it.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class SimpleIdEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Value = -1;
  public SimpleIdEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  public SimpleIdEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argValue)
  : base(id)
  {
    Value = argValue;
  }
}
