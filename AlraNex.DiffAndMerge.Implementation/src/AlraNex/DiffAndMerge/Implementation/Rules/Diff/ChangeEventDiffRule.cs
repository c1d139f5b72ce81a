/*
 * Compares the ChangeExpression property of two IMyChangeEvent objects and returns the diff entry
 * item produced by the base helper.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

/// <summary>
/// Diff rule for IMyChangeEvent
/// </summary>
internal class ChangeEventDiffRule : AbstractDiffRule<IMyChangeEvent>
{
	public ChangeEventDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyChangeEvent left, IMyChangeEvent right, ICollection<InformationEntry> informationEntries)
	{
		// This is the only property checked here, so the item the helper returns is exactly what
		// Diff returns.
		diffEntryItem = CheckPropertySave(diffEntryItem, "ChangeExpression", left, right, myChangeEvent => myChangeEvent.ChangeExpression, informationEntries);
		return diffEntryItem;
	}
}
