/*
 * Holds the state of one MetadataDefinition element as plain data: boolean flags, strings, single
 * Identity references and sequences of Identity references, each behind a get/set property. The
 * properties only store and return their backing field, so no property reads or updates another
 * and no call order is needed. Links to other elements are kept as Identity values rather than
 * object references, so a consumer must resolve them elsewhere. Sequence properties start as empty
 * sequences, while single references, strings and flags start at their type defaults until
 * assigned.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Generated base DTO for `MetadataDefinition`.
    /// </summary>
    public class DtoMetadataDefinition : IDtoBase
    {
        #region Attributes

        /// <summary>
        /// No constructor or field initializer sets the flags, so an instance made with the
        /// implicit parameterless constructor has every flag false. A receiver cannot tell a flag
        /// that was never set from one set to false.
        /// </summary>
        private bool isIndividual;

        /// <summary>
        /// Every property in the class has this shape: an expression-bodied getter and setter over
        /// a private field, with no validation, change notification or side effect. Reading or
        /// writing any property in any order gives the same result.
        /// </summary>
        public bool IsIndividual
        {
            get => isIndividual;
            set => isIndividual = value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each sequence field starts as an empty sequence, so a new instance can be enumerated
        /// with foreach or Count() without a null check. That only covers the start. The setter
        /// stores whatever it is given, so after OwnedSubclassification = null the getter returns
        /// null and enumerating it throws NullReferenceException.
        /// </summary>
        private IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();

        /// <summary>
        /// The setter keeps the caller's reference, not a copy. If a List&lt;Identity&gt; with two
        /// entries is assigned and the caller later adds a third, this property then yields three
        /// entries. A lazy LINQ query assigned here runs again on each enumeration and reflects its
        /// source at that moment.
        /// </summary>
        public IEnumerable<Identity> OwnedSubclassification
        {
            get => ownedSubclassification;
            set => ownedSubclassification = value;
        }

        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSpecialization
        {
            get => ownedSpecialization;
            set => ownedSpecialization = value;
        }

        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get => ownedFeatureMembership;
            set => ownedFeatureMembership = value;
        }

        /// <summary>
        /// Feature and OwnedFeature are stored independently. Nothing here keeps OwnedFeature
        /// inside Feature or fills one from the other. Assigning one identity to OwnedFeature
        /// leaves Feature empty, so the code that builds the DTO must fill both.
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Feature
        {
            get => feature;
            set => feature = value;
        }

        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeature
        {
            get => ownedFeature;
            set => ownedFeature = value;
        }

        /// <summary>
        /// Input and Output are separate stored sequences, not filtered views of Feature or
        /// DirectedFeature. An identity appears in either, both or neither only according to what
        /// the producer assigned.
        /// </summary>
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Input
        {
            get => input;
            set => input = value;
        }

        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Output
        {
            get => output;
            set => output = value;
        }

        /// <summary>
        /// IsAbstract is a plain stored flag. Nothing checks it against the feature or membership
        /// lists, and it stays false unless it is set.
        /// </summary>
        private bool isAbstract;

        public bool IsAbstract
        {
            get => isAbstract;
            set => isAbstract = value;
        }

        /// <summary>
        /// Inherited lists are not computed from OwnedSpecialization or any other property; they
        /// hold exactly what was assigned. An empty InheritedMembership may mean there are no
        /// inherited members, or that the producer never set the property.
        /// </summary>
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> InheritedMembership
        {
            get => inheritedMembership;
            set => inheritedMembership = value;
        }

        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> EndFeature
        {
            get => endFeature;
            set => endFeature = value;
        }

        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedEndFeature
        {
            get => ownedEndFeature;
            set => ownedEndFeature = value;
        }

        private bool isSufficient;

        public bool IsSufficient
        {
            get => isSufficient;
            set => isSufficient = value;
        }

        /// <summary>
        /// Single references such as OwnedConjugator have no initializer, unlike the sequences, so
        /// they start at default(Identity). Code reading them must handle that default before use.
        /// </summary>
        private Identity ownedConjugator;

        public Identity OwnedConjugator
        {
            get => ownedConjugator;
            set => ownedConjugator = value;
        }

        /// <summary>
        /// IsConjugated is not derived from OwnedConjugator. Setting OwnedConjugator leaves
        /// IsConjugated false until it is set too, so the two can disagree.
        /// </summary>
        private bool isConjugated;

        public bool IsConjugated
        {
            get => isConjugated;
            set => isConjugated = value;
        }

        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> InheritedFeature
        {
            get => inheritedFeature;
            set => inheritedFeature = value;
        }

        /// <summary>
        /// Multiplicity holds one reference rather than a sequence. When it has not been set, it
        /// reads as default(Identity) and not as an empty collection.
        /// </summary>
        private Identity multiplicity;

        public Identity Multiplicity
        {
            get => multiplicity;
            set => multiplicity = value;
        }

        /// <summary>
        /// UnioningType and OwnedUnioning, like the intersecting and differencing pairs below, are
        /// independent fields. The DTO keeps no link between a type list and the owned list beside
        /// it, and neither length is checked against the other.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> UnioningType
        {
            get => unioningType;
            set => unioningType = value;
        }

        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedIntersecting
        {
            get => ownedIntersecting;
            set => ownedIntersecting = value;
        }

        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> IntersectingType
        {
            get => intersectingType;
            set => intersectingType = value;
        }

        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedUnioning
        {
            get => ownedUnioning;
            set => ownedUnioning = value;
        }

        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedDisjoining
        {
            get => ownedDisjoining;
            set => ownedDisjoining = value;
        }

        /// <summary>
        /// FeatureMembership is separate from OwnedFeatureMembership above. Assigning three
        /// identities to OwnedFeatureMembership leaves FeatureMembership empty unless it is also
        /// set.
        /// </summary>
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> FeatureMembership
        {
            get => featureMembership;
            set => featureMembership = value;
        }

        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> DifferencingType
        {
            get => differencingType;
            set => differencingType = value;
        }

        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedDifferencing
        {
            get => ownedDifferencing;
            set => ownedDifferencing = value;
        }

        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> DirectedFeature
        {
            get => directedFeature;
            set => directedFeature = value;
        }

        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are five
        /// independent sequences. Nothing here requires Member to have one entry per Membership, or
        /// the owned and imported lists to add up to Membership.
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Membership
        {
            get => membership;
            set => membership = value;
        }

        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedImport
        {
            get => ownedImport;
            set => ownedImport = value;
        }

        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Member
        {
            get => member;
            set => member = value;
        }

        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMember
        {
            get => ownedMember;
            set => ownedMember = value;
        }

        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMembership
        {
            get => ownedMembership;
            set => ownedMembership = value;
        }

        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> ImportedMembership
        {
            get => importedMembership;
            set => importedMembership = value;
        }

        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are separate single
        /// references. Setting one leaves the others at their default, so any agreement among them
        /// depends on the code that fills the DTO.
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
        /// ElementId is a plain string with no initializer and no format check. It is null until
        /// assigned, and duplicate ids across instances are not detected here.
        /// </summary>
        private string elementId;

        public string ElementId
        {
            get => elementId;
            set => elementId = value;
        }

        /// <summary>
        /// OwnedRelationship and OwnedElement are stored apart, like every other pair of lists. A
        /// relationship listed here does not add anything to OwnedElement.
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRelationship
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

        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedElement
        {
            get => ownedElement;
            set => ownedElement = value;
        }

        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation are separate sequences. A
        /// documentation identity is not added to OwnedAnnotation automatically.
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Documentation
        {
            get => documentation;
            set => documentation = value;
        }

        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnnotation
        {
            get => ownedAnnotation;
            set => ownedAnnotation = value;
        }

        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> TextualRepresentation
        {
            get => textualRepresentation;
            set => textualRepresentation = value;
        }

        /// <summary>
        /// AliasIds is the only sequence of strings rather than Identity values. Like the others,
        /// it starts empty, keeps the assigned reference and may be set to null.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();

        public IEnumerable<string> AliasIds
        {
            get => aliasIds;
            set => aliasIds = value;
        }

        /// <summary>
        /// DeclaredShortName and DeclaredName are stored apart from ShortName and Name below.
        /// Assigning DeclaredName = "X" leaves Name null, because no getter falls back to or copies
        /// from the declared value.
        /// </summary>
        private string declaredShortName;

        public string DeclaredShortName
        {
            get => declaredShortName;
            set => declaredShortName = value;
        }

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
        /// QualifiedName is not built from Name and OwningNamespace. It holds only what was
        /// assigned and stays null otherwise.
        /// </summary>
        private string qualifiedName;

        public string QualifiedName
        {
            get => qualifiedName;
            set => qualifiedName = value;
        }

        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement are stored flags like the rest. Nothing in the
        /// class computes them from other properties.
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

        /// <summary>
        /// IsVariation is not checked against Variant or VariantMembership. A DTO may have
        /// IsVariation false with variants listed, or true with none.
        /// </summary>
        private bool isVariation;

        public bool IsVariation
        {
            get => isVariation;
            set => isVariation = value;
        }

        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Variant
        {
            get => variant;
            set => variant = value;
        }

        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> VariantMembership
        {
            get => variantMembership;
            set => variantMembership = value;
        }

        /// <summary>
        /// Usage, DirectedUsage and OwnedUsage are independent, as are the typed owned lists that
        /// follow. None is filtered from OwnedUsage, so a usage listed in OwnedPart appears in
        /// OwnedUsage only if the producer also adds it there.
        /// </summary>
        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Usage
        {
            get => usage;
            set => usage = value;
        }

        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> DirectedUsage
        {
            get => directedUsage;
            set => directedUsage = value;
        }

        private IEnumerable<Identity> ownedUsage = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedUsage
        {
            get => ownedUsage;
            set => ownedUsage = value;
        }

        private IEnumerable<Identity> ownedReference = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedReference
        {
            get => ownedReference;
            set => ownedReference = value;
        }

        private IEnumerable<Identity> ownedAttribute = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAttribute
        {
            get => ownedAttribute;
            set => ownedAttribute = value;
        }

        private IEnumerable<Identity> ownedEnumeration = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedEnumeration
        {
            get => ownedEnumeration;
            set => ownedEnumeration = value;
        }

        private IEnumerable<Identity> ownedOccurrence = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedOccurrence
        {
            get => ownedOccurrence;
            set => ownedOccurrence = value;
        }

        private IEnumerable<Identity> ownedItem = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedItem
        {
            get => ownedItem;
            set => ownedItem = value;
        }

        /// <summary>
        /// OwnedPart, OwnedPort and the other typed lists can overlap or repeat identities. Nothing
        /// here removes duplicates, so an identity assigned twice is enumerated twice.
        /// </summary>
        private IEnumerable<Identity> ownedPart = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedPart
        {
            get => ownedPart;
            set => ownedPart = value;
        }

        private IEnumerable<Identity> ownedPort = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedPort
        {
            get => ownedPort;
            set => ownedPort = value;
        }

        private IEnumerable<Identity> ownedConnection = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedConnection
        {
            get => ownedConnection;
            set => ownedConnection = value;
        }

        private IEnumerable<Identity> ownedFlow = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFlow
        {
            get => ownedFlow;
            set => ownedFlow = value;
        }

        private IEnumerable<Identity> ownedInterface = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedInterface
        {
            get => ownedInterface;
            set => ownedInterface = value;
        }

        private IEnumerable<Identity> ownedAllocation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAllocation
        {
            get => ownedAllocation;
            set => ownedAllocation = value;
        }

        private IEnumerable<Identity> ownedAction = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAction
        {
            get => ownedAction;
            set => ownedAction = value;
        }

        private IEnumerable<Identity> ownedState = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedState
        {
            get => ownedState;
            set => ownedState = value;
        }

        private IEnumerable<Identity> ownedTransition = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedTransition
        {
            get => ownedTransition;
            set => ownedTransition = value;
        }

        private IEnumerable<Identity> ownedCalculation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedCalculation
        {
            get => ownedCalculation;
            set => ownedCalculation = value;
        }

        private IEnumerable<Identity> ownedConstraint = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedConstraint
        {
            get => ownedConstraint;
            set => ownedConstraint = value;
        }

        /// <summary>
        /// OwnedRequirement and OwnedConcern are kept apart. An identity put in one is not
        /// reflected in the other or in OwnedConstraint.
        /// </summary>
        private IEnumerable<Identity> ownedRequirement = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRequirement
        {
            get => ownedRequirement;
            set => ownedRequirement = value;
        }

        private IEnumerable<Identity> ownedConcern = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedConcern
        {
            get => ownedConcern;
            set => ownedConcern = value;
        }

        private IEnumerable<Identity> ownedCase = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedCase
        {
            get => ownedCase;
            set => ownedCase = value;
        }

        private IEnumerable<Identity> ownedAnalysisCase = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnalysisCase
        {
            get => ownedAnalysisCase;
            set => ownedAnalysisCase = value;
        }

        private IEnumerable<Identity> ownedVerificationCase = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedVerificationCase
        {
            get => ownedVerificationCase;
            set => ownedVerificationCase = value;
        }

        private IEnumerable<Identity> ownedUseCase = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedUseCase
        {
            get => ownedUseCase;
            set => ownedUseCase = value;
        }

        private IEnumerable<Identity> ownedView = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedView
        {
            get => ownedView;
            set => ownedView = value;
        }

        private IEnumerable<Identity> ownedViewpoint = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedViewpoint
        {
            get => ownedViewpoint;
            set => ownedViewpoint = value;
        }

        private IEnumerable<Identity> ownedRendering = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRendering
        {
            get => ownedRendering;
            set => ownedRendering = value;
        }

        /// <summary>
        /// OwnedMetadata ends the property list and, like every sequence here, is empty by default.
        /// Keeping an Enumerable.Empty initializer on any added sequence field keeps an untouched
        /// instance enumerable without null checks.
        /// </summary>
        private IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMetadata
        {
            get => ownedMetadata;
            set => ownedMetadata = value;
        }

        #endregion
    }
}
