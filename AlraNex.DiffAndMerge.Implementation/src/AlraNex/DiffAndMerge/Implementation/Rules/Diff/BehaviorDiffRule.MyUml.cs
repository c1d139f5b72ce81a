/*
 * Compares the Specification, IsReentrant and Class properties of two IMyBehavior objects, in that
 * order, through the base class helper CheckPropertySave.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

/// <summary>
/// Diff rule for IMyBehavior
/// </summary>
internal class BehaviorDiffRule : AbstractDiffRule<IMyBehavior>
{
	public BehaviorDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyBehavior left, IMyBehavior right, ICollection<InformationEntry> informationEntries)
	{
		// The helper's return value replaces diffEntryItem after every call, so each later check
		// starts from the result of the earlier ones, and the final value goes back to the caller.
		diffEntryItem = CheckPropertySave(diffEntryItem, "Specification", left, right, myBehavior => myBehavior.Specification, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "IsReentrant", left, right, myBehavior => myBehavior.IsReentrant, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "Class", left, right, myBehavior => myBehavior.Class, informationEntries);
		return diffEntryItem;
	}
}
