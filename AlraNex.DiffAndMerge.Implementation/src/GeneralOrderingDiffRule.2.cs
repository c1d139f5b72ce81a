/*
 * Compares two general orderings on their Before and After references, threading one diff entry
 * through two base-class checks and returning the final entry.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal sealed class GeneralOrderingDiffRule : AbstractDiffRule<IMyGeneralOrdering>
{
    public GeneralOrderingDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyGeneralOrdering leftObject, IMyGeneralOrdering rightObject, ICollection<InformationEntry> infoList)
    {
        // Before is checked first, so its result is the entry the After check starts from.
        diffResult = CheckPropertySave(diffResult, "Before", leftObject, rightObject, x => x.Before, infoList);
        diffResult = CheckPropertySave(diffResult, "After", leftObject, rightObject, x => x.After, infoList);
        return diffResult;
    }
}
