/*
 * Compares two IMyReadIsClassifiedObjectAction instances over four properties, Classifier,
 * IsDirect, Object and Result, in that order. Each goes through CheckPropertySave with the same
 * infoEntries collection, and the DiffEntryItem is chained from call to call.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class ReadIsClassifiedObjectActionDiffRule : AbstractDiffRule<IMyReadIsClassifiedObjectAction>
{
    public ReadIsClassifiedObjectActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyReadIsClassifiedObjectAction left, IMyReadIsClassifiedObjectAction right, ICollection<InformationEntry> infoEntries)
    {
        // The string argument labels the property that the lambda reads from both left and right,
        // so keep the two in step when adding a property.
        current = CheckPropertySave(current, "Classifier", left, right, x => x.Classifier, infoEntries);
        current = CheckPropertySave(current, "IsDirect", left, right, x => x.IsDirect, infoEntries);
        current = CheckPropertySave(current, "Object", left, right, x => x.Object, infoEntries);
        current = CheckPropertySave(current, "Result", left, right, x => x.Result, infoEntries);
        return current;
    }
}
