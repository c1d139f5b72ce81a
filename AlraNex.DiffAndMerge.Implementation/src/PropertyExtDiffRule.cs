/*
 * Compares PropertyKind and OwningClassifier of an extended property between base and modified
 * objects. The DiffEntryItem from the first check is passed into the second, and the second's
 * result is returned.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class PropertyExtDiffRule : AbstractDiffRule<IMyPropertyExt>
{
   public PropertyExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyPropertyExt baseObj, IMyPropertyExt modObj, ICollection<InformationEntry> undetailedInformation)
   {
      // Both checks share undetailedInformation, so extra details from either end up in the
      // caller's collection.
      compareResult = CheckPropertySave(compareResult, "PropertyKind", baseObj, modObj, o => o.PropertyKind, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "OwningClassifier", baseObj, modObj, o => o.OwningClassifier, undetailedInformation); 
      return compareResult;
   }
}
