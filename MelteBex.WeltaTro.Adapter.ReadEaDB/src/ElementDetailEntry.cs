/*
 * Table entry holding an identifier, eight integers and a hidden flag.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class ElementDetailEntry : MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableEntryBase
{
  /// <summary>
  /// Unlike the other integers, Rank has no -1 initializer, so the id-only constructor leaves it at
  /// 0 and IsHidden at false.
  /// </summary>
  internal int Rank;
  internal bool IsHidden;
  internal int Left = -1;
  internal int Top = -1;
  internal int Right = -1;
  internal int Bottom = -1;
  internal int Depth = -1;
  internal int Weight = -1;
  internal int Height = -1;
  internal ElementDetailEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id)
  : base(id)
  {
  }
  /// <summary>
  /// Rank sits between Depth and Weight in the argument list, not where it is declared.
  /// </summary>
  internal ElementDetailEntry(MelteBex.DataModels.WeltaTro.MetaData.Identifier id, int argLeft, int argTop, int argRight, int argBottom, int argDepth, int argRank, int argWeight, int argHeight, bool argIsHidden)
  : base(id)
  {
    Left = argLeft;
    Top = argTop;
    Right = argRight;
    Bottom = argBottom;
    Depth = argDepth;
    Rank = argRank;
    Weight = argWeight;
    Height = argHeight;
    IsHidden = argIsHidden;
  }
}
