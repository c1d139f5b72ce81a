/*
 * Compares two IMyRemoveVariableValueAction instances on RemoveAt and then IsRemoveDuplicates
 * through CheckPropertySave. It threads the DiffEntryItem from the first call into the second and
 * returns it.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class RemoveVariableValueActionDiffRule : AbstractDiffRule<IMyRemoveVariableValueAction>
{
    public RemoveVariableValueActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyRemoveVariableValueAction left, IMyRemoveVariableValueAction right, ICollection<InformationEntry> infoEntries)
    {
        // The order here is RemoveAt first, the reverse of the structural-feature remove rule;
        // each call still reassigns current.
        current = CheckPropertySave(current, "RemoveAt", left, right, x => x.RemoveAt, infoEntries);
        current = CheckPropertySave(current, "IsRemoveDuplicates", left, right, x => x.IsRemoveDuplicates, infoEntries);
        return current;
    }
}
