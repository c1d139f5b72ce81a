/*
 * Table entry holding an identifier, a list of integers, a hidden flag and nine integer layout
 * values, each integer starting at -1.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class DiagramEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  /// <summary>
  /// These two fields have no initializer, so with the id-only constructor Ids stays null and
  /// IsHidden stays false.
  /// </summary>
  internal List<int> Ids;
  internal bool IsHidden;
  internal int Width = -1;
  internal int Kind = -1;
  internal int Order = -1;
  internal int Level = -1;
  internal int Offset = -1;
  internal int Span = -1;
  internal int Extent = -1;
  internal int Padding = -1;
  internal int Margin = -1;
  internal DiagramEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  /// <summary>
  /// Parameter order differs from field order: argExtent comes before argIds and argPadding before
  /// argIsHidden, so positional callers must follow this signature.
  /// </summary>
  internal DiagramEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argWidth, int argKind, int argOrder, int argLevel, int argOffset, int argSpan, int argExtent, System.Collections.Generic.List<int> argIds, int argPadding, bool argIsHidden, int argMargin)
  : base(id)
  {
    Width = argWidth;
    Kind = argKind;
    Order = argOrder;
    Level = argLevel;
    Offset = argOffset;
    Span = argSpan;
    Ids = argIds;
    Extent = argExtent;
    Padding = argPadding;
    IsHidden = argIsHidden;
    Margin = argMargin;
  }
}
