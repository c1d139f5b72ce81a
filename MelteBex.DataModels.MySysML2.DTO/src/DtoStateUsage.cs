#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.ModelTyping.Common;
#endif
namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// Related model elements are held only as Identity references, never as nested objects, so a
/// record carries no object graph and cannot form cycles through other records.
/// </summary>
public class DtoStateUsage : IDtoBase
{
    /// <summary>
    /// Reference lists start as empty collections, so a newly built record never yields null here;
    /// only an explicit null assignment can. Because the type is IEnumerable, a deferred query may
    /// also be assigned, and it runs again on every enumeration.
    /// </summary>
    public IEnumerable<Identity> ActionDefinition { get; set; } = [];
    public IEnumerable<Identity> Behavior { get; set; } = [];
    public IEnumerable<Identity> Parameter { get; set; } = [];
    public IEnumerable<Identity> OccurrenceDefinition { get; set; } = [];
    /// <summary>
    /// Single references use a nullable Identity, where null means there is no such related
    /// element. List-valued references use an empty collection instead of null.
    /// </summary>
    public Identity? IndividualDefinition { get; set; }
    /// <summary>
    /// Flags default to false, so an input that leaves a flag out looks the same as one that sets
    /// it to false.
    /// </summary>
    public bool IsIndividual { get; set; }
    /// <summary>
    /// If nothing assigns this, it holds the enum's zero member. A reader cannot tell an unset kind
    /// from one deliberately set to that member.
    /// </summary>
    public PortionKind PortionKind { get; set; }
    public Identity? OwningType { get; set; }
    public bool IsUnique { get; set; }
    public bool IsOrdered { get; set; }
    public IEnumerable<Identity> Type { get; set; } = [];
    public IEnumerable<Identity> OwnedRedefinition { get; set; } = [];
    public IEnumerable<Identity> OwnedSubsetting { get; set; } = [];
    public Identity? OwningFeatureMembership { get; set; }
    public bool IsComposite { get; set; }
    public bool IsEnd { get; set; }
    public Identity? EndOwningType { get; set; }
    public IEnumerable<Identity> OwnedTyping { get; set; } = [];
    public IEnumerable<Identity> FeaturingType { get; set; } = [];
    public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = [];
    public bool IsDerived { get; set; }
    public IEnumerable<Identity> ChainingFeature { get; set; } = [];
    public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = [];
    public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = [];
    public bool IsPortion { get; set; }
    public bool IsVariable { get; set; }
    public bool IsConstant { get; set; }
    public Identity? OwnedReferenceSubsetting { get; set; }
    public Identity? FeatureTarget { get; set; }
    public Identity? CrossFeature { get; set; }
    /// <summary>
    /// The same rule as PortionKind applies here: an unset direction reads as the enum's zero
    /// member.
    /// </summary>
    public FeatureDirectionKind Direction { get; set; }
    public Identity? OwnedCrossSubsetting { get; set; }
    public IEnumerable<Identity> OwnedSpecialization { get; set; } = [];
    public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = [];
    public IEnumerable<Identity> Feature { get; set; } = [];
    public IEnumerable<Identity> OwnedFeature { get; set; } = [];
    public IEnumerable<Identity> Input { get; set; } = [];
    public IEnumerable<Identity> Output { get; set; } = [];
    public bool IsAbstract { get; set; }
    public IEnumerable<Identity> InheritedMembership { get; set; } = [];
    public IEnumerable<Identity> EndFeature { get; set; } = [];
    public IEnumerable<Identity> OwnedEndFeature { get; set; } = [];
    public bool IsSufficient { get; set; }
    public Identity? OwnedConjugator { get; set; }
    public bool IsConjugated { get; set; }
    public IEnumerable<Identity> InheritedFeature { get; set; } = [];
    public Identity? Multiplicity { get; set; }
    public IEnumerable<Identity> UnioningType { get; set; } = [];
    public IEnumerable<Identity> OwnedIntersecting { get; set; } = [];
    public IEnumerable<Identity> IntersectingType { get; set; } = [];
    public IEnumerable<Identity> OwnedUnioning { get; set; } = [];
    public IEnumerable<Identity> OwnedDisjoining { get; set; } = [];
    public IEnumerable<Identity> FeatureMembership { get; set; } = [];
    public IEnumerable<Identity> DifferencingType { get; set; } = [];
    public IEnumerable<Identity> OwnedDifferencing { get; set; } = [];
    public IEnumerable<Identity> DirectedFeature { get; set; } = [];
    public IEnumerable<Identity> Membership { get; set; } = [];
    public IEnumerable<Identity> OwnedImport { get; set; } = [];
    public IEnumerable<Identity> Member { get; set; } = [];
    public IEnumerable<Identity> OwnedMember { get; set; } = [];
    public IEnumerable<Identity> OwnedMembership { get; set; } = [];
    public IEnumerable<Identity> ImportedMembership { get; set; } = [];
    public Identity? OwningMembership { get; set; }
    public Identity? OwningRelationship { get; set; }
    public Identity? OwningNamespace { get; set; }
    /// <summary>
    /// The element's own id is a plain string and stays null until assigned. The related elements,
    /// by contrast, are all referenced by Identity.
    /// </summary>
    public string? ElementId { get; set; }
    public IEnumerable<Identity> OwnedRelationship { get; set; } = [];
    public Identity? Owner { get; set; }
    public IEnumerable<Identity> OwnedElement { get; set; } = [];
    public IEnumerable<Identity> Documentation { get; set; } = [];
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = [];
    public IEnumerable<Identity> TextualRepresentation { get; set; } = [];
    /// <summary>
    /// Aliases are kept as raw strings rather than Identity references, and the collection starts
    /// empty.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = [];
    public string? DeclaredShortName { get; set; }
    /// <summary>
    /// The declared and effective names are separate nullable fields. Nothing in this record keeps
    /// them consistent with each other or with QualifiedName.
    /// </summary>
    public string? DeclaredName { get; set; }
    public string? ShortName { get; set; }
    public string? Name { get; set; }
    public string? QualifiedName { get; set; }
    public bool IsImpliedIncluded { get; set; }
    public bool IsLibraryElement { get; set; }
    public bool MayTimeVary { get; set; }
    public bool IsReference { get; set; }
    public IEnumerable<Identity> Variant { get; set; } = [];
    public IEnumerable<Identity> VariantMembership { get; set; } = [];
    public Identity? OwningDefinition { get; set; }
    public Identity? OwningUsage { get; set; }
    public IEnumerable<Identity> Definition { get; set; } = [];
    public IEnumerable<Identity> Usage { get; set; } = [];
    public IEnumerable<Identity> DirectedUsage { get; set; } = [];
    public IEnumerable<Identity> NestedUsage { get; set; } = [];
    public IEnumerable<Identity> NestedReference { get; set; } = [];
    public IEnumerable<Identity> NestedAttribute { get; set; } = [];
    public IEnumerable<Identity> NestedEnumeration { get; set; } = [];
    public IEnumerable<Identity> NestedOccurrence { get; set; } = [];
    public IEnumerable<Identity> NestedItem { get; set; } = [];
    public IEnumerable<Identity> NestedPart { get; set; } = [];
    public IEnumerable<Identity> NestedPort { get; set; } = [];
    public IEnumerable<Identity> NestedConnection { get; set; } = [];
    public IEnumerable<Identity> NestedFlow { get; set; } = [];
    public IEnumerable<Identity> NestedInterface { get; set; } = [];
    public IEnumerable<Identity> NestedAllocation { get; set; } = [];
    public IEnumerable<Identity> NestedAction { get; set; } = [];
    public IEnumerable<Identity> NestedState { get; set; } = [];
    public IEnumerable<Identity> NestedTransition { get; set; } = [];
    public IEnumerable<Identity> NestedCalculation { get; set; } = [];
    public IEnumerable<Identity> NestedConstraint { get; set; } = [];
    public IEnumerable<Identity> NestedRequirement { get; set; } = [];
    public IEnumerable<Identity> NestedConcern { get; set; } = [];
    public IEnumerable<Identity> NestedCase { get; set; } = [];
    public IEnumerable<Identity> NestedAnalysisCase { get; set; } = [];
    public IEnumerable<Identity> NestedVerificationCase { get; set; } = [];
    public IEnumerable<Identity> NestedUseCase { get; set; } = [];
    public IEnumerable<Identity> NestedView { get; set; } = [];
    public IEnumerable<Identity> NestedViewpoint { get; set; } = [];
    public IEnumerable<Identity> NestedRendering { get; set; } = [];
    public IEnumerable<Identity> NestedMetadata { get; set; } = [];
    public bool IsVariation { get; set; }
    public IEnumerable<Identity> StateDefinition { get; set; } = [];
    public Identity? EntryAction { get; set; }
    public Identity? DoAction { get; set; }
    public Identity? ExitAction { get; set; }
    public bool IsParallel { get; set; }
}
