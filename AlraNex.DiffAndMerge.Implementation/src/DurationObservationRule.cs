/*
 * Compares two duration observations on four properties: First, FirstEvent, Second and
 * SecondEvent. It chains inherited CheckPropertySave calls through a single diff entry.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

sealed class DurationObservationRule : AbstractDiffRule<IMyDurationObservation>
{
    public DurationObservationRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyDurationObservation baseVal, IMyDurationObservation changedVal, ICollection<InformationEntry> messages)
	{
		// The two flags are checked as bool and the two events as IMyNamedElement, in
		// first-then-second order. Every call receives the entry that the previous call returned.
		diffEntry = CheckPropertySave<bool>(diffEntry, "First", baseVal, changedVal, x => x.First, messages);
		diffEntry = CheckPropertySave<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement>(diffEntry, "FirstEvent", baseVal, changedVal, x => x.FirstEvent, messages);
		diffEntry = CheckPropertySave<bool>(diffEntry, "Second", baseVal, changedVal, x => x.Second, messages);
		diffEntry = CheckPropertySave<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement>(diffEntry, "SecondEvent", baseVal, changedVal, x => x.SecondEvent, messages);
		return diffEntry;
	}

}
