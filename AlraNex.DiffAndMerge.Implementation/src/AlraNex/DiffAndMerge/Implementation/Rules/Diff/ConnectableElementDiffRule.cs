/*
 * A sealed rule for IMyConnectableElement that checks no properties and returns the diff entry
 * item it was given.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

/// <summary>
/// Diff rule for IMyConnectableElement
/// </summary>
internal sealed class ConnectableElementDiffRule : AbstractDiffRule<IMyConnectableElement>
{
	public ConnectableElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyConnectableElement left, IMyConnectableElement right, ICollection<InformationEntry> informationEntries)
	{
		// left, right and informationEntries are not read, so the incoming item is returned
		// exactly as received.
		return diffEntryItem;
	}
}
