/*
 * Compares only the Result property of two IMyReadStructuralFeatureAction instances through
 * CheckPropertySave and returns the item that call produces.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ReadStructuralFeatureActionDiffRule : AbstractDiffRule<IMyReadStructuralFeatureAction>
{
    public ReadStructuralFeatureActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyReadStructuralFeatureAction left, IMyReadStructuralFeatureAction right, ICollection<InformationEntry> infoEntries)
    {
        // The label "Result" and the selector must name the same property, because the label is
        // passed separately from the lambda.
        current = CheckPropertySave(current, "Result", left, right, x => x.Result, infoEntries);
        return current;
    }
}
