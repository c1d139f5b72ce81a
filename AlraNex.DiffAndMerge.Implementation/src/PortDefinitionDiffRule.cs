/*
 * Sets up the port definition diff rule, whose constructor only excludes the conjugated port
 * definition, matching the exclusion in the port conjugation rule.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class PortDefinitionDiffRule : AbstractDiffRule<IMyPortDefinition>
{
    public PortDefinitionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyPortDefinition.ConjugatedPortDefinition), "We don't diff derived properties");
    }
}
