/*
 * Compares two IMyReadExtentAction instances property by property through the base rule's
 * CheckPropertySave, first Classifier and then Result, feeding the DiffEntryItem each call returns
 * into the next.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class ReadExtentActionDiffRule : AbstractDiffRule<IMyReadExtentAction>
{
    public ReadExtentActionDiffRule(ILoggerFactory factory)
    : base(factory)
    { }

    public override DiffEntryItem Diff(DiffEntryItem current, IMyReadExtentAction left, IMyReadExtentAction right, ICollection<InformationEntry> infoEntries)
    {
        // Reassigning current matters here: the Result check receives whatever this Classifier
        // check returned, so dropping the assignment would lose that result.
        current = CheckPropertySave(current, "Classifier", left, right, x => x.Classifier, infoEntries);
        current = CheckPropertySave(current, "Result", left, right, x => x.Result, infoEntries);
        return current;
    }
}
