/*
 * Configures comparison for relationships. Five properties are registered for diffing and the
 * related element collection is excluded.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RelationshipDiffRule2 : AbstractDiffRule<IMyRelationship>
{
    public RelationshipDiffRule2(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyRelationship.IsImplied), o => o.IsImplied);
        IgnoreProperty(nameof(IMyRelationship.RelatedElement), "We don't diff derived properties");
        // Target, source and owned related element pass false as a third argument. The implied
        // flag and owning related element omit that argument and take its default value.
        AddPropertyDiff(nameof(IMyRelationship.Target), o => o.Target, false);
        AddPropertyDiff(nameof(IMyRelationship.Source), o => o.Source, false);
        AddPropertyDiff(nameof(IMyRelationship.OwningRelatedElement), o => o.OwningRelatedElement);
        AddPropertyDiff(nameof(IMyRelationship.OwnedRelatedElement), o => o.OwnedRelatedElement, false);
    }
}
