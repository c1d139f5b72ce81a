/*
 * Holds the data of one model element as a flat set of settable properties, with no behavior of
 * its own. References to other elements are stored as Identity values instead of object links.
 * Single references are nullable, multi-valued ones are IEnumerable<Identity> sequences that start
 * empty, flags are bools that start false, and names are nullable strings. Nothing here checks
 * that related values agree, so the code that fills or reads an instance decides which properties
 * are set and how they relate.
 */
namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// With no constructor declared, the implicit parameterless one leaves every property at its
/// initializer or type default, so an object initializer only needs to set the values it knows.
/// </summary>
public class DtoPerformActionUsage : IDtoBase
{
	/// <summary>
	/// Each collection property starts as an empty sequence rather than null, so a reader can
	/// enumerate it right after construction. An assigned value is stored as given, so a lazy LINQ
	/// query placed here runs again on each enumeration.
	/// </summary>
	public IEnumerable<Identity> ActionDefinition { get; set; }
		= Enumerable.Empty<Identity>();

	/// <summary>
	/// Single references like this one start as null, which is how an absent reference is
	/// represented here.
	/// </summary>
	public Identity? EventOccurrence { get; set; }

	/// <summary>
	/// IsReference and IsComposite are separate bools with nothing linking them, so a producer can
	/// set both true or both false, and keeping them consistent falls to the caller.
	/// </summary>
	public bool IsReference { get; set; }

