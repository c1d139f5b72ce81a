/*
 * Registers no selector for metadata features. The constructor's only entry passes Metaclass to
 * IgnoreProperty with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyMetadataFeature"/> instances.
/// </summary>
internal sealed class MetadataFeatureDiffRule : AbstractDiffRule<IMyMetadataFeature>
{
	public
	MetadataFeatureDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyMetadataFeature.Metaclass), "We don't diff derived properties");
	}
}
