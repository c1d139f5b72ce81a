using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using Microsoft.Extensions.Logging;

/// <summary>
/// The IncludeDiffRule class.
/// </summary>
internal class IncludeDiffRule : AbstractDiffRule<IMyInclude>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule; this rule holds nothing else.
	/// </summary>
	public IncludeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imyinclude item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyInclude.</param>
	/// <param name="rhs">The right IMyInclude.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyInclude lhs, IMyInclude rhs, ICollection<InformationEntry> info)
	{
		// Addition and IncludingCase are both single references; each check receives the item the
		// previous one returned.
		item = CheckPropertySave(item, nameof(IMyInclude.Addition), lhs, rhs, p => p.Addition, info);
		// The item returned here is the one this method returns, so later checks must be added
		// before the return.
		item = CheckPropertySave(item, nameof(IMyInclude.IncludingCase), lhs, rhs, p => p.IncludingCase, info);
		return item;
	}
}
