using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;

/// <summary>
/// The RegionDiffRule class.
/// </summary>
internal sealed class RegionDiffRule : AbstractDiffRule<IMyRegion>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule unchanged.
	/// </summary>
	public RegionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imyregion item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyRegion.</param>
	/// <param name="rhs">The right IMyRegion.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyRegion lhs, IMyRegion rhs, ICollection<InformationEntry> info)
	{
		// StateMachine and State are both single references compared on both sides; the second
		// check receives the item returned by this one.
		item = CheckPropertySave(item, nameof(IMyRegion.StateMachine), lhs, rhs, p => p.StateMachine, info);
		// The item from this last check is the method's result.
		item = CheckPropertySave(item, nameof(IMyRegion.State), lhs, rhs, p => p.State, info);
		return item;
	}
}
