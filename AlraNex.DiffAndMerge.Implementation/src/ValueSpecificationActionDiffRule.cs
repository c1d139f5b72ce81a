/*
 * Compares two IMyValueSpecificationAction instances on Result and then Value via
 * CheckPropertySave, feeding the DiffEntryItem from one call into the next and returning the final
 * one.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

internal class ValueSpecificationActionDiffRule : AbstractDiffRule<IMyValueSpecificationAction>
{
    public ValueSpecificationActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyValueSpecificationAction left, IMyValueSpecificationAction right, ICollection<InformationEntry> infoEntries)
    {
        current = CheckPropertySave(current, "Result", left, right, x => x.Result, infoEntries);
        // Receives current as returned by the Result check above, so moving this line before that
        // one changes which item each check starts from.
        current = CheckPropertySave(current, "Value", left, right, x => x.Value, infoEntries);
        return current;
    }
}
