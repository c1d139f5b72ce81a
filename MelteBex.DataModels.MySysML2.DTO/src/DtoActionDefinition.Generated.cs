/*
 * Holds the state of one action definition as a flat data-transfer object. Each relationship to
 * another element is stored as either a single Identity value or a sequence of Identity values,
 * alongside plain string and bool attributes. Every public property reads and writes one private
 * backing field directly, with no validation, copying or change notification, so readers get back
 * the exact reference a caller assigned. Sequence fields start as empty enumerables, so a new
 * instance can be enumerated without null checks until a caller assigns null. No member reads
 * another, so properties may be set in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Implements IDtoBase and declares no constructor. Instances start from the field initializers
	/// below and are then filled through the property setters.
	/// </summary>
	public class DtoActionDefinition : IDtoBase
	{
		/// <summary>
		/// Enumerable.Empty yields a zero-length sequence, so Step reads as an empty enumeration
		/// rather than null on a new instance. Every other IEnumerable field in this class uses the
		/// same initializer, down to _action.
		/// </summary>
		private IEnumerable<Identity> _step = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedSubclassification = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
		/// <summary>
		/// _aliasIds is the only sequence of strings rather than Identity values. Like the others,
		/// it defaults to empty, not null.
		/// </summary>
		private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
		private IEnumerable<Identity> _variant = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _variantMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _usage = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _directedUsage = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedUsage = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedReference = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedAttribute = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedEnumeration = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedOccurrence = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedItem = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedPart = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedPort = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedConnection = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedFlow = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedInterface = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedAllocation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedAction = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedState = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedTransition = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedCalculation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedConstraint = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedRequirement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedConcern = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedCase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedAnalysisCase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedVerificationCase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedUseCase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedView = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedViewpoint = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedRendering = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedMetadata = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _action = Enumerable.Empty<Identity>();
		/// <summary>
		/// The setter stores the given reference as is. Assigning null replaces the empty default,
		/// after which a foreach over Step throws NullReferenceException. Assigning a List keeps
		/// that same list, so later changes to it show through this property.
		/// </summary>
		public IEnumerable<Identity> Step { get { return _step; } set { _step = value; } }
		public IEnumerable<Identity> Parameter { get { return _parameter; } set { _parameter = value; } }
		/// <summary>
		/// Bool backing fields without an initializer default to false, so IsIndividual reads false
		/// on a new instance until a caller sets it.
		/// </summary>
		private bool _isIndividual;
		public bool IsIndividual { get { return _isIndividual; } set { _isIndividual = value; } }
		public IEnumerable<Identity> OwnedSubclassification { get { return _ownedSubclassification; } set { _ownedSubclassification = value; } }
		public IEnumerable<Identity> OwnedSpecialization { get { return _ownedSpecialization; } set { _ownedSpecialization = value; } }
		public IEnumerable<Identity> OwnedFeatureMembership { get { return _ownedFeatureMembership; } set { _ownedFeatureMembership = value; } }
		/// <summary>
		/// Feature and OwnedFeature are separate fields. Neither is derived from or checked against
		/// the other, so a caller that fills one must fill the other itself.
		/// </summary>
		public IEnumerable<Identity> Feature { get { return _feature; } set { _feature = value; } }
		public IEnumerable<Identity> OwnedFeature { get { return _ownedFeature; } set { _ownedFeature = value; } }
		/// <summary>
		/// Input and Output are stored independently of Parameter. Setting Parameter does not split
		/// its entries into inputs and outputs; each list holds only what was assigned to it.
		/// </summary>
		public IEnumerable<Identity> Input { get { return _input; } set { _input = value; } }
		public IEnumerable<Identity> Output { get { return _output; } set { _output = value; } }
		private bool _isAbstract;
		public bool IsAbstract { get { return _isAbstract; } set { _isAbstract = value; } }
		/// <summary>
		/// InheritedMembership is a stored value, not computed from the specializations. It stays
		/// empty unless a caller assigns it.
		/// </summary>
		public IEnumerable<Identity> InheritedMembership { get { return _inheritedMembership; } set { _inheritedMembership = value; } }
		public IEnumerable<Identity> EndFeature { get { return _endFeature; } set { _endFeature = value; } }
		public IEnumerable<Identity> OwnedEndFeature { get { return _ownedEndFeature; } set { _ownedEndFeature = value; } }
		private bool _isSufficient;
		public bool IsSufficient { get { return _isSufficient; } set { _isSufficient = value; } }
		/// <summary>
		/// _ownedConjugator has no initializer, so it holds default(Identity) until set; that is
		/// null if Identity is a reference type. IsConjugated below is a separate flag and is not
		/// updated when this field changes.
		/// </summary>
		private Identity _ownedConjugator;
		public Identity OwnedConjugator { get { return _ownedConjugator; } set { _ownedConjugator = value; } }
		private bool _isConjugated;
		public bool IsConjugated { get { return _isConjugated; } set { _isConjugated = value; } }
		public IEnumerable<Identity> InheritedFeature { get { return _inheritedFeature; } set { _inheritedFeature = value; } }
		/// <summary>
		/// Multiplicity holds one Identity rather than a sequence. Like the other scalar Identity
		/// fields, it is unset until assigned.
		/// </summary>
		private Identity _multiplicity;
		public Identity Multiplicity { get { return _multiplicity; } set { _multiplicity = value; } }
		/// <summary>
		/// Each type-operation pair (UnioningType and OwnedUnioning, IntersectingType and
		/// OwnedIntersecting, DifferencingType and OwnedDifferencing) is kept in two unrelated
		/// fields. Nothing here keeps the pairs the same length or in the same order.
		/// </summary>
		public IEnumerable<Identity> UnioningType { get { return _unioningType; } set { _unioningType = value; } }
		public IEnumerable<Identity> OwnedIntersecting { get { return _ownedIntersecting; } set { _ownedIntersecting = value; } }
		public IEnumerable<Identity> IntersectingType { get { return _intersectingType; } set { _intersectingType = value; } }
		public IEnumerable<Identity> OwnedUnioning { get { return _ownedUnioning; } set { _ownedUnioning = value; } }
		public IEnumerable<Identity> OwnedDisjoining { get { return _ownedDisjoining; } set { _ownedDisjoining = value; } }
		public IEnumerable<Identity> FeatureMembership { get { return _featureMembership; } set { _featureMembership = value; } }
		public IEnumerable<Identity> DifferencingType { get { return _differencingType; } set { _differencingType = value; } }
		public IEnumerable<Identity> OwnedDifferencing { get { return _ownedDifferencing; } set { _ownedDifferencing = value; } }
		public IEnumerable<Identity> DirectedFeature { get { return _directedFeature; } set { _directedFeature = value; } }
		/// <summary>
		/// Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
		/// independent sequences. Membership is not recomputed as the union of the others, so
		/// callers must supply each one.
		/// </summary>
		public IEnumerable<Identity> Membership { get { return _membership; } set { _membership = value; } }
		public IEnumerable<Identity> OwnedImport { get { return _ownedImport; } set { _ownedImport = value; } }
		/// <summary>
		/// Member and OwnedMember follow the same rule: both are plain stored sequences, and
		/// neither setter touches the other.
		/// </summary>
		public IEnumerable<Identity> Member { get { return _member; } set { _member = value; } }
		public IEnumerable<Identity> OwnedMember { get { return _ownedMember; } set { _ownedMember = value; } }
		public IEnumerable<Identity> OwnedMembership { get { return _ownedMembership; } set { _ownedMembership = value; } }
		public IEnumerable<Identity> ImportedMembership { get { return _importedMembership; } set { _importedMembership = value; } }
		/// <summary>
		/// OwningMembership, OwningRelationship, OwningNamespace and Owner are each stored
		/// separately. No setter derives one from another, so if they are meant to agree, the
		/// caller must assign all of them.
		/// </summary>
		private Identity _owningMembership;
		public Identity OwningMembership { get { return _owningMembership; } set { _owningMembership = value; } }
		private Identity _owningRelationship;
		public Identity OwningRelationship { get { return _owningRelationship; } set { _owningRelationship = value; } }
		private Identity _owningNamespace;
		public Identity OwningNamespace { get { return _owningNamespace; } set { _owningNamespace = value; } }
		/// <summary>
		/// ElementId is a plain string and stays null until assigned. Nothing in this class checks
		/// its format or uniqueness.
		/// </summary>
		private string _elementId;
		public string ElementId { get { return _elementId; } set { _elementId = value; } }
		/// <summary>
		/// OwnedRelationship and OwnedElement are independent sequences. Adding an entry to one
		/// does not add it to the other.
		/// </summary>
		public IEnumerable<Identity> OwnedRelationship { get { return _ownedRelationship; } set { _ownedRelationship = value; } }
		private Identity _owner;
		public Identity Owner { get { return _owner; } set { _owner = value; } }
		public IEnumerable<Identity> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
		/// <summary>
		/// Documentation, OwnedAnnotation and TextualRepresentation each hold their own sequence.
		/// Nothing here keeps Documentation in step with OwnedAnnotation.
		/// </summary>
		public IEnumerable<Identity> Documentation { get { return _documentation; } set { _documentation = value; } }
		public IEnumerable<Identity> OwnedAnnotation { get { return _ownedAnnotation; } set { _ownedAnnotation = value; } }
		public IEnumerable<Identity> TextualRepresentation { get { return _textualRepresentation; } set { _textualRepresentation = value; } }
		public IEnumerable<string> AliasIds { get { return _aliasIds; } set { _aliasIds = value; } }
		/// <summary>
		/// The string name fields (DeclaredShortName, DeclaredName, ShortName, Name, QualifiedName)
		/// are all stored separately and default to null. For example, setting DeclaredName to "a"
		/// leaves Name null, and QualifiedName is not built from Owner or OwningNamespace.
		/// </summary>
		private string _declaredShortName;
		public string DeclaredShortName { get { return _declaredShortName; } set { _declaredShortName = value; } }
		private string _declaredName;
		public string DeclaredName { get { return _declaredName; } set { _declaredName = value; } }
		private string _shortName;
		public string ShortName { get { return _shortName; } set { _shortName = value; } }
		private string _name;
		public string Name { get { return _name; } set { _name = value; } }
		private string _qualifiedName;
		public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
		/// <summary>
		/// IsImpliedIncluded and IsLibraryElement are plain flags that read false until set. No
		/// other member reads them.
		/// </summary>
		private bool _isImpliedIncluded;
		public bool IsImpliedIncluded { get { return _isImpliedIncluded; } set { _isImpliedIncluded = value; } }
		private bool _isLibraryElement;
		public bool IsLibraryElement { get { return _isLibraryElement; } set { _isLibraryElement = value; } }
		/// <summary>
		/// IsVariation and the Variant and VariantMembership sequences are independent. Setting
		/// IsVariation to true does not require or populate Variant, and a non-empty Variant does
		/// not set the flag.
		/// </summary>
		private bool _isVariation;
		public bool IsVariation { get { return _isVariation; } set { _isVariation = value; } }
		public IEnumerable<Identity> Variant { get { return _variant; } set { _variant = value; } }
		public IEnumerable<Identity> VariantMembership { get { return _variantMembership; } set { _variantMembership = value; } }
		/// <summary>
		/// Usage, DirectedUsage and OwnedUsage are three stored sequences. DirectedUsage is not
		/// filtered from Usage here.
		/// </summary>
		public IEnumerable<Identity> Usage { get { return _usage; } set { _usage = value; } }
		public IEnumerable<Identity> DirectedUsage { get { return _directedUsage; } set { _directedUsage = value; } }
		/// <summary>
		/// OwnedUsage and the per-kind sequences that follow (OwnedReference through OwnedMetadata)
		/// are all separate fields. Assigning an entry to OwnedPart, for instance, does not add it
		/// to OwnedUsage, so a combined view must be assigned explicitly.
		/// </summary>
		public IEnumerable<Identity> OwnedUsage { get { return _ownedUsage; } set { _ownedUsage = value; } }
		public IEnumerable<Identity> OwnedReference { get { return _ownedReference; } set { _ownedReference = value; } }
		public IEnumerable<Identity> OwnedAttribute { get { return _ownedAttribute; } set { _ownedAttribute = value; } }
		public IEnumerable<Identity> OwnedEnumeration { get { return _ownedEnumeration; } set { _ownedEnumeration = value; } }
		public IEnumerable<Identity> OwnedOccurrence { get { return _ownedOccurrence; } set { _ownedOccurrence = value; } }
		public IEnumerable<Identity> OwnedItem { get { return _ownedItem; } set { _ownedItem = value; } }
		public IEnumerable<Identity> OwnedPart { get { return _ownedPart; } set { _ownedPart = value; } }
		public IEnumerable<Identity> OwnedPort { get { return _ownedPort; } set { _ownedPort = value; } }
		public IEnumerable<Identity> OwnedConnection { get { return _ownedConnection; } set { _ownedConnection = value; } }
		public IEnumerable<Identity> OwnedFlow { get { return _ownedFlow; } set { _ownedFlow = value; } }
		public IEnumerable<Identity> OwnedInterface { get { return _ownedInterface; } set { _ownedInterface = value; } }
		public IEnumerable<Identity> OwnedAllocation { get { return _ownedAllocation; } set { _ownedAllocation = value; } }
		/// <summary>
		/// OwnedAction is separate from Action at the end of the class. The two are stored
		/// independently and neither setter changes the other.
		/// </summary>
		public IEnumerable<Identity> OwnedAction { get { return _ownedAction; } set { _ownedAction = value; } }
		public IEnumerable<Identity> OwnedState { get { return _ownedState; } set { _ownedState = value; } }
		public IEnumerable<Identity> OwnedTransition { get { return _ownedTransition; } set { _ownedTransition = value; } }
		public IEnumerable<Identity> OwnedCalculation { get { return _ownedCalculation; } set { _ownedCalculation = value; } }
		public IEnumerable<Identity> OwnedConstraint { get { return _ownedConstraint; } set { _ownedConstraint = value; } }
		public IEnumerable<Identity> OwnedRequirement { get { return _ownedRequirement; } set { _ownedRequirement = value; } }
		public IEnumerable<Identity> OwnedConcern { get { return _ownedConcern; } set { _ownedConcern = value; } }
		public IEnumerable<Identity> OwnedCase { get { return _ownedCase; } set { _ownedCase = value; } }
		public IEnumerable<Identity> OwnedAnalysisCase { get { return _ownedAnalysisCase; } set { _ownedAnalysisCase = value; } }
		public IEnumerable<Identity> OwnedVerificationCase { get { return _ownedVerificationCase; } set { _ownedVerificationCase = value; } }
		public IEnumerable<Identity> OwnedUseCase { get { return _ownedUseCase; } set { _ownedUseCase = value; } }
		public IEnumerable<Identity> OwnedView { get { return _ownedView; } set { _ownedView = value; } }
		public IEnumerable<Identity> OwnedViewpoint { get { return _ownedViewpoint; } set { _ownedViewpoint = value; } }
		public IEnumerable<Identity> OwnedRendering { get { return _ownedRendering; } set { _ownedRendering = value; } }
		public IEnumerable<Identity> OwnedMetadata { get { return _ownedMetadata; } set { _ownedMetadata = value; } }
		/// <summary>
		/// Action is a pass-through property like the rest, over a field that defaults to empty. It
		/// has no link to Step or OwnedAction.
		/// </summary>
		public IEnumerable<Identity> Action { get { return _action; } set { _action = value; } }
	}
}
