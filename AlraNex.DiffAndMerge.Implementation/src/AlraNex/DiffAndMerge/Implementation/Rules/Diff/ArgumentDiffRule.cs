/*
 * Compares the ValueSpecification and then the Parameter of two IMyArgument objects, using the
 * shared property check from AbstractDiffRule.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

/// <summary>
/// Diff rule for IMyArgument
/// </summary>
internal class ArgumentDiffRule : AbstractDiffRule<IMyArgument>
{
	public ArgumentDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyArgument left, IMyArgument right, ICollection<InformationEntry> informationEntries)
	{
		// Each check gets the item returned by the one before it, so the result of the
		// ValueSpecification check carries into the Parameter check and then back to the caller.
		diffEntryItem = CheckPropertySave(diffEntryItem, "ValueSpecification", left, right, myArgument => myArgument.ValueSpecification, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "Parameter", left, right, myArgument => myArgument.Parameter, informationEntries);
		return diffEntryItem;
	}
}
