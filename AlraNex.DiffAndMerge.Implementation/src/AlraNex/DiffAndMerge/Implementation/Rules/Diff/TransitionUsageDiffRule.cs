/*
 * Configures IMyTransitionUsage diffing only through IgnoreProperty. All six listed properties,
 * from Source and Target to Succession, are ignored, so the constructor adds no compared property.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// The two SuppressMessage attributes silence Roslynator analyzer diagnostics and change nothing at
/// run time.
/// </summary>
[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class TransitionUsageDiffRule : AbstractDiffRule<IMyTransitionUsage> {
	public TransitionUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("Source", "We don't diff derived properties");
		IgnoreProperty("Target", "We don't diff derived properties");
		IgnoreProperty("TriggerAction", "We don't diff derived properties");
		IgnoreProperty("GuardExpression", "We don't diff derived properties");
		IgnoreProperty("EffectAction", "We don't diff derived properties");
		IgnoreProperty("Succession", "We don't diff derived properties");
	}
}
