/*
 * Compares the Result property of two IMyReadVariableAction instances via CheckPropertySave and
 * hands the resulting DiffEntryItem back to the caller.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ReadVariableActionDiffRule : AbstractDiffRule<IMyReadVariableAction>
{
    public ReadVariableActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    /// <summary>
    /// left and right are the two sides being compared, and infoEntries is passed straight through
    /// to the base check.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem current, IMyReadVariableAction left, IMyReadVariableAction right, ICollection<InformationEntry> infoEntries)
    {
        current = CheckPropertySave(current, "Result", left, right, x => x.Result, infoEntries);
        return current;
    }
}
