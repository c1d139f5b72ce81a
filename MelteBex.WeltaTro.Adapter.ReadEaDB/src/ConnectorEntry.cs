/*
 * Table entry holding four integer keys for an identifier; the id-only constructor leaves each of
 * them at -1.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class ConnectorEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int Index = -1;
  internal int Parent = -1;
  internal int Prefix = -1;
  internal int Suffix = -1;
  internal ConnectorEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  /// <summary>
  /// Arguments map one-to-one onto Index, Parent, Prefix and Suffix, in that order.
  /// </summary>
  internal ConnectorEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argIndex, int argParent, int argPrefix, int argSuffix)
  : base(id)
  {
    Index = argIndex;
    Parent = argParent;
    Prefix = argPrefix;
    Suffix = argSuffix;
  }
}
