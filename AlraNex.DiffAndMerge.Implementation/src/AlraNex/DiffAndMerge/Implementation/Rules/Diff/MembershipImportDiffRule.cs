/*
 * Compares the ImportedMembership reference of a membership import through a single selector. The
 * constructor makes no IgnoreProperty call.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyMembershipImport"/> instances.
/// </summary>
internal sealed class MembershipImportDiffRule : AbstractDiffRule<IMyMembershipImport>
{
	public
	MembershipImportDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyMembershipImport.ImportedMembership), (IMyMembershipImport a) => a.ImportedMembership);
	}
}
