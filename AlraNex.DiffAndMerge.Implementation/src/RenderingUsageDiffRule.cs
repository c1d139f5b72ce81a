/*
 * Excludes the rendering definition of rendering usages from comparison, the single property this
 * constructor configures after calling the base constructor.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RenderingUsageDiffRule : AbstractDiffRule<IMyRenderingUsage>
{
    public RenderingUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyRenderingUsage.RenderingDefinition), "We don't diff derived properties");
    }
}
