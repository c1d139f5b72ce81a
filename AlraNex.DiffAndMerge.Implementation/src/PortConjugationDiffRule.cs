/*
 * Compares port conjugations by their original port definition, registered with a selector. The
 * conjugated port definition is excluded under the derived-property reason.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class PortConjugationDiffRule : AbstractDiffRule<IMyPortConjugation>
{
    public PortConjugationDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyPortConjugation.OriginalPortDefinition), o => o.OriginalPortDefinition);
        IgnoreProperty(nameof(IMyPortConjugation.ConjugatedPortDefinition), "We don't diff derived properties");
    }
}
