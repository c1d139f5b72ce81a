/*
 * Compares two signal events on the Signal each one refers to. The signal is read as IMySignal and
 * checked by CheckPropertySave, and the diff entry that call produces is returned.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class SignalEventRule : AbstractDiffRule<IMySignalEvent>
{
    public SignalEventRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMySignalEvent baseVal, IMySignalEvent changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<IMySignal>(diffEntry, "Signal", baseVal, changedVal, x => x.Signal, messages);
		return diffEntry;
	}

}
