/*
 * Registers the individual flag of occurrence definitions as the one compared property. The lambda
 * reads the value and nameof supplies the matching name.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class OccurrenceDefinitionDiffRule : AbstractDiffRule<IMyOccurrenceDefinition>
{
    public OccurrenceDefinitionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyOccurrenceDefinition.IsIndividual), o => o.IsIndividual);
    }
}
