/*
 * Compares a slot's DefiningFeature and Values between base and modified objects. The
 * DiffEntryItem is chained, so the Values check starts from the result of the DefiningFeature
 * check.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class SlotDiffRule : AbstractDiffRule<IMySlot>
{
   public SlotDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMySlot baseObj, IMySlot modObj, ICollection<InformationEntry> undetailedInformation)
   {
      compareResult = CheckPropertySave(compareResult, "DefiningFeature", baseObj, modObj, o => o.DefiningFeature, undetailedInformation); 
      // Values goes through the general check, not the enumerable named-element variant that other
      // rules use for collections.
      compareResult = CheckPropertySave(compareResult, "Values", baseObj, modObj, o => o.Values, undetailedInformation); 
      return compareResult;
   }
}
