/*
 * Table entry holding a single integer Value for an identifier; the short constructor leaves it at
 * -1.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class StyleEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Value = -1;
  internal StyleEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  internal StyleEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argValue)
  : base(id)
  {
    Value = argValue;
  }
}
