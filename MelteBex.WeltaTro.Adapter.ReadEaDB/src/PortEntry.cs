/*
 * Table entry holding Rank, Left and Right integers for an identifier. The full constructor sets
 * them in that order, and the short one leaves each at -1.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class PortEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Rank = -1;
  internal int Left = -1;
  internal int Right = -1;
  internal PortEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  internal PortEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argRank, int argLeft, int argRight)
  : base(id)
  {
    Rank = argRank;
    Left = argLeft;
    Right = argRight;
  }
}
