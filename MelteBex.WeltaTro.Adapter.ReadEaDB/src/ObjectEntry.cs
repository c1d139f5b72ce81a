/*
 * Table entry holding an integer Kind for an identifier; ObjectLoader fills Kind from each row and
 * treats 0 or -1 as no target.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class ObjectEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Kind = -1;
  internal ObjectEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  internal ObjectEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argKind)
  : base(id)
  {
    Kind = argKind;
  }
}
