/*
 * Compares the FirstEvent and SecondEvent properties of two IMyDurationConstraint objects in turn,
 * using the base helper and its chained diff entry item.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

/// <summary>
/// Diff rule for IMyDurationConstraint
/// </summary>
internal class DurationConstraintDiffRule : AbstractDiffRule<IMyDurationConstraint>
{
	public DurationConstraintDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyDurationConstraint left, IMyDurationConstraint right, ICollection<InformationEntry> informationEntries)
	{
		// The two events are checked separately and in a fixed order, and each check starts from
		// the item left by the check before it.
		diffEntryItem = CheckPropertySave(diffEntryItem, "FirstEvent", left, right, myDurationConstraint => myDurationConstraint.FirstEvent, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "SecondEvent", left, right, myDurationConstraint => myDurationConstraint.SecondEvent, informationEntries);
		return diffEntryItem;
	}
}
