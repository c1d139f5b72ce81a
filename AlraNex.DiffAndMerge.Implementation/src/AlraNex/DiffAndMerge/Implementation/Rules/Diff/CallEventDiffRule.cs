/*
 * Compares only the Operation property of two IMyCallEvent objects and returns the resulting diff
 * entry item.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

/// <summary>
/// Diff rule for IMyCallEvent
/// </summary>
internal class CallEventDiffRule : AbstractDiffRule<IMyCallEvent>
{
	public CallEventDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyCallEvent left, IMyCallEvent right, ICollection<InformationEntry> informationEntries)
	{
		// The lambda reads Operation from each side; the string is the property name handed to the
		// helper along with the shared informationEntries collection.
		diffEntryItem = CheckPropertySave(diffEntryItem, "Operation", left, right, myCallEvent => myCallEvent.Operation, informationEntries);
		return diffEntryItem;
	}
}
