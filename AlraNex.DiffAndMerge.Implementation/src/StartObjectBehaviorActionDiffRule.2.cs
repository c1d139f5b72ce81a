/*
 * Compares only the Object property of two IMyStartObjectBehaviorAction instances with
 * CheckPropertySave and returns the DiffEntryItem from that single call.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class StartObjectBehaviorActionDiffRule : AbstractDiffRule<IMyStartObjectBehaviorAction>
{
    public StartObjectBehaviorActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyStartObjectBehaviorAction left, IMyStartObjectBehaviorAction right, ICollection<InformationEntry> infoEntries)
    {
        // The lambda reads Object from both left and right, and "Object" is the label given to
        // that comparison.
        current = CheckPropertySave(current, "Object", left, right, x => x.Object, infoEntries);
        return current;
    }
}
