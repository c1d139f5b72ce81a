/*
 * Table entry holding Start, Middle and End integers for an identifier. The full constructor sets
 * them in that order; otherwise each remains -1.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class TripleLinkEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Start = -1;
  internal int Middle = -1;
  internal int End = -1;
  internal TripleLinkEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  internal TripleLinkEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argStart, int argMiddle, int argEnd)
  : base(id)
  {
    Start = argStart;
    Middle = argMiddle;
    End = argEnd;
  }
}
