using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System;
using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class TransitionFeatureMembershipDiffRule : AbstractDiffRule<IMyTransitionFeatureMembership> {
	public TransitionFeatureMembershipDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		// Kind is boxed to System.Enum, so the selector's value type is Enum rather than the
		// specific enum type.
		AddPropertyDiff("Kind", (membership) => membership.Kind);
		IgnoreProperty("TransitionFeature", "We don't diff derived properties");
	}
}
