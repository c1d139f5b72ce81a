/*
 * Compares the Role and then the PartWithPort of two IMyConnectorEnd objects, passing each step's
 * diff entry item on to the next step.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;

/// <summary>
/// Diff rule for IMyConnectorEnd
/// </summary>
internal class ConnectorEndDiffRule : AbstractDiffRule<IMyConnectorEnd>
{
	public ConnectorEndDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyConnectorEnd left, IMyConnectorEnd right, ICollection<InformationEntry> informationEntries)
	{
		// Both checks share the same informationEntries collection, and the item returned here
		// becomes the input to the PartWithPort check.
		diffEntryItem = CheckPropertySave(diffEntryItem, "Role", left, right, myConnectorEnd => myConnectorEnd.Role, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "PartWithPort", left, right, myConnectorEnd => myConnectorEnd.PartWithPort, informationEntries);
		return diffEntryItem;
	}
}
