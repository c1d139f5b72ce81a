/*
 * Sets the Activity UML type from the original's Activity property, with leading underscore
 * prefixes trimmed, and always succeeds.
 */
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_CallAction(ToEaDBConversionData data)
      {
         data.SetUmlType(EaDbConstants.Activity, data.Original.GetProperty(EaDbConstants.Activity).TrimPrefixes(new[] { "_" }));
         return true;
      }
   }
}
