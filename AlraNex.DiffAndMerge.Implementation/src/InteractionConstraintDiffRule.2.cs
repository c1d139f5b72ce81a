/*
 * Compares two interaction constraints on MinInt and MaxInt, passing a diff entry through two
 * base-class checks in sequence and returning the last result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal sealed class InteractionConstraintDiffRule : AbstractDiffRule<IMyInteractionConstraint>
{
    public InteractionConstraintDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyInteractionConstraint leftObject, IMyInteractionConstraint rightObject, ICollection<InformationEntry> infoList)
    {
        // The string names the property and the lambda reads that same property from the left and
        // right objects.
        diffResult = CheckPropertySave(diffResult, "MinInt", leftObject, rightObject, x=> x.MinInt, infoList);
        diffResult = CheckPropertySave(diffResult, "MaxInt", leftObject, rightObject, x=> x.MaxInt, infoList);
        return diffResult;
    }
}
