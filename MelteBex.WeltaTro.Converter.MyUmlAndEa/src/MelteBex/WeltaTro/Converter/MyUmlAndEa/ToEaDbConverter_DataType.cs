/*
 * Maps a UML data type to a ProductionWeltaTroElement of type DataType with object type "Class",
 * and reports success.
 */
using MelteBex.DataModels.EaDb;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_DataType(Conversion.ToEaDBConversionData data)
      {
         data.Table = EaTable.ProductionWeltaTroElement;
         data.Type = AllEaTypes.DataType;
         data.ObjectType = "Class";
         return true;
      }
   }
}
