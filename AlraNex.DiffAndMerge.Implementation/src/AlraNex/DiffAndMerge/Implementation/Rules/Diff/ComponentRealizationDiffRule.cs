/*
 * Compares the Abstraction and then the RealizingClassifier of two IMyComponentRealization
 * objects, threading a single diff entry item through both base helper calls.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Components;

/// <summary>
/// Diff rule for IMyComponentRealization
/// </summary>
internal class ComponentRealizationDiffRule : AbstractDiffRule<IMyComponentRealization>
{
	public ComponentRealizationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyComponentRealization left, IMyComponentRealization right, ICollection<InformationEntry> informationEntries)
	{
		// The Abstraction result becomes the input for the RealizingClassifier check below, so
		// dropping either assignment would lose that check's effect on the returned item.
		diffEntryItem = CheckPropertySave(diffEntryItem, "Abstraction", left, right, myComponentRealization => myComponentRealization.Abstraction, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "RealizingClassifier", left, right, myComponentRealization => myComponentRealization.RealizingClassifier, informationEntries);
		return diffEntryItem;
	}
}
