/*
 * Configures comparison for occurrence usages. The individual flag and the portion kind are
 * registered for diffing, and two definition references are excluded.
 */
using System;

using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class OccurrenceUsageDiffRule : AbstractDiffRule<IMyOccurrenceUsage>
{
    public OccurrenceUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyOccurrenceUsage.IsIndividual), o => o.IsIndividual);
        AddPropertyDiff(nameof(IMyOccurrenceUsage.PortionKind), o => o.PortionKind);
        // Both excluded members name definitions of the usage and reuse the shared
        // derived-property reason string.
        IgnoreProperty(nameof(IMyOccurrenceUsage.OccurrenceDefinition), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyOccurrenceUsage.IndividualDefinition), "We don't diff derived properties");
    }
}
