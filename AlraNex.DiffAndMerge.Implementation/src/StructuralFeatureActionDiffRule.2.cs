/*
 * Compares two IMyStructuralFeatureAction instances on Object and then StructuralFeature through
 * CheckPropertySave. Each call takes the DiffEntryItem returned by the previous step, and the last
 * one is returned.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class StructuralFeatureActionDiffRule : AbstractDiffRule<IMyStructuralFeatureAction>
{
    public StructuralFeatureActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyStructuralFeatureAction left, IMyStructuralFeatureAction right, ICollection<InformationEntry> infoEntries)
    {
        current = CheckPropertySave(current, "Object", left, right, x => x.Object, infoEntries);
        // Starts from the item the Object check returned; without the reassignment of current on
        // the previous line, that result would be lost here.
        current = CheckPropertySave(current, "StructuralFeature", left, right, x => x.StructuralFeature, infoEntries);
        return current;
    }
}
