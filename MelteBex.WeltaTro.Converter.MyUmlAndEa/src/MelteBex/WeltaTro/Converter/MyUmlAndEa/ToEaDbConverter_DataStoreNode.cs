/*
 * Maps a data store node to a ProductionWeltaTroElement of type DataStore with object type
 * "Activity". It sets the Classifier_Template meta info to the boundary-class activity object
 * template.
 */
using MelteBex.DataModels.EaDb;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_DataStoreNode(Conversion.ToEaDBConversionData data)
      {
         data.Table = EaTable.ProductionWeltaTroElement;
         data.Type = AllEaTypes.DataStore;
         data.ObjectType = "Activity";
         data.New.SetMetaInfo("Classifier_Template","CActivityObjectAction_BoundaryClass");
         return true;
      }
   }
}
