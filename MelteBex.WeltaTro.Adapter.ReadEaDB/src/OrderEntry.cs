using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

/// <summary>
/// Table entry holding two integers, First and Second, for an identifier; both stay -1 unless the
/// three-argument constructor sets them.
/// </summary>
internal sealed class OrderEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int First = -1;
  internal int Second = -1;
  internal OrderEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  internal OrderEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argFirst, int argSecond)
  : base(id)
  {
    First = argFirst;
    Second = argSecond;
  }
}