	public IEnumerable<Identity> Behavior { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Parameter { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OccurrenceDefinition { get; set; }
		= Enumerable.Empty<Identity>();

	public Identity? IndividualDefinition { get; set; }

	public bool IsIndividual { get; set; }

	/// <summary>
	/// PortionKind and Direction hold their enum type's default value until assigned, so a reader
	/// cannot tell an omitted value from one set explicitly to that default.
	/// </summary>
	public PortionKind PortionKind { get; set; }

	public Identity? OwningType { get; set; }

	public bool IsUnique { get; set; }

	public bool IsOrdered { get; set; }

	/// <summary>
	/// Type holds identities only; resolving them to elements happens outside this class, and the
	/// sequence yields items in whatever order the assigner supplied.
	/// </summary>
	public IEnumerable<Identity> Type { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedRedefinition { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedSubsetting { get; set; }
		= Enumerable.Empty<Identity>();

	/// <summary>
	/// OwningFeatureMembership, OwningMembership, OwningRelationship, OwningNamespace and Owner are
	/// each stored separately, and this class does not keep them in step with one another.
	/// </summary>
	public Identity? OwningFeatureMembership { get; set; }

	public bool IsComposite { get; set; }

	public bool IsEnd { get; set; }

	public Identity? EndOwningType { get; set; }

	public IEnumerable<Identity> OwnedTyping { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> FeaturingType { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedTypeFeaturing { get; set; }
		= Enumerable.Empty<Identity>();

	public bool IsDerived { get; set; }

	public IEnumerable<Identity> ChainingFeature { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedFeatureInverting { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedFeatureChaining { get; set; }
		= Enumerable.Empty<Identity>();

	public bool IsPortion { get; set; }

	public bool IsVariable { get; set; }

	public bool IsConstant { get; set; }

	public Identity? OwnedReferenceSubsetting { get; set; }

	public Identity? FeatureTarget { get; set; }

	public Identity? CrossFeature { get; set; }

	public FeatureDirectionKind Direction { get; set; }

	public Identity? OwnedCrossSubsetting { get; set; }

	public IEnumerable<Identity> OwnedSpecialization { get; set; }
		= Enumerable.Empty<Identity>();

	/// <summary>
	/// OwnedFeatureMembership and FeatureMembership are distinct lists and nothing copies one into
	/// the other, so code that needs both must combine them itself.
	/// </summary>
	public IEnumerable<Identity> OwnedFeatureMembership { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Feature { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedFeature { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Input { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Output { get; set; }
		= Enumerable.Empty<Identity>();

	public bool IsAbstract { get; set; }

	public IEnumerable<Identity> InheritedMembership { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> EndFeature { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedEndFeature { get; set; }
		= Enumerable.Empty<Identity>();

	public bool IsSufficient { get; set; }

	public Identity? OwnedConjugator { get; set; }

	public bool IsConjugated { get; set; }

	public IEnumerable<Identity> InheritedFeature { get; set; }
		= Enumerable.Empty<Identity>();

	public Identity? Multiplicity { get; set; }

	public IEnumerable<Identity> UnioningType { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedIntersecting { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> IntersectingType { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedUnioning { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedDisjoining { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> FeatureMembership { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> DifferencingType { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedDifferencing { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> DirectedFeature { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Membership { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedImport { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Member { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedMember { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedMembership { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> ImportedMembership { get; set; }
		= Enumerable.Empty<Identity>();

	public Identity? OwningMembership { get; set; }

	public Identity? OwningRelationship { get; set; }

	public Identity? OwningNamespace { get; set; }

	/// <summary>
	/// ElementId is a plain nullable string, while every cross-reference uses Identity; nothing
	/// here checks that it is present or unique.
	/// </summary>
	public string? ElementId { get; set; }

	public IEnumerable<Identity> OwnedRelationship { get; set; }
		= Enumerable.Empty<Identity>();

	public Identity? Owner { get; set; }

	public IEnumerable<Identity> OwnedElement { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Documentation { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> OwnedAnnotation { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> TextualRepresentation { get; set; }
		= Enumerable.Empty<Identity>();

	/// <summary>
	/// AliasIds is the one collection of strings instead of Identity values; it also starts empty.
	/// </summary>
	public IEnumerable<string> AliasIds { get; set; }
		= Enumerable.Empty<string>();

	/// <summary>
	/// DeclaredName and Name, and DeclaredShortName and ShortName, are stored side by side with no
	/// derivation between them. For example, setting only DeclaredName leaves Name null, so a
	/// producer must fill each one it wants readers to see.
	/// </summary>
	public string? DeclaredShortName { get; set; }

	public string? DeclaredName { get; set; }

	public string? ShortName { get; set; }

	public string? Name { get; set; }

	/// <summary>
	/// QualifiedName is a stored string, not computed from Owner or OwningNamespace, so changing
	/// those identities does not update it.
	/// </summary>
	public string? QualifiedName { get; set; }

	/// <summary>
	/// Like every bool here, it reads false until set, so a missing value and an explicit false
	/// look the same.
	/// </summary>
	public bool IsImpliedIncluded { get; set; }

	public bool IsLibraryElement { get; set; }

	public bool MayTimeVary { get; set; }

	public IEnumerable<Identity> Variant { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> VariantMembership { get; set; }
		= Enumerable.Empty<Identity>();

	public Identity? OwningDefinition { get; set; }

	public Identity? OwningUsage { get; set; }

	/// <summary>
	/// Definition and Usage are stored independently of the more specific lists that follow;
	/// putting an identity in NestedPart adds nothing to Usage or NestedUsage.
	/// </summary>
	public IEnumerable<Identity> Definition { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> Usage { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> DirectedUsage { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedUsage { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedReference { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedAttribute { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedEnumeration { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedOccurrence { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedItem { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedPart { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedPort { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedConnection { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedFlow { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedInterface { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedAllocation { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedAction { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedState { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedTransition { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedCalculation { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedConstraint { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedRequirement { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedConcern { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedCase { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedAnalysisCase { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedVerificationCase { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedUseCase { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedView { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedViewpoint { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedRendering { get; set; }
		= Enumerable.Empty<Identity>();

	public IEnumerable<Identity> NestedMetadata { get; set; }
		= Enumerable.Empty<Identity>();

	/// <summary>
	/// IsVariation is not tied to Variant or VariantMembership, so a true flag with empty variant
	/// lists can be stored as is.
	/// </summary>
	public bool IsVariation { get; set; }

	/// <summary>
	/// PerformedAction is a single nullable identity, kept apart from the ActionDefinition sequence
	/// at the top; a null here says nothing about whether ActionDefinition is empty, and the
	/// reverse holds as well.
	/// </summary>
	public Identity? PerformedAction { get; set; }

}
