/*
 * Assigns table EaTable.None and type ClassifierRole to a connector end, sets nothing else, and
 * reports success.
 */
using MelteBex.DataModels.EaDb;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_ConnectorEnd(Conversion.ToEaDBConversionData data)
      {
         data.Table = EaTable.None;
         data.Type = AllEaTypes.ClassifierRole;
         return true;
      }
   }
}
