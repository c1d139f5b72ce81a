/*
 * Holds the data of one flow definition element as a plain transfer object, where every property
 * is a field-backed getter and setter with no logic, validation or cross-property updates. Related
 * elements are referred to through Identity values, either one at a time or as sequences. The
 * element id and the names are strings, the flags are bools, and AliasIds is the only sequence of
 * strings. Sequence properties start as empty sequences, while single references, strings and
 * flags start at their type defaults. Callers, or a serializer using the setters, can fill
 * properties in any order, because no property reads another.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// There is no explicit constructor, so a new instance has every field at its initializer or
	/// default value. It is filled only through the setters below. The class never reads its own
	/// properties, so the order in which they are assigned never changes the result.
	/// </summary>
	public class DtoFlowDefinition : IDtoBase
	{

		/// <summary>
		/// Like each IEnumerable&lt;Identity&gt; field here, this starts as an empty sequence, so a
		/// freshly created object enumerates as zero items instead of throwing on null. The setter
		/// stores whatever it is given, so assigning null later makes the getter return null.
		/// </summary>
		private IEnumerable<Identity> action = Enumerable.Empty<Identity>();
		/// <summary>
		/// The getter returns the stored sequence object itself, not a snapshot. If a caller
		/// assigns a List&lt;Identity&gt; with two entries and later adds a third to that list,
		/// Action then yields three. A deferred LINQ query assigned here is re-run each time it is
		/// enumerated.
		/// </summary>
		public IEnumerable<Identity> Action
		{
			get { return action; }
			set { action = value; }
		}

		/// <summary>
		/// RelatedType, SourceType and TargetType are stored independently. Setting SourceType does
		/// not add it to RelatedType, and filling TargetType does not change RelatedType, so any
		/// agreement between them is up to whoever fills the object.
		/// </summary>
		private IEnumerable<Identity> relatedType = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> RelatedType
		{
			get { return relatedType; }
			set { relatedType = value; }
		}

		/// <summary>
		/// This is one of the single-valued Identity references. It has no initializer, so it holds
		/// the default of Identity until assigned, unlike the sequence properties, which start
		/// empty.
		/// </summary>
		private Identity sourceType;
		public Identity SourceType
		{
			get { return sourceType; }
			set { sourceType = value; }
		}

		private IEnumerable<Identity> targetType = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TargetType
		{
			get { return targetType; }
			set { targetType = value; }
		}

		private IEnumerable<Identity> associationEnd = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> AssociationEnd
		{
			get { return associationEnd; }
			set { associationEnd = value; }
		}

		/// <summary>
		/// Step and Action are separate sequences. Putting an Identity into one leaves the other as
		/// it was, and the same holds for Parameter.
		/// </summary>
		private IEnumerable<Identity> step = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Step
		{
			get { return step; }
			set { step = value; }
		}

		private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Parameter
		{
			get { return parameter; }
			set { parameter = value; }
		}

		/// <summary>
		/// OwnedSubclassification and the later OwnedSpecialization each have their own field.
		/// Assigning three entries to one leaves the other empty unless it is set as well.
		/// </summary>
		private IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSubclassification
		{
			get { return ownedSubclassification; }
			set { ownedSubclassification = value; }
		}

		private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> RelatedElement
		{
			get { return relatedElement; }
			set { relatedElement = value; }
		}

		private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Target
		{
			get { return target; }
			set { target = value; }
		}

		private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Source
		{
			get { return source; }
			set { source = value; }
		}

		/// <summary>
		/// This single reference is not linked to the OwnedRelatedElement sequence below or to
		/// Owner. Each keeps only the value last assigned to it.
		/// </summary>
		private Identity owningRelatedElement;
		public Identity OwningRelatedElement
		{
			get { return owningRelatedElement; }
			set { owningRelatedElement = value; }
		}

		private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRelatedElement
		{
			get { return ownedRelatedElement; }
			set { ownedRelatedElement = value; }
		}

		/// <summary>
		/// An unset flag like this reads as false, so an object built without assigning it cannot
		/// be told apart from one that was explicitly set to false.
		/// </summary>
		private bool isImplied;
		public bool IsImplied
		{
			get { return isImplied; }
			set { isImplied = value; }
		}

		private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSpecialization
		{
			get { return ownedSpecialization; }
			set { ownedSpecialization = value; }
		}

		private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeatureMembership
		{
			get { return ownedFeatureMembership; }
			set { ownedFeatureMembership = value; }
		}

		/// <summary>
		/// Feature and OwnedFeature are stored separately. Nothing here keeps OwnedFeature a subset
		/// of Feature, so a consumer that expects that relation must not rely on this class to
		/// enforce it.
		/// </summary>
		private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Feature
		{
			get { return feature; }
			set { feature = value; }
		}

		private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeature
		{
			get { return ownedFeature; }
			set { ownedFeature = value; }
		}

		/// <summary>
		/// Input, Output and DirectedFeature are independent sequences. An Identity may appear in
		/// any of them, in all of them or in none, because no membership rule is checked.
		/// </summary>
		private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Input
		{
			get { return input; }
			set { input = value; }
		}

		private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Output
		{
			get { return output; }
			set { output = value; }
		}

		private bool isAbstract;
		public bool IsAbstract
		{
			get { return isAbstract; }
			set { isAbstract = value; }
		}

		/// <summary>
		/// InheritedMembership and InheritedFeature are plain stored sequences, not computed from
		/// OwnedSpecialization or Feature. They stay empty until a caller assigns them.
		/// </summary>
		private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> InheritedMembership
		{
			get { return inheritedMembership; }
			set { inheritedMembership = value; }
		}

		private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> EndFeature
		{
			get { return endFeature; }
			set { endFeature = value; }
		}

		private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedEndFeature
		{
			get { return ownedEndFeature; }
			set { ownedEndFeature = value; }
		}

		private bool isSufficient;
		public bool IsSufficient
		{
			get { return isSufficient; }
			set { isSufficient = value; }
		}

		/// <summary>
		/// OwnedConjugator and IsConjugated are unrelated fields. IsConjugated can be true while
		/// OwnedConjugator is still unset, or the reverse.
		/// </summary>
		private Identity ownedConjugator;
		public Identity OwnedConjugator
		{
			get { return ownedConjugator; }
			set { ownedConjugator = value; }
		}

		private bool isConjugated;
		public bool IsConjugated
		{
			get { return isConjugated; }
			set { isConjugated = value; }
		}

		private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> InheritedFeature
		{
			get { return inheritedFeature; }
			set { inheritedFeature = value; }
		}

		/// <summary>
		/// Multiplicity is single-valued, so assigning a second Identity replaces the first rather
		/// than adding to it.
		/// </summary>
		private Identity multiplicity;
		public Identity Multiplicity
		{
			get { return multiplicity; }
			set { multiplicity = value; }
		}

		/// <summary>
		/// The unioning, intersecting, differencing and disjoining sequences each have their own
		/// field, so pairs may differ in length. For example, two OwnedUnioning entries and zero
		/// UnioningType entries are both kept exactly as given.
		/// </summary>
		private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> UnioningType
		{
			get { return unioningType; }
			set { unioningType = value; }
		}

		private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedIntersecting
		{
			get { return ownedIntersecting; }
			set { ownedIntersecting = value; }
		}

		private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> IntersectingType
		{
			get { return intersectingType; }
			set { intersectingType = value; }
		}

		private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedUnioning
		{
			get { return ownedUnioning; }
			set { ownedUnioning = value; }
		}

		private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedDisjoining
		{
			get { return ownedDisjoining; }
			set { ownedDisjoining = value; }
		}

		/// <summary>
		/// FeatureMembership and OwnedFeatureMembership are separate sequences. Replacing one with
		/// a new sequence leaves the other holding its earlier value.
		/// </summary>
		private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> FeatureMembership
		{
			get { return featureMembership; }
			set { featureMembership = value; }
		}

		private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DifferencingType
		{
			get { return differencingType; }
			set { differencingType = value; }
		}

		private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedDifferencing
		{
			get { return ownedDifferencing; }
			set { ownedDifferencing = value; }
		}

		private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedFeature
		{
			get { return directedFeature; }
			set { directedFeature = value; }
		}

		/// <summary>
		/// Membership, OwnedMembership, ImportedMembership and InheritedMembership are each stored
		/// as assigned. Membership is not built here as the union of the others.
		/// </summary>
		private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Membership
		{
			get { return membership; }
			set { membership = value; }
		}

		private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedImport
		{
			get { return ownedImport; }
			set { ownedImport = value; }
		}

		/// <summary>
		/// Member and OwnedMember are independent. An Identity added only to OwnedMember does not
		/// appear when enumerating Member.
		/// </summary>
		private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Member
		{
			get { return member; }
			set { member = value; }
		}

		private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMember
		{
			get { return ownedMember; }
			set { ownedMember = value; }
		}

		private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMembership
		{
			get { return ownedMembership; }
			set { ownedMembership = value; }
		}

		private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> ImportedMembership
		{
			get { return importedMembership; }
			set { importedMembership = value; }
		}

		/// <summary>
		/// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate single
		/// references with no initializer. Setting one leaves the other three at their defaults.
		/// </summary>
		private Identity owningMembership;
		public Identity OwningMembership
		{
			get { return owningMembership; }
			set { owningMembership = value; }
		}

		private Identity owningRelationship;
		public Identity OwningRelationship
		{
			get { return owningRelationship; }
			set { owningRelationship = value; }
		}

		private Identity owningNamespace;
		public Identity OwningNamespace
		{
			get { return owningNamespace; }
			set { owningNamespace = value; }
		}

		/// <summary>
		/// ElementId starts as null and is never generated here. Code that looks objects up by
		/// ElementId gets null for any object whose id was never assigned.
		/// </summary>
		private string elementId;
		public string ElementId
		{
			get { return elementId; }
			set { elementId = value; }
		}

		/// <summary>
		/// OwnedRelationship and OwnedElement are not derived from each other or from the more
		/// specific Owned sequences further down.
		/// </summary>
		private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRelationship
		{
			get { return ownedRelationship; }
			set { ownedRelationship = value; }
		}

		private Identity owner;
		public Identity Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedElement
		{
			get { return ownedElement; }
			set { ownedElement = value; }
		}

		/// <summary>
		/// Documentation, OwnedAnnotation and TextualRepresentation are separate sequences. Adding
		/// an Identity to Documentation does not place it in OwnedAnnotation.
		/// </summary>
		private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation
		{
			get { return documentation; }
			set { documentation = value; }
		}

		private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation
		{
			get { return ownedAnnotation; }
			set { ownedAnnotation = value; }
		}

		private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation
		{
			get { return textualRepresentation; }
			set { textualRepresentation = value; }
		}

		/// <summary>
		/// Unlike every other sequence property, this one holds strings rather than Identity
		/// values. It still starts as an empty sequence, so enumerating an unset AliasIds yields
		/// zero items.
		/// </summary>
		private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
		public IEnumerable<string> AliasIds
		{
			get { return aliasIds; }
			set { aliasIds = value; }
		}

		/// <summary>
		/// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five separate
		/// strings that all start as null. Setting DeclaredName to a value leaves Name null unless
		/// it is assigned too.
		/// </summary>
		private string declaredShortName;
		public string DeclaredShortName
		{
			get { return declaredShortName; }
			set { declaredShortName = value; }
		}

		private string declaredName;
		public string DeclaredName
		{
			get { return declaredName; }
			set { declaredName = value; }
		}

		private string shortName;
		public string ShortName
		{
			get { return shortName; }
			set { shortName = value; }
		}

		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// QualifiedName is not assembled from Name or OwningNamespace here. It holds exactly the
		/// string last assigned, or null.
		/// </summary>
		private string qualifiedName;
		public string QualifiedName
		{
			get { return qualifiedName; }
			set { qualifiedName = value; }
		}

		/// <summary>
		/// IsImpliedIncluded is stored apart from IsImplied. Setting one to true leaves the other
		/// false.
		/// </summary>
		private bool isImpliedIncluded;
		public bool IsImpliedIncluded
		{
			get { return isImpliedIncluded; }
			set { isImpliedIncluded = value; }
		}

		private bool isLibraryElement;
		public bool IsLibraryElement
		{
			get { return isLibraryElement; }
			set { isLibraryElement = value; }
		}

		private bool isIndividual;
		public bool IsIndividual
		{
			get { return isIndividual; }
			set { isIndividual = value; }
		}

		/// <summary>
		/// IsVariation does not control Variant or VariantMembership. Setting it to false does not
		/// empty those sequences, and filling them does not set it to true.
		/// </summary>
		private bool isVariation;
		public bool IsVariation
		{
			get { return isVariation; }
			set { isVariation = value; }
		}

		private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Variant
		{
			get { return variant; }
			set { variant = value; }
		}

		private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> VariantMembership
		{
			get { return variantMembership; }
			set { variantMembership = value; }
		}

		/// <summary>
		/// Usage, DirectedUsage and OwnedUsage are independent sequences with no subset rule
		/// applied between them.
		/// </summary>
		private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Usage
		{
			get { return usage; }
			set { usage = value; }
		}

		private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedUsage
		{
			get { return directedUsage; }
			set { directedUsage = value; }
		}

		private IEnumerable<Identity> ownedUsage = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedUsage
		{
			get { return ownedUsage; }
			set { ownedUsage = value; }
		}

		/// <summary>
		/// From here down to OwnedMetadata, each kind of owned usage has its own sequence. An
		/// Identity placed in OwnedPart is not also added to OwnedUsage, OwnedMember or
		/// OwnedElement by this class.
		/// </summary>
		private IEnumerable<Identity> ownedReference = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedReference
		{
			get { return ownedReference; }
			set { ownedReference = value; }
		}

		private IEnumerable<Identity> ownedAttribute = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAttribute
		{
			get { return ownedAttribute; }
			set { ownedAttribute = value; }
		}

		private IEnumerable<Identity> ownedEnumeration = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedEnumeration
		{
			get { return ownedEnumeration; }
			set { ownedEnumeration = value; }
		}

		private IEnumerable<Identity> ownedOccurrence = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedOccurrence
		{
			get { return ownedOccurrence; }
			set { ownedOccurrence = value; }
		}

		private IEnumerable<Identity> ownedItem = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedItem
		{
			get { return ownedItem; }
			set { ownedItem = value; }
		}

		private IEnumerable<Identity> ownedPart = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedPart
		{
			get { return ownedPart; }
			set { ownedPart = value; }
		}

		private IEnumerable<Identity> ownedPort = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedPort
		{
			get { return ownedPort; }
			set { ownedPort = value; }
		}

		private IEnumerable<Identity> ownedConnection = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedConnection
		{
			get { return ownedConnection; }
			set { ownedConnection = value; }
		}

		/// <summary>
		/// OwnedFlow is kept apart from FlowEnd and from OwnedConnection. Assigning one of these
		/// three never changes the other two.
		/// </summary>
		private IEnumerable<Identity> ownedFlow = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFlow
		{
			get { return ownedFlow; }
			set { ownedFlow = value; }
		}

		private IEnumerable<Identity> ownedInterface = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedInterface
		{
			get { return ownedInterface; }
			set { ownedInterface = value; }
		}

		private IEnumerable<Identity> ownedAllocation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAllocation
		{
			get { return ownedAllocation; }
			set { ownedAllocation = value; }
		}

		/// <summary>
		/// OwnedAction is a different field from Action at the top of the class. Each returns only
		/// what was assigned to it.
		/// </summary>
		private IEnumerable<Identity> ownedAction = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAction
		{
			get { return ownedAction; }
			set { ownedAction = value; }
		}

		private IEnumerable<Identity> ownedState = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedState
		{
			get { return ownedState; }
			set { ownedState = value; }
		}

		private IEnumerable<Identity> ownedTransition = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedTransition
		{
			get { return ownedTransition; }
			set { ownedTransition = value; }
		}

		private IEnumerable<Identity> ownedCalculation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedCalculation
		{
			get { return ownedCalculation; }
			set { ownedCalculation = value; }
		}

		private IEnumerable<Identity> ownedConstraint = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedConstraint
		{
			get { return ownedConstraint; }
			set { ownedConstraint = value; }
		}

		private IEnumerable<Identity> ownedRequirement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRequirement
		{
			get { return ownedRequirement; }
			set { ownedRequirement = value; }
		}

		private IEnumerable<Identity> ownedConcern = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedConcern
		{
			get { return ownedConcern; }
			set { ownedConcern = value; }
		}

		/// <summary>
		/// OwnedCase and the three more specific case sequences after it are stored separately. An
		/// analysis case listed in OwnedAnalysisCase is not added to OwnedCase.
		/// </summary>
		private IEnumerable<Identity> ownedCase = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedCase
		{
			get { return ownedCase; }
			set { ownedCase = value; }
		}

		private IEnumerable<Identity> ownedAnalysisCase = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnalysisCase
		{
			get { return ownedAnalysisCase; }
			set { ownedAnalysisCase = value; }
		}

		private IEnumerable<Identity> ownedVerificationCase = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedVerificationCase
		{
			get { return ownedVerificationCase; }
			set { ownedVerificationCase = value; }
		}

		private IEnumerable<Identity> ownedUseCase = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedUseCase
		{
			get { return ownedUseCase; }
			set { ownedUseCase = value; }
		}

		private IEnumerable<Identity> ownedView = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedView
		{
			get { return ownedView; }
			set { ownedView = value; }
		}

		private IEnumerable<Identity> ownedViewpoint = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedViewpoint
		{
			get { return ownedViewpoint; }
			set { ownedViewpoint = value; }
		}

		private IEnumerable<Identity> ownedRendering = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRendering
		{
			get { return ownedRendering; }
			set { ownedRendering = value; }
		}

		private IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMetadata
		{
			get { return ownedMetadata; }
			set { ownedMetadata = value; }
		}

		/// <summary>
		/// Like the other sequence properties, FlowEnd starts empty and can only be replaced as a
		/// whole through the setter. To add one flow end, a caller must assign a new sequence that
		/// also contains the existing entries.
		/// </summary>
		private IEnumerable<Identity> flowEnd = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> FlowEnd
		{
			get { return flowEnd; }
			set { flowEnd = value; }
		}

	}
}
