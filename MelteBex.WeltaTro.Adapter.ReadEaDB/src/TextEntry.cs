/*
 * Table entry holding a text for an identifier. Text starts as an empty string, but the second
 * constructor stores whatever it is given, null included.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class TextEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal string Text = "";
  public TextEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier referenceId)
  : base(referenceId)
  {
  }
  public TextEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier referenceId, string content)
  : base(referenceId)
  {
    Text = content;
  }
}
