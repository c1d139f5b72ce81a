/*
 * Compares the Type of a typed element between base and modified objects through one inherited
 * check, and returns the DiffEntryItem that check produces.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class TypedElementDiffRule : AbstractDiffRule<IMyTypedElement>
{
   public TypedElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyTypedElement baseObj, IMyTypedElement modObj, ICollection<InformationEntry> undetailedInformation)
   {
      // The string "Type" is the name this check is given for the property, matching the member
      // the lambda selects.
      compareResult = CheckPropertySave(compareResult, "Type", baseObj, modObj, o => o.Type, undetailedInformation); 
      return compareResult;
   }
}
