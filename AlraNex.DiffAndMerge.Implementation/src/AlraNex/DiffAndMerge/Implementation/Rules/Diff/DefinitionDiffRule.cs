using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// IsVariation is the only property compared for a definition. Every collection named below is
    /// ignored as derived.
    /// </summary>
    internal sealed class DefinitionDiffRule : AbstractDiffRule<IMyDefinition>
    {
        public DefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // EnumerationDefinitionDiffRule registers IsVariation with the same selector.
            AddPropertyDiff("IsVariation", x => x.IsVariation);
            // Variant entries are skipped here as derived, although IsVariation itself is
            // compared.
            IgnoreProperty("Variant", "We don't diff derived properties");
            IgnoreProperty("VariantMembership", "We don't diff derived properties");
            // The usage collections and the Owned lists that follow are ignored as derived. Each
            // ignored name is a plain string that the compiler does not check against
            // IMyDefinition, so if a property is renamed, its name here must be renamed too.
            IgnoreProperty("Usage", "We don't diff derived properties");
            IgnoreProperty("DirectedUsage", "We don't diff derived properties");
            IgnoreProperty("OwnedUsage", "We don't diff derived properties");
            IgnoreProperty("OwnedReference", "We don't diff derived properties");
            IgnoreProperty("OwnedAttribute", "We don't diff derived properties");
            IgnoreProperty("OwnedEnumeration", "We don't diff derived properties");
            IgnoreProperty("OwnedOccurrence", "We don't diff derived properties");
            IgnoreProperty("OwnedItem", "We don't diff derived properties");
            IgnoreProperty("OwnedPart", "We don't diff derived properties");
            IgnoreProperty("OwnedPort", "We don't diff derived properties");
            IgnoreProperty("OwnedConnection", "We don't diff derived properties");
            IgnoreProperty("OwnedFlow", "We don't diff derived properties");
            IgnoreProperty("OwnedInterface", "We don't diff derived properties");
            IgnoreProperty("OwnedAllocation", "We don't diff derived properties");
            IgnoreProperty("OwnedAction", "We don't diff derived properties");
            IgnoreProperty("OwnedState", "We don't diff derived properties");
            IgnoreProperty("OwnedTransition", "We don't diff derived properties");
            IgnoreProperty("OwnedCalculation", "We don't diff derived properties");
            IgnoreProperty("OwnedConstraint", "We don't diff derived properties");
            IgnoreProperty("OwnedRequirement", "We don't diff derived properties");
            IgnoreProperty("OwnedConcern", "We don't diff derived properties");
            IgnoreProperty("OwnedCase", "We don't diff derived properties");
            IgnoreProperty("OwnedAnalysisCase", "We don't diff derived properties");
            IgnoreProperty("OwnedVerificationCase", "We don't diff derived properties");
            IgnoreProperty("OwnedUseCase", "We don't diff derived properties");
            IgnoreProperty("OwnedView", "We don't diff derived properties");
            IgnoreProperty("OwnedViewpoint", "We don't diff derived properties");
            IgnoreProperty("OwnedRendering", "We don't diff derived properties");
            IgnoreProperty("OwnedMetadata", "We don't diff derived properties");
        }
    }
}
