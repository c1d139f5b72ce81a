/*
 * Compares three properties of an activity between base and modified objects. One DiffEntryItem is
 * threaded through the inherited checks, so each check receives the result of the one before it.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

internal class ActivityDiffRule : AbstractDiffRule<IMyActivity>
{
   public ActivityDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyActivity baseObj, IMyActivity modObj, ICollection<InformationEntry> undetailedInformation)
   {
      compareResult = CheckPropertySave(compareResult, "IsReadOnly", baseObj, modObj, o => o.IsReadOnly, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "IsSingleExecution", baseObj, modObj, o => o.IsSingleExecution, undetailedInformation); 
      // Specification is read through an explicit IMyBehavior cast, which throws
      // InvalidCastException at run time if the object does not implement that interface.
      compareResult = CheckPropertySave(compareResult, "Specification", baseObj, modObj, o => ((IMyBehavior)o).Specification, undetailedInformation); 
      return compareResult;
   }
}
