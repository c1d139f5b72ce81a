using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;

/// <summary>
/// The PseudostateDiffRule class.
/// </summary>
internal class PseudostateDiffRule : AbstractDiffRule<IMyPseudostate>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule; no other state is kept.
	/// </summary>
	public PseudostateDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imypseudostate item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyPseudostate.</param>
	/// <param name="rhs">The right IMyPseudostate.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyPseudostate lhs, IMyPseudostate rhs, ICollection<InformationEntry> info)
	{
		// Only Kind is compared for a pseudostate; the returned item, not the one passed in, is
		// what the caller gets back.
		item = CheckPropertySave(item, nameof(IMyPseudostate.Kind), lhs, rhs, p => p.Kind, info);
		return item;
	}
}
