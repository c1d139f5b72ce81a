/*
 * A rule for IMyStructuredClassifier that compares no properties and returns the diff entry item
 * it was given.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

/// <summary>
/// Diff rule for IMyStructuredClassifier
/// </summary>
internal class StructuredClassifierDiffRule : AbstractDiffRule<IMyStructuredClassifier>
{
	public StructuredClassifierDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyStructuredClassifier left, IMyStructuredClassifier right, ICollection<InformationEntry> informationEntries)
	{
		// left, right and informationEntries are ignored, so the caller gets back the same item it
		// passed in.
		return diffEntryItem;
	}
}
