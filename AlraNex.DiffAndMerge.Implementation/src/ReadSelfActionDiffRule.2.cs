/*
 * Compares only the Result property of two IMyReadSelfAction instances via CheckPropertySave and
 * returns the DiffEntryItem that call gives back.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ReadSelfActionDiffRule : AbstractDiffRule<IMyReadSelfAction>
{
    public ReadSelfActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyReadSelfAction left, IMyReadSelfAction right, ICollection<InformationEntry> infoEntries)
    {
        // Further property checks belong before the return, each taking current and reassigning
        // it.
        current = CheckPropertySave(current, "Result", left, right, x => x.Result, infoEntries);
        return current;
    }
}
