/*
 * Holds one model element's data as a flat set of settable properties, implementing IDtoBase and
 * adding no behavior of its own. Each link to another element is stored as an Identity value or a
 * sequence of them, while names and the element id are plain strings and flags are bools. Sequence
 * properties start as empty sequences, so a newly built instance can be enumerated without null
 * checks, and scalar properties start at their type defaults. Nothing here validates input or
 * keeps related properties consistent, so the code that fills the object must do both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
  /// <summary>
  /// With no constructor declared, instances come from the default constructor plus object
  /// initializers. Every setter is public, so any property can be overwritten at any time,
  /// including setting a sequence property to null, after which a foreach over it throws
  /// NullReferenceException.
  /// </summary>
  public class DtoIncludeUseCaseUsage : IDtoBase
  {
    /// <summary>
    /// Single-valued references have no initializer and hold default(Identity) until assigned, so
    /// readers must handle that default rather than assume the property was set.
    /// </summary>
    public Identity UseCaseDefinition { get; set; }
    /// <summary>
    /// Enumerable.Empty returns one shared zero-length instance per element type, so this default
    /// allocates nothing per object and cannot be changed through a cast. If a caller assigns a
    /// lazy LINQ query instead of a materialized list, each enumeration reruns that query, and two
    /// reads can differ when its source changes.
    /// </summary>
    public IEnumerable<Identity> IncludedUseCase { get; set; } = Enumerable.Empty<Identity>();
    public Identity PerformedAction { get; set; }
    public Identity ObjectiveRequirement { get; set; }
    public Identity CaseDefinition { get; set; }
    public Identity SubjectParameter { get; set; }
    public IEnumerable<Identity> ActorParameter { get; set; } = Enumerable.Empty<Identity>();
    public Identity CalculationDefinition { get; set; }
    public Identity Function { get; set; }
    public Identity Result { get; set; }
    /// <summary>
    /// Bool flags default to false, so an unset flag looks exactly like one explicitly set to
    /// false.
    /// </summary>
    public bool IsModelLevelEvaluable { get; set; }
    public IEnumerable<Identity> ActionDefinition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwningType { get; set; }
    public bool IsUnique { get; set; }
    public bool IsOrdered { get; set; }
    /// <summary>
    /// Any sequence yields items in the order of whatever collection was assigned, because the
    /// class neither sorts nor removes duplicates. With IsOrdered and IsUnique beside it, it is up
    /// to the caller to supply values that match those flags.
    /// </summary>
    public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwningFeatureMembership { get; set; }
    public bool IsComposite { get; set; }
    public bool IsEnd { get; set; }
    public Identity EndOwningType { get; set; }
    public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
    public bool IsDerived { get; set; }
    public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
    public bool IsPortion { get; set; }
    public bool IsVariable { get; set; }
    public bool IsConstant { get; set; }
    public Identity OwnedReferenceSubsetting { get; set; }
    public Identity FeatureTarget { get; set; }
    public Identity CrossFeature { get; set; }
    /// <summary>
    /// With no initializer, Direction starts at the enum's zero value, so a direction that was
    /// never set and one set to that member look the same.
    /// </summary>
    public FeatureDirectionKind Direction { get; set; }
    public Identity OwnedCrossSubsetting { get; set; }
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
    public bool IsSufficient { get; set; }
    public Identity OwnedConjugator { get; set; }
    public bool IsConjugated { get; set; }
    public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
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
    /// ElementId is a plain string that starts as null, and the class checks it for neither
    /// presence, format nor uniqueness.
    /// </summary>
    public string ElementId { get; set; }
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    public Identity Owner { get; set; }
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Unlike the other sequences, aliases are strings rather than Identity values, and they also
    /// default to an empty sequence.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    /// <summary>
    /// The five name strings that start here are independent. Setting one does not derive or update
    /// any of the others, so a QualifiedName can disagree with Name unless the code that fills the
    /// object keeps them aligned.
    /// </summary>
    public string DeclaredShortName { get; set; }
    public string DeclaredName { get; set; }
    public string ShortName { get; set; }
    public string Name { get; set; }
    public string QualifiedName { get; set; }
    public bool IsImpliedIncluded { get; set; }
    public bool IsLibraryElement { get; set; }
    public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
    public Identity IndividualDefinition { get; set; }
    public bool IsIndividual { get; set; }
    /// <summary>
    /// PortionKind starts at its enum's zero value, as Direction does, whether or not IsPortion is
    /// set, because the class links no property to another.
    /// </summary>
    public PortionKind PortionKind { get; set; }
    public bool MayTimeVary { get; set; }
    public bool IsReference { get; set; }
    /// <summary>
    /// Variant and VariantMembership are filled independently, so nothing guarantees they hold
    /// matching counts or items, even when IsVariation is true.
    /// </summary>
    public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwningDefinition { get; set; }
    public Identity OwningUsage { get; set; }
    public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Each Nested sequence is a separate property that starts empty and is not derived from
    /// NestedUsage or from the others. An item appears in more than one of them only if the code
    /// that fills the object puts it there.
    /// </summary>
    public IEnumerable<Identity> NestedUsage { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedReference { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAttribute { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedEnumeration { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedOccurrence { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedItem { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedPart { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedPort { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedConnection { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedFlow { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedInterface { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAllocation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAction { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedState { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedTransition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedCalculation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedConstraint { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedRequirement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedConcern { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedVerificationCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedUseCase { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedView { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedViewpoint { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedRendering { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedMetadata { get; set; } = Enumerable.Empty<Identity>();
    public bool IsVariation { get; set; }
    /// <summary>
    /// EventOccurrence, like the other single references, stays at default(Identity) until
    /// assigned.
    /// </summary>
    public Identity EventOccurrence { get; set; }
    /// <summary>
    /// UseCaseIncluded holds a single Identity, while IncludedUseCase near the top holds a
    /// sequence. The class keeps no link between them, so if consumers expect the two to agree, the
    /// code that fills the object must set both.
    /// </summary>
    public Identity UseCaseIncluded { get; set; }
  }

}
