/*
 * Compares two intervals on their Max and Min value specifications. Max is checked first, and that
 * check's returned entry is passed into the Min check, whose result is returned.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class IntervalRule : AbstractDiffRule<IMyInterval>
{
    /// <summary>
    /// The logger factory is only forwarded to the base rule; this class keeps no state of its own.
    /// </summary>
    public IntervalRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyInterval baseVal, IMyInterval changedVal, ICollection<InformationEntry> messages)
	{
        diffEntry = CheckPropertySave<IMyValueSpecification>(diffEntry, "Max", baseVal, changedVal, x => x.Max, messages);

		diffEntry = CheckPropertySave<IMyValueSpecification>(diffEntry, "Min", baseVal, changedVal, x => x.Min, messages);
		return diffEntry;
	}

}
