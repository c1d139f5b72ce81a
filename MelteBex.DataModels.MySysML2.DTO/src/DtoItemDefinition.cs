/*
 * A mutable data carrier for one item definition, holding flags, names and many lists of Identity
 * values that refer to related elements by identity rather than by object. There is no behaviour
 * beyond storage: each public property reads and writes one private field, with no validation, no
 * change notification and no values derived from other properties. A new instance starts with
 * every Identity list empty, every single Identity at its type's default, every string null and
 * every flag false. Callers may fill the properties in any order, and any consistency between them
 * is the caller's job.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Nothing in this class keeps related properties in agreement. For example, adding an Identity
    /// to OwnedFeature does not add it to Feature, and setting Name does not change QualifiedName
    /// or DeclaredName. Code that fills an instance must supply every view it needs, and code that
    /// reads one must not assume they match.
    /// </summary>
    public class DtoItemDefinition : IDtoBase
    {
        /// <summary>
        /// Defaults to false until set, like every other flag in this class, because the field has
        /// no initializer.
        /// </summary>
        private bool isIndividual;
		public bool IsIndividual
        {
			get { return isIndividual; }
			set { isIndividual = value; }
		}
        /// <summary>
        /// Starting from Enumerable.Empty means a caller can run foreach or LINQ over a freshly
        /// built instance without a null check. The setter still accepts null, so a consumer that
        /// enumerates without checking will throw if null has been assigned.
        /// </summary>
        private IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSubclassification
        {
			get { return ownedSubclassification; }
			// The setter keeps whatever reference it is given and the getter hands back that same
			// reference. If a caller assigns a List and later changes it, the change shows here.
			// If a deferred LINQ query is assigned, it runs again each time the property is
			// enumerated.
			set { ownedSubclassification = value; }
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
        /// Stored apart from OwnedFeature, InheritedFeature and EndFeature. None of these lists is
        /// computed as a union or subset of the others, so each must be filled explicitly.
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
        /// <summary>
        /// Stored as given and never checked against the other flags such as IsSufficient or
        /// IsConjugated.
        /// </summary>
        private bool isAbstract;
		public bool IsAbstract
        {
			get { return isAbstract; }
			set { isAbstract = value; }
		}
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
        /// A single reference, so unlike the list properties it has no empty sentinel. Until set it
        /// holds default(Identity), which is null if Identity is a reference type, so readers
        /// should test it before use.
        /// </summary>
        private Identity ownedConjugator;
		public Identity OwnedConjugator
        {
			get { return ownedConjugator; }
			set { ownedConjugator = value; }
		}
        /// <summary>
        /// Not derived from OwnedConjugator. Setting the conjugator leaves this flag false unless
        /// it is also set, so the two can disagree.
        /// </summary>
        private bool isConjugated;
		public bool IsConjugated
        {
			get { return isConjugated; }
			set { isConjugated = value; }
		}
        /// <summary>
        /// Kept in a separate field from InheritedMembership. Filling one does not fill the other.
        /// </summary>
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> InheritedFeature
        {
			get { return inheritedFeature; }
			set { inheritedFeature = value; }
		}
        /// <summary>
        /// One Identity rather than a list, starting at default(Identity) like the other single
        /// references.
        /// </summary>
        private Identity multiplicity;
		public Identity Multiplicity
        {
			get { return multiplicity; }
			set { multiplicity = value; }
		}
        /// <summary>
        /// UnioningType, IntersectingType and DifferencingType are each paired with an
        /// owned-relationship list below. Every pair is stored separately, with no check that their
        /// counts or contents line up.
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
        /// Independent of OwnedFeatureMembership. An entry present only in the owned list does not
        /// show up here on its own.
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
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are five
        /// separate fields. None of them is computed from OwnedImport or from each other.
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
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are each a lone Identity
        /// at its default until assigned. Setting one does not fill in the others.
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
        /// The only identifier held as a plain string rather than an Identity. It starts as null
        /// and takes any string, including an empty one, without a format check.
        /// </summary>
        private string elementId;
		public string ElementId
        {
			get { return elementId; }
			set { elementId = value; }
		}
        /// <summary>
        /// Independent of OwnedElement. Neither list is derived from the other.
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
        /// Documentation, OwnedAnnotation and TextualRepresentation start empty and are not derived
        /// from OwnedElement or OwnedRelationship.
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
        /// Holds strings rather than Identity values. It starts empty, and entries are kept as
        /// assigned, including duplicates or nulls.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
		public IEnumerable<string> AliasIds
        {
			get { return aliasIds; }
			set { aliasIds = value; }
		}
        /// <summary>
        /// DeclaredShortName and ShortName are separate fields. ShortName does not fall back to
        /// DeclaredShortName when unset, so both start as null.
        /// </summary>
        private string declaredShortName;
		public string DeclaredShortName
        {
			get { return declaredShortName; }
			set { declaredShortName = value; }
		}
        /// <summary>
        /// As with the short names, Name is not filled from DeclaredName. A reader wanting a
        /// display name must choose between them.
        /// </summary>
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
        /// Stored text only. It is not built from OwningNamespace and Name, so it can be stale if
        /// those are changed after it was set.
        /// </summary>
        private string qualifiedName;
		public string QualifiedName
        {
			get { return qualifiedName; }
			set { qualifiedName = value; }
		}
        /// <summary>
        /// Like the other flags, it stays false until assigned and is never checked against any
        /// other property.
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
        /// <summary>
        /// Not tied to Variant or VariantMembership. A definition can have IsVariation true with
        /// both lists empty, or the reverse.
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
        /// Usage, DirectedUsage and OwnedUsage are separate lists. No filtering by direction or
        /// ownership happens here.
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
        /// From here to the end, each property holds owned usages of one kind in its own list. An
        /// entry placed in one of them is not copied into OwnedUsage, Feature or OwnedMember.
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
        /// <summary>
        /// Kept apart from OwnedPart. Assigning a part does not make it appear here.
        /// </summary>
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
        /// <summary>
        /// OwnedCalculation, OwnedConstraint and OwnedRequirement are distinct fields. Placing an
        /// Identity in one leaves the others unchanged.
        /// </summary>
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
        /// OwnedCase is not the union of OwnedAnalysisCase, OwnedVerificationCase and OwnedUseCase.
        /// Each of these lists starts empty and is filled on its own.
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
        /// <summary>
        /// OwnedView, OwnedViewpoint and OwnedRendering are independent lists that start empty.
        /// </summary>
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
        /// <summary>
        /// The last list follows the same pattern as the rest. It starts empty, and its setter
        /// stores the given reference as it is, null included.
        /// </summary>
        private IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMetadata
        {
			get { return ownedMetadata; }
			set { ownedMetadata = value; }
		}
    }
}
