/*
 * Compares two IMyRemoveStructuralFeatureValueAction instances on IsRemoveDuplicates and then
 * RemoveAt, each through CheckPropertySave. The DiffEntryItem returned by the first check is
 * passed into the second.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class RemoveStructuralFeatureValueActionDiffRule : AbstractDiffRule<IMyRemoveStructuralFeatureValueAction>
{
    public RemoveStructuralFeatureValueActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyRemoveStructuralFeatureValueAction left, IMyRemoveStructuralFeatureValueAction right, ICollection<InformationEntry> infoEntries)
    {
        current = CheckPropertySave(current, "IsRemoveDuplicates", left, right, x => x.IsRemoveDuplicates, infoEntries);
        // Runs after the IsRemoveDuplicates check and starts from the item it returned, so the
        // order of these two calls sets the order in which they receive current.
        current = CheckPropertySave(current, "RemoveAt", left, right, x => x.RemoveAt, infoEntries);
        return current;
    }
}
