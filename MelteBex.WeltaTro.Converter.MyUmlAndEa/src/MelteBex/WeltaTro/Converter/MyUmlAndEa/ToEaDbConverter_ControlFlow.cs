/*
 * Maps a control flow to an Association-table Collaboration connector of type "ControlFlow". Its
 * Notes take the referenced InstanceValue value-specification text.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_ControlFlow(Conversion.ToEaDBConversionData data)
      {
         data.Table = EaTable.Association;
         data.Type = AllEaTypes.Collaboration;
         data.ConnectorType = "ControlFlow";
         data.New.SetProperty("Notes", data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.InstanceValue));
         return true;
      }
   }
}
