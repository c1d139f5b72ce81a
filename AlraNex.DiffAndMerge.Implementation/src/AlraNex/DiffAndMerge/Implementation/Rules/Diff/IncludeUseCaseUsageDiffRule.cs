/*
 * Registers no selector for include-use-case usages. The constructor's only entry passes
 * UseCaseIncluded to IgnoreProperty with the shared reason string.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyIncludeUseCaseUsage"/> instances.
/// </summary>
internal sealed class IncludeUseCaseUsageDiffRule : AbstractDiffRule<IMyIncludeUseCaseUsage>
{
	public
	IncludeUseCaseUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyIncludeUseCaseUsage.UseCaseIncluded), "We don't diff derived properties");
	}
}
