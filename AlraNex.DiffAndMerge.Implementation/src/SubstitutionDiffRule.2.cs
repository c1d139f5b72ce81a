/*
 * Compares a substitution's Contract and SubstitutingClassifier references between base and
 * modified objects. The DiffEntryItem from the first check is fed into the second, the last result
 * is returned, and both checks share undetailedInformation.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class SubstitutionDiffRule : AbstractDiffRule<IMySubstitution>
{
   public SubstitutionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMySubstitution baseObj, IMySubstitution modObj, ICollection<InformationEntry> undetailedInformation)
   {
      // Each lambda only selects which property of an object the check reads.
      compareResult = CheckPropertySave(compareResult, "Contract", baseObj, modObj, o => o.Contract, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "SubstitutingClassifier", baseObj, modObj, o => o.SubstitutingClassifier, undetailedInformation); 
      return compareResult;
   }
}
