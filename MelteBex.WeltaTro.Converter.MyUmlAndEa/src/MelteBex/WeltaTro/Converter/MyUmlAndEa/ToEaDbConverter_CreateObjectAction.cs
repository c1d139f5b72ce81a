/*
 * Delegates to ConvertObjectAction with the flow description texts for a create-object action, one
 * for outgoing flow and one for incoming flow, then reports success.
 */
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_CreateObjectAction(Conversion.ToEaDBConversionData data)
      {
         ConvertObjectAction(data, "Object flow comes out of the create object action", "Object flow goes into the create object action");
         return true;
      }
   }
}
