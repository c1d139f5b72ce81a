/*
 * Holds the state of one view-definition element as plain settable properties, with links to
 * related elements stored as Identity values or sequences of them rather than as object
 * references. The class has no methods and no logic: every value is whatever a caller or
 * deserializer assigns, and no property is computed from another. Sequence properties start as
 * empty sequences, so a fresh instance can be enumerated without null checks. String properties
 * start as null, and single Identity properties start at their type's default value, even though
 * the enabled nullable context marks them non-nullable.
 */
#nullable enable
using System.Linq;
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2.DTO
{
  /// <summary>
  /// Every member is a public auto-property with both accessors, so an instance is mutable and can
  /// be filled member by member, for example through an object initializer or by a serializer that
  /// sets properties one at a time.
  /// </summary>
  public class DtoViewDefinition : IDtoBase
  {
    /// <summary>
    /// For a bool, default! is simply false; the suppression operator changes nothing for value
    /// types, so this and the other flags read false until assigned.
    /// </summary>
    public bool IsIndividual { get; set; } = default!;
    /// <summary>
    /// Sequence properties default to an empty sequence rather than null. Because the declared type
    /// is IEnumerable, an assigned value may be a lazily evaluated query that runs again on each
    /// enumeration; nothing in this class copies or materializes it.
    /// </summary>
    public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
    public bool IsAbstract { get; set; } = default!;
    public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
    public bool IsSufficient { get; set; } = default!;
    /// <summary>
    /// default! yields the type's default value and only silences the nullable warning. If Identity
    /// is a reference type this stays null until set, so callers must check it before use.
    /// </summary>
    public Identity OwnedConjugator { get; set; } = default!;
    public bool IsConjugated { get; set; } = default!;
    public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// A single reference, unlike the sequence-valued links around it, so it has no empty-sequence
    /// default to fall back on.
    /// </summary>
    public Identity Multiplicity { get; set; } = default!;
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
    public Identity OwningMembership { get; set; } = default!;
    public Identity OwningRelationship { get; set; } = default!;
    public Identity OwningNamespace { get; set; } = default!;
    /// <summary>
    /// Declared non-nullable but initialised to null through default!. Nullable annotations are
    /// checked only at compile time, so nothing here forces a value to be assigned before it is
    /// read.
    /// </summary>
    public string ElementId { get; set; } = default!;
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    public Identity Owner { get; set; } = default!;
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// The only sequence here that holds plain strings instead of Identity values; it too starts
    /// empty.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    /// <summary>
    /// DeclaredShortName, DeclaredName, ShortName and Name are stored independently. The class
    /// never derives one from another, so a caller that changes one must update the others itself
    /// if they are meant to agree.
    /// </summary>
    public string DeclaredShortName { get; set; } = default!;
    public string DeclaredName { get; set; } = default!;
    public string ShortName { get; set; } = default!;
    public string Name { get; set; } = default!;
    /// <summary>
    /// Stored as given, not built from Name or from the owning namespace, so it can disagree with
    /// them if they are set separately.
    /// </summary>
    public string QualifiedName { get; set; } = default!;
    public bool IsImpliedIncluded { get; set; } = default!;
    public bool IsLibraryElement { get; set; } = default!;
    public bool IsVariation { get; set; } = default!;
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
    public IEnumerable<Identity> View { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> SatisfiedViewpoint { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// The one single-valued link among the view-specific properties that follow. It needs the same
    /// null check as the other Identity references, while the sequences next to it can be
    /// enumerated directly.
    /// </summary>
    public Identity ViewRendering { get; set; } = default!;
    public IEnumerable<Identity> ViewCondition { get; set; } = Enumerable.Empty<Identity>();
  }
}
