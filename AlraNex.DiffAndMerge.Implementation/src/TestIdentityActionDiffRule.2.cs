/*
 * Compares two IMyTestIdentityAction instances on First, Second and Result, in that order. Each
 * goes through CheckPropertySave, and the returned DiffEntryItem is chained from one check into
 * the next.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class TestIdentityActionDiffRule : AbstractDiffRule<IMyTestIdentityAction>
{
    public TestIdentityActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyTestIdentityAction left, IMyTestIdentityAction right, ICollection<InformationEntry> infoEntries)
    {
        // All three checks hand over the same left, right and infoEntries; only the label and the
        // selector change.
        current = CheckPropertySave(current, "First", left, right, x => x.First, infoEntries);
        current = CheckPropertySave(current, "Second", left, right, x => x.Second, infoEntries);
        current = CheckPropertySave(current, "Result", left, right, x => x.Result, infoEntries);
        return current;
    }
}
