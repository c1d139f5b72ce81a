/*
 * Holds the data for one connection definition as a flat, mutable record of public
 * auto-properties, with no methods or validation of its own. Links to other elements are stored as
 * Identity values, singly or in sequences, rather than as object references, so a consumer
 * resolves them separately. A flag, plain string or single Identity property that no code sets
 * keeps its type's default value. A sequence property that no code sets yields an empty sequence,
 * so enumerating it needs no null check.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// The contract from IDtoBase is not shown here. Every member is a public get/set auto-property, so
/// any caller can overwrite any value at any time and in any order.
/// </summary>
public class DtoConnectionDefinition : IDtoBase
{
    /// <summary>
    /// Each sequence property starts as Enumerable.Empty, a shared, cached, read-only empty
    /// instance. Callers must replace the sequence rather than try to add to it. A setter can also
    /// store null, which undoes the empty default for that property.
    /// </summary>
    public IEnumerable<Identity> RelatedType { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// The type is a single Identity with no initializer, unlike the sequence property after it, so
    /// an unset value is the default of Identity rather than an empty collection.
    /// </summary>
    public Identity SourceType { get; set; }
    public IEnumerable<Identity> TargetType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> AssociationEnd { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// A setter can store a lazy LINQ query instead of a materialized list. Such a query is
    /// evaluated again on each enumeration, so readers that walk a sequence more than once should
    /// materialize it first.
    /// </summary>
    public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// This is another single reference. Like the other Identity properties without an initializer,
    /// it holds the default of Identity until it is set.
    /// </summary>
    public Identity OwningRelatedElement { get; set; }
    public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Flags are plain bools, so false cannot be told apart from a value that was never assigned.
    /// </summary>
    public bool IsImplied { get; set; }
    public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
    public bool IsAbstract { get; set; }
    public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwnedConjugator { get; set; }
    public bool IsConjugated { get; set; }
    public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// This is a single Identity where most neighbouring members are sequences, so at most one
    /// value is held.
    /// </summary>
    public Identity Multiplicity { get; set; }
    public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwningMembership { get; set; }
    public Identity OwningRelationship { get; set; }
    public Identity OwningNamespace { get; set; }
    /// <summary>
    /// The key is a plain string rather than an Identity, and it has no initializer, so it is null
    /// until it is assigned. Nothing here checks its format or uniqueness.
    /// </summary>
    public string ElementId { get; set; }
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    public Identity Owner { get; set; }
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Aliases are strings, not Identity values, and they default to an empty sequence rather than
    /// null.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    /// <summary>
    /// The name strings are independent fields. Nothing here derives Name from DeclaredName, or
    /// ShortName from DeclaredShortName, so a writer must keep them consistent. Each one is null
    /// until set.
    /// </summary>
    public string DeclaredShortName { get; set; }
    public string DeclaredName { get; set; }
    public string ShortName { get; set; }
    public string Name { get; set; }
    public string QualifiedName { get; set; }
    /// <summary>
    /// Every bool in this group starts false.
    /// </summary>
    public bool IsImpliedIncluded { get; set; }
    public bool IsLibraryElement { get; set; }
    public bool IsIndividual { get; set; }
    public bool IsVariation { get; set; }
    /// <summary>
    /// From here to the end the sequences follow the same empty default, so readers can enumerate
    /// each one without a null check unless a setter stored null.
    /// </summary>
    public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedUsage { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedReference { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAttribute { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedEnumeration { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedOccurrence { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedItem { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedPart { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedPort { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedConnection { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFlow { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedInterface { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAllocation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAction { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedState { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedTransition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedCalculation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedConstraint { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRequirement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedConcern { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedVerificationCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedUseCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedView { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedViewpoint { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRendering { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedMetadata { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// This sequence uses the same empty default as the others, with no link enforced between it
    /// and any other property.
    /// </summary>
    public IEnumerable<Identity> ConnectionEnd { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// The last flag also defaults to false and has no initializer.
    /// </summary>
    public bool IsSufficient { get; set; }
}
