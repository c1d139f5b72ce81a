/*
 * Configures IMyUseCaseDefinition diffing with one IgnoreProperty call for IncludedUseCase; no
 * property of this type is compared through a selector here.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class UseCaseDefinitionDiffRule : AbstractDiffRule<IMyUseCaseDefinition> {
	public UseCaseDefinitionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("IncludedUseCase", "We don't diff derived properties");
	}
}
