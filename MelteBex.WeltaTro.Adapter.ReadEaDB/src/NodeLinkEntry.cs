/*
 * Table entry holding Owner, Target and Label integers for an identifier. The full constructor
 * sets them in that order, and the id-only constructor leaves each at -1.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class NodeLinkEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Owner = -1;
  internal int Target = -1;
  internal int Label = -1;
  internal NodeLinkEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  internal NodeLinkEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argOwner, int argTarget, int argLabel)
  : base(id)
  {
    Owner = argOwner;
    Target = argTarget;
    Label = argLabel;
  }
}
