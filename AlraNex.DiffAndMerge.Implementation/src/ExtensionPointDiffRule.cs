using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using Microsoft.Extensions.Logging;

/// <summary>
/// The ExtensionPointDiffRule class.
/// </summary>
internal class ExtensionPointDiffRule : AbstractDiffRule<IMyExtensionPoint>
{
	/// <summary>
	/// Logger factory is handed to the base rule unchanged; no fields are kept here.
	/// </summary>
	public ExtensionPointDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imyextensionpoint item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyExtensionPoint.</param>
	/// <param name="rhs">The right IMyExtensionPoint.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyExtensionPoint lhs, IMyExtensionPoint rhs, ICollection<InformationEntry> info)
	{
		// Only the owning UseCase reference is compared; the returned item is what the caller
		// receives, so the reassignment must stay.
		item = CheckPropertySave(item, nameof(IMyExtensionPoint.UseCase), lhs, rhs, p => p.UseCase, info);
		return item;
	}
}
