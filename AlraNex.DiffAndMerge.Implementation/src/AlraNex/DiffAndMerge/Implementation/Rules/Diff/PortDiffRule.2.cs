/*
 * Compares six properties of two IMyPort objects. The IsBehavior, IsService and IsConjugated flags
 * and RedefinedPort go through CheckPropertySave, while ProvidedInterfaces and RequiredInterfaces,
 * which are collections of named elements, go through the enumerable variant.
 */
namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;

/// <summary>
/// Diff rule for IMyPort
/// </summary>
internal class PortDiffRule : AbstractDiffRule<IMyPort>
{
	public PortDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}

	public override DiffEntryItem Diff(DiffEntryItem diffEntryItem, IMyPort left, IMyPort right, ICollection<InformationEntry> informationEntries)
	{
		// diffEntryItem is reassigned after every call, so the six checks run as one chain whose
		// final result is returned, and all of them add to the same informationEntries collection.
		diffEntryItem = CheckPropertySave(diffEntryItem, "IsBehavior", left, right, myPort => myPort.IsBehavior, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "IsService", left, right, myPort => myPort.IsService, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "IsConjugated", left, right, myPort => myPort.IsConjugated, informationEntries);
		// The interface collections use the enumerable helper, and RedefinedPort, a single
		// reference, uses CheckPropertySave between them.
		diffEntryItem = CheckPropertySaveEnumerableIMyNamedElement(diffEntryItem, "ProvidedInterfaces", left, right, myPort => myPort.ProvidedInterfaces, informationEntries);
		diffEntryItem = CheckPropertySave(diffEntryItem, "RedefinedPort", left, right, myPort => myPort.RedefinedPort, informationEntries);
		diffEntryItem = CheckPropertySaveEnumerableIMyNamedElement(diffEntryItem, "RequiredInterfaces", left, right, myPort => myPort.RequiredInterfaces, informationEntries);
		return diffEntryItem;
	}
}
