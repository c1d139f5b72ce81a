/*
 * Compares two IMySendSignalAction instances on Signal and then Target via CheckPropertySave,
 * chaining the DiffEntryItem between the calls and returning the last one.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

internal class SendSignalActionDiffRule : AbstractDiffRule<IMySendSignalAction>
{
    public SendSignalActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMySendSignalAction left, IMySendSignalAction right, ICollection<InformationEntry> infoEntries)
    {
        // Both checks share infoEntries, so anything the base rule adds there for either property
        // lands in the same caller-owned collection.
        current = CheckPropertySave(current, "Signal", left, right, x => x.Signal, infoEntries);
        current = CheckPropertySave(current, "Target", left, right, x => x.Target, infoEntries);
        return current;
    }
}
