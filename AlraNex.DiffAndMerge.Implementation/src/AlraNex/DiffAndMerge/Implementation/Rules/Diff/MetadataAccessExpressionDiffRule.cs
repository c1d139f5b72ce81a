/*
 * Registers no selector for metadata access expressions. The constructor's only entry passes
 * ReferencedElement to IgnoreProperty with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyMetadataAccessExpression"/> instances.
/// </summary>
internal sealed class MetadataAccessExpressionDiffRule : AbstractDiffRule<IMyMetadataAccessExpression>
{
	public
	MetadataAccessExpressionDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyMetadataAccessExpression.ReferencedElement), "We don't diff derived properties");
	}
}
