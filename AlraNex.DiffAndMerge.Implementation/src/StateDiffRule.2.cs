using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;

/// <summary>
/// The StateDiffRule class.
/// </summary>
internal class StateDiffRule : AbstractDiffRule<IMyState>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule; this rule holds no fields.
	/// </summary>
	public StateDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imystate item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyState.</param>
	/// <param name="rhs">The right IMyState.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyState lhs, IMyState rhs, ICollection<InformationEntry> info)
	{
		// DoActivity, Entry, Exit and SubMachine are each single references; every check takes the
		// item returned by the one before, so the chain must not be broken.
		item = CheckPropertySave(item, nameof(IMyState.DoActivity), lhs, rhs, p => p.DoActivity, info);
		item = CheckPropertySave(item, nameof(IMyState.Entry), lhs, rhs, p => p.Entry, info);
		item = CheckPropertySave(item, nameof(IMyState.Exit), lhs, rhs, p => p.Exit, info);
		// The item returned by this final check is what the method returns, so new checks go
		// before the return.
		item = CheckPropertySave(item, nameof(IMyState.SubMachine), lhs, rhs, p => p.SubMachine, info);
		return item;
	}
}
