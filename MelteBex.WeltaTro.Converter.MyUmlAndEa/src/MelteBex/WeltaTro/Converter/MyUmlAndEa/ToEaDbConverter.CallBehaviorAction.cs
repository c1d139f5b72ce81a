/*
 * Keeps the action's outgoing reference that starts at its own identifier, renamed to the behavior
 * reference name. Without one, nothing is added. SingleOrDefault throws if several match.
 */
using System.Linq;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Properties;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   // ReSharper disable once UnusedMember.Global
   public partial class ToEaDbConverter
   {
      protected override bool Convert_CallBehaviorAction(ToEaDBConversionData data)
      {
         var prevRef = data.OutReferences.SingleOrDefault(tr => tr.Source == data.Identifier);
         if (prevRef != null)
         {
            data.ConvertedReferences.Add(new IntermediateReference(prevRef.Source, prevRef.Target, Resources.RefNameBehavior));
         }

         return true;
      }
   }
}
