/*
 * Maps a continuation to a ProductionWeltaTroElement of type ActivityFinalNode, tagged for an
 * ActivityDiagram, with object type "Toolbox".
 */
using MelteBex.DataModels.EaDb;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_Continuation(Conversion.ToEaDBConversionData data)
      {
         data.Table = EaTable.ProductionWeltaTroElement;
         data.Type = AllEaTypes.ActivityFinalNode;
         data.New.SetMetaInfo("DiagramType", "ActivityDiagram");
         data.ObjectType = "Toolbox";
         return true;
      }
   }
}
