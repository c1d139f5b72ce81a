/*
 * Delegates to ConvertObjectAction with two flow description texts for a create-link-object
 * action, one for flow into the link and one for flow out of it, and reports success.
 */
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_CreateLinkObjectAction(Conversion.ToEaDBConversionData data)
      {
         ConvertObjectAction(data, "Object flow comes into the link", "Object flow goes out of the link");
         return true;
      }
   }
}
