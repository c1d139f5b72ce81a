/*
 * Carries one model element's data as a flat bag of get/set properties with no behaviour. Links to
 * other elements are held only as Identity values, either one per property or as sequences. Other
 * facts are booleans, strings and two enum settings. Nothing is checked or derived here, and no
 * property depends on another, so any consistency between them is up to the code that fills the
 * object.
 */
namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// Only plain auto-properties are declared here. Whatever IDtoBase requires must be met by these
/// members. Because every member is a public setter, an instance is fully mutable after
/// construction, and nothing stops two callers from changing the same object.
/// </summary>
public class DtoInterfaceUsage : IDtoBase
{
    /// <summary>
    /// Each sequence property starts as Enumerable.Empty, so a new instance can be enumerated
    /// straight away without a null check. That holds only until someone assigns null. The empty
    /// instance comes from the library's cache and is shared, so it must be replaced, never cast
    /// and altered.
    /// </summary>
    public IEnumerable<Identity> ConnectionDefinition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> PartDefinition { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Boolean flags start false because no initialiser is given. A reader cannot tell an unset
    /// flag from one explicitly set to false.
    /// </summary>
    public bool MayTimeVary { get; set; }
    public bool IsReference { get; set; }
    public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Single-reference properties have no initialiser, so they hold Identity's default until
    /// assigned. Callers must handle that default themselves.
    /// </summary>
    public Identity OwningDefinition { get; set; }
    public Identity OwningUsage { get; set; }
    public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// The nested lists below are independent properties. Assigning to one never updates the others
    /// or a combined list such as Usage. Keeping them consistent is the filler's job.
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
    /// <summary>
    /// As with the other flags, no rule here ties IsVariation to whether Variant or
    /// VariantMembership hold any entries.
    /// </summary>
    public bool IsVariation { get; set; }
    public IEnumerable<Identity> RelatedFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Association { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> ConnectorEnd { get; set; } = Enumerable.Empty<Identity>();
    public Identity SourceFeature { get; set; }
    /// <summary>
    /// SourceFeature holds one reference while TargetFeature holds a sequence. Nothing here keeps
    /// either of them in step with ConnectorEnd or RelatedFeature.
    /// </summary>
    public IEnumerable<Identity> TargetFeature { get; set; } = Enumerable.Empty<Identity>();
    public Identity DefaultFeaturingType { get; set; }
    public Identity OwningType { get; set; }
    public bool IsUnique { get; set; }
    public bool IsOrdered { get; set; }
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
    /// An enum property without an initialiser starts at the enum's zero value. Whichever member
    /// that is becomes the value of any instance whose Direction was never set.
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
    /// <summary>
    /// Multiplicity is one reference, not a sequence. Any limits it stands for are not applied to
    /// the sequences here, so a sequence may hold any number of entries.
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
    /// <summary>
    /// Since these are IEnumerable, a caller cannot add to them in place. To add a reference, build
    /// a new sequence and assign it. If a deferred LINQ query is assigned, it runs again on every
    /// enumeration, so materialise it first when stable contents matter.
    /// </summary>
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
    /// String properties have no initialiser, so they start null rather than empty. Code that
    /// serialises or compares them must allow for null.
    /// </summary>
    public string ElementId { get; set; }
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    public Identity Owner { get; set; }
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// AliasIds is the only sequence of strings, and it also starts empty. Duplicate or null
    /// entries are not filtered out.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    /// <summary>
    /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are stored separately.
    /// Setting one never fills in another, so a caller who wants Name to follow DeclaredName must
    /// set both.
    /// </summary>
    public string DeclaredShortName { get; set; }
    public string DeclaredName { get; set; }
    public string ShortName { get; set; }
    public string Name { get; set; }
    public string QualifiedName { get; set; }
    /// <summary>
    /// IsImpliedIncluded and IsImplied are separate flags with no link between them here.
    /// </summary>
    public bool IsImpliedIncluded { get; set; }
    public bool IsLibraryElement { get; set; }
    public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// OwningRelatedElement sits beside Owner, OwningRelationship and the other owning references.
    /// This class does not require them to agree.
    /// </summary>
    public Identity OwningRelatedElement { get; set; }
    public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
    public bool IsImplied { get; set; }
    public IEnumerable<Identity> ItemDefinition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
    public Identity IndividualDefinition { get; set; }
    public bool IsIndividual { get; set; }
    /// <summary>
    /// PortionKind also starts at its enum's zero value when not set. That is easy to confuse with
    /// IsPortion, a separate boolean that is not tied to it.
    /// </summary>
    public PortionKind PortionKind { get; set; }
    /// <summary>
    /// The sequence initialisers run for each new instance in declaration order, before any
    /// object-initialiser assignments. A value set by a caller therefore overrides the empty
    /// default.
    /// </summary>
    public IEnumerable<Identity> InterfaceDefinition { get; set; } = Enumerable.Empty<Identity>();
}
