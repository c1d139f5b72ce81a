/*
 * Configures IMyVerificationCaseUsage diffing by ignoring VerificationCaseDefinition and
 * VerifiedRequirement. With no AddPropertyDiff call, this rule adds no compared property.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// These are Roslynator suppressions only and have no runtime effect.
/// </summary>
[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class VerificationCaseUsageDiffRule : AbstractDiffRule<IMyVerificationCaseUsage> {
	public VerificationCaseUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("VerificationCaseDefinition", "We don't diff derived properties");
		IgnoreProperty("VerifiedRequirement", "We don't diff derived properties");
	}
}
