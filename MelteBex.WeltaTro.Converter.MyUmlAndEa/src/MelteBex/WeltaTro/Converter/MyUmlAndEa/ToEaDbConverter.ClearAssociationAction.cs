/*
 * Delegates to Convert_Action and reports success regardless of its result.
 */
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_ClearAssociationAction(Conversion.ToEaDBConversionData data)
      {
         Convert_Action(data);
         return true;
      }
   }
}
