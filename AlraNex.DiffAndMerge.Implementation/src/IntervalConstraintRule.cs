/*
 * Compares two interval constraints on one property, Specification. It is read from each side as
 * an IMyInterval and checked by the inherited CheckPropertySave, whose returned entry is returned
 * unchanged.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class IntervalConstraintRule : AbstractDiffRule<IMyIntervalConstraint>
{
    /// <summary>
    /// The logger factory is only forwarded to the base rule; nothing is stored here.
    /// </summary>
    public IntervalConstraintRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyIntervalConstraint baseVal, IMyIntervalConstraint changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<IMyInterval>(diffEntry, "Specification", baseVal, changedVal, x => x.Specification, messages);
		return diffEntry;
	}

}
