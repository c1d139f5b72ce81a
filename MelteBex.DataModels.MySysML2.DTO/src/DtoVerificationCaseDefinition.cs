/*
 * Holds the data of one verification-case-definition element as a flat set of read-write
 * properties. Each property passes straight through to its own private field, with no checks,
 * conversion or side effects. Single references are stored as Identity values, many-valued
 * references as sequences of Identity, and the rest as plain bools and strings. Nothing here
 * derives one property from another, so related members agree only if whoever fills the object
 * sets them together. Sequence fields start empty, while Identity and string fields start at their
 * type defaults, so a new instance stays partly unset until each property is assigned.
 */
using System.Linq;
using System.Text.Json.Serialization;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// The class declares no constructor, so creating an instance runs only the field initialisers.
/// After that, sequences are empty, bools are false and strings are null, and no property must be
/// set before the object is used.
/// </summary>
public class DtoVerificationCaseDefinition:
	IDtoBase
{
	/// <summary>
	/// Single-valued references like this one have no initialiser, so until they are assigned they
	/// hold the default of Identity. Code that reads them has to handle that unset case itself.
	/// </summary>
	private Identity objectiveRequirement;
	/// <summary>
	/// The setter stores the value as given. Nothing ties it to the entries of OwnedRequirement or
	/// VerifiedRequirement, and setting one does not change the others.
	/// </summary>
	public Identity ObjectiveRequirement
	{
		get => objectiveRequirement;
		set => objectiveRequirement = value;
	}

	private Identity subjectParameter;
	/// <summary>
	/// Stored apart from the Parameter sequence. Setting this does not add the value to Parameter,
	/// and listing a value in Parameter does not set this.
	/// </summary>
	public Identity SubjectParameter
	{
		get => subjectParameter;
		set => subjectParameter = value;
	}

	/// <summary>
	/// Initialised to an empty sequence, so a foreach over a new object runs zero times instead of
	/// throwing. The setter still accepts null, and after that the getter returns null and a plain
	/// foreach over it throws.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> actorParameter = Enumerable.Empty<Identity>();
	/// <summary>
	/// The setter keeps the caller's reference and makes no copy. For example, assign a List
	/// holding two identities, then add a third to that same list, and ActorParameter now yields
	/// three items.
	/// </summary>
	public System.Collections.Generic.IEnumerable<Identity> ActorParameter
	{
		get => actorParameter;
		set => actorParameter = value;
	}

	/// <summary>
	/// If a lazy LINQ query is assigned here, the query itself is stored. Each enumeration then
	/// reruns it against its source, so two reads can return different items if that source changed
	/// in between.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> calculation = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Calculation
	{
		get => calculation;
		set => calculation = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> expression = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Expression
	{
		get => expression;
		set => expression = value;
	}

	/// <summary>
	/// One Identity, not a sequence, and it is independent of Calculation and Expression above.
	/// </summary>
	private Identity result;
	public Identity Result
	{
		get => result;
		set => result = value;
	}

	/// <summary>
	/// Defaults to false. No code in this class works it out from Expression, Result or any other
	/// member, so it only reflects the last value assigned.
	/// </summary>
	private bool isModelLevelEvaluable;
	public bool IsModelLevelEvaluable
	{
		get => isModelLevelEvaluable;
		set => isModelLevelEvaluable = value;
	}

	/// <summary>
	/// Action and Step below are separate sequences. An identity placed in one is not copied into
	/// the other.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> action = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Action
	{
		get => action;
		set => action = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> step = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Step
	{
		get => step;
		set => step = value;
	}

	/// <summary>
	/// Not built from Input, Output or SubjectParameter. Each of these lists holds exactly what was
	/// last assigned to it.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Parameter
	{
		get => parameter;
		set => parameter = value;
	}

	/// <summary>
	/// OwnedSubclassification and OwnedSpecialization are kept apart, and nothing checks that one
	/// is contained in the other.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedSubclassification
	{
		get => ownedSubclassification;
		set => ownedSubclassification = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
	{
		get => ownedSpecialization;
		set => ownedSpecialization = value;
	}

	/// <summary>
	/// OwnedFeatureMembership, Feature and OwnedFeature are three unrelated sequences as far as
	/// this class goes. Adding a feature to one leaves the other two as they were.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
	{
		get => ownedFeatureMembership;
		set => ownedFeatureMembership = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Feature
	{
		get => feature;
		set => feature = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
	{
		get => ownedFeature;
		set => ownedFeature = value;
	}

	/// <summary>
	/// Input and Output are filled independently of DirectedFeature further down, and an identity
	/// may appear in both or in neither.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> input = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Input
	{
		get => input;
		set => input = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> output = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Output
	{
		get => output;
		set => output = value;
	}

	/// <summary>
	/// A plain flag that starts false. No member here reads it, so it changes nothing about how the
	/// other properties behave.
	/// </summary>
	private bool isAbstract;
	public bool IsAbstract
	{
		get => isAbstract;
		set => isAbstract = value;
	}

	/// <summary>
	/// Inherited sets are not computed from the specialization lists. They stay empty until a
	/// caller assigns them.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
	{
		get => inheritedMembership;
		set => inheritedMembership = value;
	}

	/// <summary>
	/// EndFeature and OwnedEndFeature are stored separately. No rule here keeps OwnedEndFeature a
	/// subset of EndFeature.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> EndFeature
	{
		get => endFeature;
		set => endFeature = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
	{
		get => ownedEndFeature;
		set => ownedEndFeature = value;
	}

	/// <summary>
	/// A flag that starts false, set only by assignment.
	/// </summary>
	private bool isSufficient;
	public bool IsSufficient
	{
		get => isSufficient;
		set => isSufficient = value;
	}

	/// <summary>
	/// Assigning OwnedConjugator does not set IsConjugated below, and clearing it does not reset
	/// that flag. Callers must write both.
	/// </summary>
	private Identity ownedConjugator;
	public Identity OwnedConjugator
	{
		get => ownedConjugator;
		set => ownedConjugator = value;
	}

	private bool isConjugated;
	public bool IsConjugated
	{
		get => isConjugated;
		set => isConjugated = value;
	}

	/// <summary>
	/// Like InheritedMembership, this stays empty until assigned. Enumerating it on a fresh object
	/// yields nothing.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
	{
		get => inheritedFeature;
		set => inheritedFeature = value;
	}

	/// <summary>
	/// One Identity, left at its default until set. Nothing here interprets it as bounds.
	/// </summary>
	private Identity multiplicity;
	public Identity Multiplicity
	{
		get => multiplicity;
		set => multiplicity = value;
	}

	/// <summary>
	/// The unioning, intersecting and differencing members each come as a pair: the referenced
	/// types and the owned relationships. Each pair is stored in two unrelated sequences, and no
	/// count or content match is enforced.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> UnioningType
	{
		get => unioningType;
		set => unioningType = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
	{
		get => ownedIntersecting;
		set => ownedIntersecting = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> IntersectingType
	{
		get => intersectingType;
		set => intersectingType = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
	{
		get => ownedUnioning;
		set => ownedUnioning = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
	{
		get => ownedDisjoining;
		set => ownedDisjoining = value;
	}

	/// <summary>
	/// FeatureMembership is independent of OwnedFeatureMembership above, so callers must include
	/// the owned entries here themselves if both should list them.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
	{
		get => featureMembership;
		set => featureMembership = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> DifferencingType
	{
		get => differencingType;
		set => differencingType = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
	{
		get => ownedDifferencing;
		set => ownedDifferencing = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
	{
		get => directedFeature;
		set => directedFeature = value;
	}

	/// <summary>
	/// Membership is not computed as OwnedMembership plus ImportedMembership plus
	/// InheritedMembership. Each list is whatever was last assigned.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Membership
	{
		get => membership;
		set => membership = value;
	}

	/// <summary>
	/// Kept apart from ImportedMembership, so adding an import here does not fill that list.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedImport
	{
		get => ownedImport;
		set => ownedImport = value;
	}

	/// <summary>
	/// Member and OwnedMember are two separate lists, and an owned member is not added to Member
	/// automatically.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> member = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Member
	{
		get => member;
		set => member = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedMember
	{
		get => ownedMember;
		set => ownedMember = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
	{
		get => ownedMembership;
		set => ownedMembership = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
	{
		get => importedMembership;
		set => importedMembership = value;
	}

	/// <summary>
	/// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent single
	/// references. Setting one leaves the others at whatever they held, including their defaults.
	/// </summary>
	private Identity owningMembership;
	public Identity OwningMembership
	{
		get => owningMembership;
		set => owningMembership = value;
	}

	private Identity owningRelationship;
	public Identity OwningRelationship
	{
		get => owningRelationship;
		set => owningRelationship = value;
	}

	private Identity owningNamespace;
	public Identity OwningNamespace
	{
		get => owningNamespace;
		set => owningNamespace = value;
	}

	/// <summary>
	/// A string rather than an Identity, and null until set. Nothing here checks it against the
	/// Identity values held in other properties.
	/// </summary>
	private string elementId;
	public string ElementId
	{
		get => elementId;
		set => elementId = value;
	}

	/// <summary>
	/// OwnedRelationship and OwnedElement are separate sequences. Adding to one does not add to the
	/// other.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
	{
		get => ownedRelationship;
		set => ownedRelationship = value;
	}

	private Identity owner;
	public Identity Owner
	{
		get => owner;
		set => owner = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedElement
	{
		get => ownedElement;
		set => ownedElement = value;
	}

	/// <summary>
	/// Documentation, OwnedAnnotation and TextualRepresentation are all plain Identity sequences
	/// that start empty and are set independently.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Documentation
	{
		get => documentation;
		set => documentation = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
	{
		get => ownedAnnotation;
		set => ownedAnnotation = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
	{
		get => textualRepresentation;
		set => textualRepresentation = value;
	}

	/// <summary>
	/// The only sequence of strings in the class; every other sequence holds Identity values.
	/// Duplicate or null entries are kept as given.
	/// </summary>
	private System.Collections.Generic.IEnumerable<string> aliasIds = Enumerable.Empty<string>();
	public System.Collections.Generic.IEnumerable<string> AliasIds
	{
		get => aliasIds;
		set => aliasIds = value;
	}

	/// <summary>
	/// DeclaredShortName and ShortName are stored separately. ShortName is not filled from
	/// DeclaredShortName when it is left null.
	/// </summary>
	private string declaredShortName;
	public string DeclaredShortName
	{
		get => declaredShortName;
		set => declaredShortName = value;
	}

	/// <summary>
	/// DeclaredName and Name are independent fields. For example, after setting DeclaredName to "A"
	/// on a new object, Name still returns null.
	/// </summary>
	private string declaredName;
	public string DeclaredName
	{
		get => declaredName;
		set => declaredName = value;
	}

	private string shortName;
	public string ShortName
	{
		get => shortName;
		set => shortName = value;
	}

	private string name;
	public string Name
	{
		get => name;
		set => name = value;
	}

	/// <summary>
	/// Not built from Name and OwningNamespace. It stays null until assigned, and nothing here
	/// checks that it agrees with them.
	/// </summary>
	private string qualifiedName;
	public string QualifiedName
	{
		get => qualifiedName;
		set => qualifiedName = value;
	}

	/// <summary>
	/// Each of the bool flags from here to IsVariation starts false. None of them is read by any
	/// other member of the class.
	/// </summary>
	private bool isImpliedIncluded;
	public bool IsImpliedIncluded
	{
		get => isImpliedIncluded;
		set => isImpliedIncluded = value;
	}

	private bool isLibraryElement;
	public bool IsLibraryElement
	{
		get => isLibraryElement;
		set => isLibraryElement = value;
	}

	private bool isIndividual;
	public bool IsIndividual
	{
		get => isIndividual;
		set => isIndividual = value;
	}

	/// <summary>
	/// Not derived from Variant. It can be true with an empty Variant list, or false with a filled
	/// one.
	/// </summary>
	private bool isVariation;
	public bool IsVariation
	{
		get => isVariation;
		set => isVariation = value;
	}

	/// <summary>
	/// Variant and VariantMembership are separate lists. Nothing checks that they have the same
	/// number of entries.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Variant
	{
		get => variant;
		set => variant = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> VariantMembership
	{
		get => variantMembership;
		set => variantMembership = value;
	}

	/// <summary>
	/// Usage, DirectedUsage and OwnedUsage are three independent sequences. An identity in
	/// OwnedUsage is not added to Usage.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> Usage
	{
		get => usage;
		set => usage = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> DirectedUsage
	{
		get => directedUsage;
		set => directedUsage = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedUsage = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedUsage
	{
		get => ownedUsage;
		set => ownedUsage = value;
	}

	/// <summary>
	/// Each sequence from OwnedReference down to OwnedMetadata is filled apart from OwnedUsage. An
	/// identity listed in one of them is not added to OwnedUsage, and the class checks for no
	/// duplicates within or across them.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedReference = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedReference
	{
		get => ownedReference;
		set => ownedReference = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedAttribute = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedAttribute
	{
		get => ownedAttribute;
		set => ownedAttribute = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedEnumeration = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedEnumeration
	{
		get => ownedEnumeration;
		set => ownedEnumeration = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedOccurrence = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedOccurrence
	{
		get => ownedOccurrence;
		set => ownedOccurrence = value;
	}

	/// <summary>
	/// Like its neighbours, the setter stores the caller's sequence reference directly. Changes
	/// made later to that sequence show through this getter.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedItem = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedItem
	{
		get => ownedItem;
		set => ownedItem = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedPart = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedPart
	{
		get => ownedPart;
		set => ownedPart = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedPort = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedPort
	{
		get => ownedPort;
		set => ownedPort = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedConnection = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedConnection
	{
		get => ownedConnection;
		set => ownedConnection = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedFlow = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedFlow
	{
		get => ownedFlow;
		set => ownedFlow = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedInterface = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedInterface
	{
		get => ownedInterface;
		set => ownedInterface = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedAllocation = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedAllocation
	{
		get => ownedAllocation;
		set => ownedAllocation = value;
	}

	/// <summary>
	/// Independent of Action and Step above. Owned actions listed here are not added to those
	/// lists.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedAction = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedAction
	{
		get => ownedAction;
		set => ownedAction = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedState = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedState
	{
		get => ownedState;
		set => ownedState = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedTransition = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedTransition
	{
		get => ownedTransition;
		set => ownedTransition = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedCalculation = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedCalculation
	{
		get => ownedCalculation;
		set => ownedCalculation = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedConstraint = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedConstraint
	{
		get => ownedConstraint;
		set => ownedConstraint = value;
	}

	/// <summary>
	/// Separate from ObjectiveRequirement and VerifiedRequirement. Assigning here touches neither
	/// of them.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedRequirement = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedRequirement
	{
		get => ownedRequirement;
		set => ownedRequirement = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedConcern = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedConcern
	{
		get => ownedConcern;
		set => ownedConcern = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedCase = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedCase
	{
		get => ownedCase;
		set => ownedCase = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedAnalysisCase = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedAnalysisCase
	{
		get => ownedAnalysisCase;
		set => ownedAnalysisCase = value;
	}

	/// <summary>
	/// Starts empty and can hold any number of identities, including none. Nothing limits what it
	/// may contain.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedVerificationCase = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedVerificationCase
	{
		get => ownedVerificationCase;
		set => ownedVerificationCase = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedUseCase = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedUseCase
	{
		get => ownedUseCase;
		set => ownedUseCase = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedView = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedView
	{
		get => ownedView;
		set => ownedView = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedViewpoint = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedViewpoint
	{
		get => ownedViewpoint;
		set => ownedViewpoint = value;
	}

	private System.Collections.Generic.IEnumerable<Identity> ownedRendering = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedRendering
	{
		get => ownedRendering;
		set => ownedRendering = value;
	}

	/// <summary>
	/// Stored independently of OwnedAnnotation, so metadata entries are not mirrored there.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> OwnedMetadata
	{
		get => ownedMetadata;
		set => ownedMetadata = value;
	}

	/// <summary>
	/// Not linked to ObjectiveRequirement or OwnedRequirement. Like every other property, it
	/// returns exactly the reference last assigned, or an empty sequence if it was never set.
	/// </summary>
	private System.Collections.Generic.IEnumerable<Identity> verifiedRequirement = Enumerable.Empty<Identity>();
	public System.Collections.Generic.IEnumerable<Identity> VerifiedRequirement
	{
		get => verifiedRequirement;
		set => verifiedRequirement = value;
	}
}
