/*
 * Sets up the rendering definition diff rule. Its constructor only excludes the rendering
 * property, marking it with the shared derived-property reason string.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RenderingDefinitionDiffRule : AbstractDiffRule<IMyRenderingDefinition>
{
    public RenderingDefinitionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyRenderingDefinition.Rendering), "We don't diff derived properties");
    }
}
