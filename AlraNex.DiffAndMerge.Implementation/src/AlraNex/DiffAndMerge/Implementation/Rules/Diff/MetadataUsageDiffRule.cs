/*
 * Registers no selector for metadata usages. The constructor's only entry passes
 * MetadataDefinition to IgnoreProperty with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyMetadataUsage"/> instances.
/// </summary>
internal sealed class MetadataUsageDiffRule : AbstractDiffRule<IMyMetadataUsage>
{
	public
	MetadataUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyMetadataUsage.MetadataDefinition), "We don't diff derived properties");
	}
}
