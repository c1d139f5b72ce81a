/*
 * A sealed rule that compares only the MonitoredProperty of two IMyChangeEventExt objects, passing
 * the previous diff entry item through the base helper.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

/// <summary>
/// Diff rule for IMyChangeEventExt
/// </summary>
internal sealed class ChangeEventExtDiffRule : AbstractDiffRule<IMyChangeEventExt>
{
	public ChangeEventExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyChangeEventExt left, IMyChangeEventExt right, ICollection<InformationEntry> informationEntries)
	{
		// The selector reads MonitoredProperty from each side, and informationEntries is handed on
		// so the helper can add to the shared collection.
		diffEntryItem = CheckPropertySave(diffEntryItem, "MonitoredProperty", left, right, myChangeEventExt => myChangeEventExt.MonitoredProperty, informationEntries);
		return diffEntryItem;
	}
}
