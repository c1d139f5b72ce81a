/*
 * Compares two durations on their Observations and Expression. The diff entry is threaded through
 * both checks, and the result of the last check is returned.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

sealed class DurationRule : AbstractDiffRule<IMyDuration>
{
    public DurationRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyDuration baseVal, IMyDuration changedVal, ICollection<InformationEntry> messages)
    {
        // Observations is a collection of named elements, so it goes through the enumerable
        // variant of the check rather than CheckPropertySave.
        diffEntry = CheckPropertySaveEnumerableIMyNamedElement(diffEntry, "Observations", baseVal, changedVal, x => x.Observations, messages);


		diffEntry = CheckPropertySave<IMyValueSpecification>(diffEntry, "Expression", baseVal, changedVal, x => x.Expression, messages);
		return diffEntry;
	}

}
