/*
 * Configures IMyVariantMembership diffing with a single IgnoreProperty call for OwnedVariantUsage
 * and no selector-based comparison.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// These SuppressMessage entries affect only Roslynator analysis of this class.
/// </summary>
[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class VariantMembershipDiffRule : AbstractDiffRule<IMyVariantMembership> {
	public VariantMembershipDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("OwnedVariantUsage", "We don't diff derived properties");
	}
}
