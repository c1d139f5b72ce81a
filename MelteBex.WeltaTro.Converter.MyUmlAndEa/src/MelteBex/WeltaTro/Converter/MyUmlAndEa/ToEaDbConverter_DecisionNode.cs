/*
 * Maps a decision node to a ProductionWeltaTroElement of type DecisionObject with object type
 * "Activity", and reports success.
 */
using MelteBex.DataModels.EaDb;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_DecisionNode(Conversion.ToEaDBConversionData data)
      {
         data.Table = EaTable.ProductionWeltaTroElement;
         data.Type = AllEaTypes.DecisionObject;
         data.ObjectType = "Activity";
         return true;
      }
   }
}
