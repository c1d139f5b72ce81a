/*
 * Compares the Kind property of two IMyConnector objects and returns the diff entry item produced
 * by the base helper.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Components;

/// <summary>
/// Diff rule for IMyConnector
/// </summary>
internal class ConnectorDiffRule : AbstractDiffRule<IMyConnector>
{
	public ConnectorDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyConnector left, IMyConnector right, ICollection<InformationEntry> informationEntries)
	{
		// Kind is the only property compared for connectors, so this helper result is the method's
		// return value.
		diffEntryItem = CheckPropertySave(diffEntryItem, "Kind", left, right, myConnector => myConnector.Kind, informationEntries);
		return diffEntryItem;
	}
}
