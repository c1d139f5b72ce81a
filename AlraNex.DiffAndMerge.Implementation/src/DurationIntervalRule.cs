/*
 * Compares a base and a changed duration interval on their Min and Max durations. Each check goes
 * through the inherited CheckPropertySave. The diff entry returned by the first check is passed
 * into the second, and the second one's result is returned.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

sealed class DurationIntervalRule : AbstractDiffRule<IMyDurationInterval>
{
    public DurationIntervalRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyDurationInterval baseVal, IMyDurationInterval changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<IMyDuration>(diffEntry, "Min", baseVal, changedVal, x => x.Min, messages);

		diffEntry = CheckPropertySave<IMyDuration>(diffEntry, "Max", baseVal, changedVal, x => x.Max, messages);

        return diffEntry;
	}

}
