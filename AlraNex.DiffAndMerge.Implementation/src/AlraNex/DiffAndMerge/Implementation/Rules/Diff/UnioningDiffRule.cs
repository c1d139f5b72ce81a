/*
 * Configures IMyUnioning diffing: UnioningType is compared through a selector, and TypeUnioned is
 * passed to IgnoreProperty; here the ignore call comes first.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class UnioningDiffRule : AbstractDiffRule<IMyUnioning> {
	public UnioningDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("TypeUnioned", "We don't diff derived properties");
		AddPropertyDiff("UnioningType", (unioning) => unioning.UnioningType);
	}
}
