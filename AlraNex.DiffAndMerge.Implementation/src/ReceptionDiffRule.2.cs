/*
 * Compares the Signal referenced by a reception between base and modified objects, returning the
 * DiffEntryItem produced by that single inherited check.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class ReceptionDiffRule : AbstractDiffRule<IMyReception>
{
   public ReceptionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyReception baseObj, IMyReception modObj, ICollection<InformationEntry> undetailedInformation)
   {
      // The caller receives the item the check returns, not necessarily the incoming one.
      compareResult = CheckPropertySave(compareResult, "Signal", baseObj, modObj, o => o.Signal, undetailedInformation); 
      return compareResult;
   }
}
