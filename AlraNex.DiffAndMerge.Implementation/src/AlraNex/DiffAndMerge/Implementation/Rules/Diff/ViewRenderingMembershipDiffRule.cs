/*
 * Configures IMyViewRenderingMembership diffing by ignoring both OwnedRendering and
 * ReferencedRendering, with no AddPropertyDiff call.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// The SuppressMessage attributes only quiet Roslynator analyzers for this class.
/// </summary>
[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class ViewRenderingMembershipDiffRule : AbstractDiffRule<IMyViewRenderingMembership> {
	public ViewRenderingMembershipDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("OwnedRendering", "We don't diff derived properties");
		IgnoreProperty("ReferencedRendering", "We don't diff derived properties");
	}
}
