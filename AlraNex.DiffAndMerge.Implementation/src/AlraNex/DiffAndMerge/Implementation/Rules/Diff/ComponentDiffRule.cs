/*
 * Compares the IsIndirectlyInstantiated flag of two IMyComponent objects through CheckPropertySave
 * and returns the updated diff entry item.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Components;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

/// <summary>
/// Diff rule for IMyComponent
/// </summary>
internal class ComponentDiffRule : AbstractDiffRule<IMyComponent>
{
	public ComponentDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyComponent left, IMyComponent right, ICollection<InformationEntry> informationEntries)
	{
		// A single check, so the helper's result goes straight back to the caller without any
		// further step.
		diffEntryItem = CheckPropertySave(diffEntryItem, "IsIndirectlyInstantiated", left, right, myComponent => myComponent.IsIndirectlyInstantiated, informationEntries);
		return diffEntryItem;
	}
}
