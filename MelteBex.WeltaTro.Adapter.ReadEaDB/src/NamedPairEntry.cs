/*
 * Table entry holding a name and an alias for an identifier; note that the constructor takes the
 * name before the alias.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class NamedPairEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal string Alias;
  internal string Name;
  internal NamedPairEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier forIdentifier, string name, string alias)
  : base(forIdentifier)
  {
    Alias = alias;
    Name = name;
  }
}
