/*
 * Compares the FromAction property of an action input pin between a base and a modified model
 * object, passing both to the inherited check and returning the DiffEntryItem that check yields.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActionInputPinDiffRule : AbstractDiffRule<IMyActionInputPin>
{
   public ActionInputPinDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyActionInputPin baseObj, IMyActionInputPin modObj, ICollection<InformationEntry> undetailedInformation)
   {
      compareResult = CheckPropertySave(compareResult, "FromAction", baseObj, modObj, o => o.FromAction, undetailedInformation); 
      return compareResult;
   }
}
