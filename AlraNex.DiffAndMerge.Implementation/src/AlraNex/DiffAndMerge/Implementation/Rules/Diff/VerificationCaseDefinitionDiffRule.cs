/*
 * Configures IMyVerificationCaseDefinition diffing by passing VerifiedRequirement to
 * IgnoreProperty. No AddPropertyDiff call is made, matching the verification case usage rule,
 * which also ignores VerifiedRequirement.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class VerificationCaseDefinitionDiffRule : AbstractDiffRule<IMyVerificationCaseDefinition> {
	public VerificationCaseDefinitionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("VerifiedRequirement", "We don't diff derived properties");
	}
}
