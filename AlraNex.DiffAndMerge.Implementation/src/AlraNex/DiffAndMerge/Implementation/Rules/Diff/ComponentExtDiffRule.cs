/*
 * Compares the Classifiers of two IMyComponentExt objects, a sequence of named elements, so it
 * uses the enumerable variant of the base helper.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Components;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

/// <summary>
/// Diff rule for IMyComponentExt
/// </summary>
internal class ComponentExtDiffRule : AbstractDiffRule<IMyComponentExt>
{
	public ComponentExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyComponentExt left, IMyComponentExt right, ICollection<InformationEntry> informationEntries)
	{
		// This uses CheckPropertySaveEnumerableIMyNamedElement rather than CheckPropertySave
		// because the selected Classifiers value is a collection of named elements rather than a
		// single value.
		diffEntryItem = CheckPropertySaveEnumerableIMyNamedElement(diffEntryItem, "Classifiers", left, right, myComponentExt => myComponentExt.Classifiers, informationEntries);
		return diffEntryItem;
	}
}
