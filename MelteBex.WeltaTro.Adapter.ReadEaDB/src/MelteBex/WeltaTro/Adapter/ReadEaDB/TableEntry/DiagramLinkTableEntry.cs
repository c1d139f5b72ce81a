/*
 * Public table entry storing three integer keys for an identifier, with two read-only properties
 * that expose TargetKey and LinkKey under other names.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
public sealed class DiagramLinkTableEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  internal int SourceKey = -1;
  internal int TargetKey = -1;
  internal int LinkKey = -1;
  /// <summary>SourceKey is the link's own id, TargetKey its diagram, LinkKey its connector.</summary>
  internal int DiagramId => TargetKey;
  /// <summary>
  /// Computed on each read, so ObjectId follows any later change to LinkKey, as DiagramId does to
  /// TargetKey.
  /// </summary>
  internal int ObjectId => LinkKey;
  internal DiagramLinkTableEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier guid)
  : base(guid)
  {
  }
  internal DiagramLinkTableEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier guid, int argSourceKey, int argTargetKey, int argLinkKey)
  : base(guid)
  {
    SourceKey = argSourceKey;
    TargetKey = argTargetKey;
    LinkKey = argLinkKey;
  }
}
