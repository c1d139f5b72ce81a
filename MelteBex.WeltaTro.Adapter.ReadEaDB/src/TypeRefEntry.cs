/*
 * Table entry holding an integer Kind for an identifier; the id-only constructor leaves Kind at
 * its -1 default.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class TypeRefEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Kind = -1;
  internal TypeRefEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  internal TypeRefEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argKind)
  : base(id)
  {
    Kind = argKind;
  }
}
