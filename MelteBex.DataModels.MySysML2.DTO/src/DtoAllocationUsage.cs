/*
 * Holds one allocation usage as a plain data record with no behaviour: its scalar flags, names and
 * identifiers, plus its links to other model elements, each stored as an Identity or a sequence of
 * Identity values rather than as object references. Every sequence property starts as an empty
 * sequence, so a consumer can enumerate an unset list without a null check. Single-valued links
 * and strings have no initializer and keep their type's default until assigned. No property checks
 * or keeps consistent any other, so whatever code fills the object decides whether related values
 * agree.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// The class adds no logic of its own: every member is an auto-property with a public getter and
/// setter, so any code holding an instance can replace any value, including setting a sequence back
/// to null.
/// </summary>
public class DtoAllocationUsage : IDtoBase
{
	/// <summary>
	/// Enumerable.Empty returns a cached empty sequence, so an unset list enumerates to zero items
	/// instead of throwing; if a deferred LINQ query is assigned instead, each enumeration reruns
	/// that query.
	/// </summary>
	public IEnumerable<Identity> ConnectionDefinition { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> PartDefinition { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// Boolean flags default to false, so an unset flag cannot be told apart from one explicitly
	/// set to false.
	/// </summary>
	public bool MayTimeVary { get; set; }
	public bool IsReference { get; set; }
	public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// Single-valued links have no initializer and hold the default of Identity until set, which is
	/// null if Identity is a reference type, so callers reading them should not assume a value is
	/// present.
	/// </summary>
	public Identity OwningDefinition { get; set; }
	public Identity OwningUsage { get; set; }
	/// <summary>
	/// These two sequences are independent of the definition-specific and nested lists below;
	/// nothing here derives one from another.
	/// </summary>
	public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// Each nested-kind list is a separate property, so one referenced element may appear in
	/// NestedUsage and in a kind-specific list such as NestedPart without anything tying the two
	/// together.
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
	/// IsVariation is a separate flag from the Variant and VariantMembership lists above; setting
	/// one does not change the others.
	/// </summary>
	public bool IsVariation { get; set; }
	public IEnumerable<Identity> RelatedFeature { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Association { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> ConnectorEnd { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// SourceFeature holds at most one link while TargetFeature holds any number, so a
	/// connection-like record with three ends would carry one source here and two targets below.
	/// </summary>
	public Identity SourceFeature { get; set; }
	public IEnumerable<Identity> TargetFeature { get; set; } = Enumerable.Empty<Identity>();
	public Identity DefaultFeaturingType { get; set; }
	public Identity OwningType { get; set; }
	public bool IsUnique { get; set; }
	public bool IsOrdered { get; set; }
	/// <summary>
	/// Type and OwnedTyping are stored separately, so a reader wanting typing links must pick which
	/// list to trust.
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
	/// <summary>
	/// These subsetting and target links are single values like the other un-initialized Identity
	/// properties, not sequences.
	/// </summary>
	public Identity OwnedReferenceSubsetting { get; set; }
	public Identity FeatureTarget { get; set; }
	public Identity CrossFeature { get; set; }
	/// <summary>
	/// Direction is an enum with no initializer, so until assigned it holds the enum's zero value,
	/// whether or not that value is a named member.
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
	/// <summary>
	/// IsConjugated and OwnedConjugator are stored independently; nothing forces the flag to be
	/// true when a conjugator link is set.
	/// </summary>
	public Identity OwnedConjugator { get; set; }
	public bool IsConjugated { get; set; }
	public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// Multiplicity is a single Identity link, not a number, so any bounds must be looked up on the
	/// referenced element.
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
	/// ElementId is a plain string rather than an Identity and defaults to null, so a newly
	/// constructed record has no identifier until one is assigned.
	/// </summary>
	public string ElementId { get; set; }
	public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
	public Identity Owner { get; set; }
	public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// AliasIds holds raw strings instead of Identity values and starts as an empty sequence like
	/// the link lists.
	/// </summary>
	public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
	/// <summary>
	/// The declared and effective name properties are separate strings that all default to null;
	/// nothing here computes Name from DeclaredName or QualifiedName from the owner chain.
	/// </summary>
	public string DeclaredShortName { get; set; }
	public string DeclaredName { get; set; }
	public string ShortName { get; set; }
	public string Name { get; set; }
	public string QualifiedName { get; set; }
	public bool IsImpliedIncluded { get; set; }
	public bool IsLibraryElement { get; set; }
	public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// Target and Source are sequences, unlike SourceFeature above, so both ends may hold several
	/// or zero links.
	/// </summary>
	public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
	public Identity OwningRelatedElement { get; set; }
	public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
	public bool IsImplied { get; set; }
	public IEnumerable<Identity> ItemDefinition { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
	public Identity IndividualDefinition { get; set; }
	public bool IsIndividual { get; set; }
	/// <summary>
	/// The property shares its enum type's name, which C# permits; it defaults to the enum's zero
	/// value when not assigned.
	/// </summary>
	public PortionKind PortionKind { get; set; }
	/// <summary>
	/// AllocationDefinition starts empty like the other sequences and is kept apart from
	/// ConnectionDefinition and PartDefinition at the top of the class.
	/// </summary>
	public IEnumerable<Identity> AllocationDefinition { get; set; } = Enumerable.Empty<Identity>();
}
