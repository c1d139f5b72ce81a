/*
 * Keeps the action's outgoing reference, if any, renamed to the procedure reference name. It then
 * passes data to ConvertToRef with the activity reference name and OpaqueBehaviorB.
 * SingleOrDefault throws when several outgoing references start at this action.
 */
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Properties;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_CallOperationAction(ToEaDBConversionData data)
      {
         var prevRef = data.OutReferences.SingleOrDefault(tr => tr.Source == data.Identifier);
         if (prevRef != null)
         {
            data.ConvertedReferences.Add(new IntermediateReference(prevRef.Source, prevRef.Target, Resources.RefNameProcedure));
         }

         ConvertToRef(data, Resources.RefNameActivity, Resources.OpaqueBehaviorB);

         return true;
      }
   }
}
