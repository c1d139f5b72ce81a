/*
 * Compares the IsReadOnly flag of a structural feature between base and modified objects,
 * returning the DiffEntryItem from that single check.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class StructuralFeatureDiffRule : AbstractDiffRule<IMyStructuralFeature>
{
   /// <summary>
   /// The logger factory is only handed on to the base rule; this rule keeps no state of its own.
   /// </summary>
   public StructuralFeatureDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyStructuralFeature baseObj, IMyStructuralFeature modObj, ICollection<InformationEntry> undetailedInformation)
   {
      compareResult = CheckPropertySave(compareResult, "IsReadOnly", baseObj, modObj, o => o.IsReadOnly, undetailedInformation); 
      return compareResult;
   }
}
