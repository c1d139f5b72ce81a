/*
 * Maps a central buffer node onto an object row of type atEvent with the CentralBufferNode object
 * type. Nothing else is set, and it always succeeds.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using Dprop = MelteBex.DataModels.EaDb.AllEaTypes;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_CentralBufferNode(ToEaDBConversionData data)
      {
         data.Table = EaTable.Object;
         data.Type = Dprop.atEvent;
         data.ObjectType = EaStrings.CentralBufferNode;
         return true;
      }
   }
}
