using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using Microsoft.Extensions.Logging;

/// <summary>
/// The ExtendDiffRule class.
/// </summary>
internal sealed class ExtendDiffRule : AbstractDiffRule<IMyExtend>
{
	/// <summary>
	/// Logger factory is passed straight to the base rule; this rule keeps no state of its own.
	/// </summary>
	public ExtendDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imyextend item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyExtend.</param>
	/// <param name="rhs">The right IMyExtend.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyExtend lhs, IMyExtend rhs, ICollection<InformationEntry> info)
	{
		// Each check takes the item returned by the previous one, so the final item carries
		// whatever all three checks produced.
		item = CheckPropertySave(item, nameof(IMyExtend.ExtendedCase), lhs, rhs, p => p.ExtendedCase, info);
		item = CheckPropertySave(item, nameof(IMyExtend.Extension), lhs, rhs, p => p.Extension, info);
		// ExtensionLocations is a collection, so it goes through the named-element enumerable
		// check rather than the single-property check.
		item = CheckPropertySaveEnumerableIMyNamedElement(item, nameof(IMyExtend.ExtensionLocations), lhs, rhs, p => p.ExtensionLocations, info);
		return item;
	}
}
