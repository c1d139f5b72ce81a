/*
 * Configures IMyUseCaseUsage diffing by ignoring both UseCaseDefinition and IncludedUseCase. The
 * constructor makes no AddPropertyDiff call, so this class adds no compared property.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class UseCaseUsageDiffRule : AbstractDiffRule<IMyUseCaseUsage> {
	public UseCaseUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("UseCaseDefinition", "We don't diff derived properties");
		IgnoreProperty("IncludedUseCase", "We don't diff derived properties");
	}
}
