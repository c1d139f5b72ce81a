/*
 * Table entry storing one integer Value for an identifier, defaulting to -1 when only the
 * identifier is passed.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class SizeEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Value = -1;
  public SizeEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  public SizeEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argValue)
  : base(id)
  {
    Value = argValue;
  }
}
