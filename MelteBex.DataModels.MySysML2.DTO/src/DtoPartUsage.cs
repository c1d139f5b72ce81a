/*
 * Holds one part usage as plain data, for moving between layers or formats. References to related
 * elements are stored as Identity values or sequences of them, next to flags, strings and the
 * PortionKind and FeatureDirectionKind members. Every public property reads or writes its own
 * private field with no logic, so members can be set in any order and reads have no side effects.
 * Sequence members start out empty, so a new instance can be enumerated without null checks.
 * Single Identity, string, PortionKind and FeatureDirectionKind members start at their type
 * defaults until something fills them.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Mutable, with only the implicit parameterless constructor, so instances are usually built
    /// with an object initializer or by setting properties one at a time. Equals and GetHashCode
    /// are not overridden, so two instances holding identical data still compare unequal unless
    /// they are the same object.
    /// </summary>
    public class DtoPartUsage : IDtoBase
    {
        /// <summary>
        /// Like every sequence field here, this starts as Enumerable.Empty, a shared empty instance
        /// that cannot be changed through IEnumerable, so instances cannot affect one another
        /// through it. The setter does not reject null, so assigning null makes the getter return
        /// null, and a later foreach over it throws NullReferenceException.
        /// </summary>
        private IEnumerable<Identity> itemDefinition = Enumerable.Empty<Identity>();
        /// <summary>
        /// The getter returns the stored reference itself. If a caller assigns a List and later
        /// changes that list, the change shows through this property. If a deferred LINQ query is
        /// assigned, it runs again on each enumeration.
        /// </summary>
        public IEnumerable<Identity> ItemDefinition { get => itemDefinition; set => itemDefinition = value; }
        private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OccurrenceDefinition { get => occurrenceDefinition; set => occurrenceDefinition = value; }
        /// <summary>
        /// Has no initializer, so it holds default(Identity) until set. Nothing here links it to
        /// IsIndividual; the two are written separately.
        /// </summary>
        private Identity individualDefinition;
        public Identity IndividualDefinition { get => individualDefinition; set => individualDefinition = value; }
        private bool isIndividual;
        public bool IsIndividual { get => isIndividual; set => isIndividual = value; }
        /// <summary>
        /// Starts at default(PortionKind) until assigned. Nothing here checks it against IsPortion.
        /// </summary>
        private PortionKind portionKind;
        public PortionKind PortionKind { get => portionKind; set => portionKind = value; }
        private bool mayTimeVary;
        public bool MayTimeVary { get => mayTimeVary; set => mayTimeVary = value; }
        private bool isReference;
        public bool IsReference { get => isReference; set => isReference = value; }
        /// <summary>
        /// Variant and VariantMembership are kept as separate sequences. Neither is computed from
        /// the other, so code that fills this object must set both for them to agree.
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant { get => variant; set => variant = value; }
        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get => variantMembership; set => variantMembership = value; }
        /// <summary>
        /// OwningDefinition and OwningUsage are independent single references with default values.
        /// Nothing stops both from being set, or both from being left unset.
        /// </summary>
        private Identity owningDefinition;
        public Identity OwningDefinition { get => owningDefinition; set => owningDefinition = value; }
        private Identity owningUsage;
        public Identity OwningUsage { get => owningUsage; set => owningUsage = value; }
        /// <summary>
        /// Definition, ItemDefinition, OccurrenceDefinition and PartDefinition are separate
        /// sequences. None is derived from another here, so each one a consumer reads must be
        /// filled explicitly.
        /// </summary>
        private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Definition { get => definition; set => definition = value; }
        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage { get => usage; set => usage = value; }
        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage { get => directedUsage; set => directedUsage = value; }
        /// <summary>
        /// Each Nested* member is its own sequence. Nothing here stops one Identity from appearing
        /// in several of them, such as NestedUsage, NestedItem and NestedPart, or more than once in
        /// the same one.
        /// </summary>
        private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUsage { get => nestedUsage; set => nestedUsage = value; }
        private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedReference { get => nestedReference; set => nestedReference = value; }
        private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAttribute { get => nestedAttribute; set => nestedAttribute = value; }
        private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedEnumeration { get => nestedEnumeration; set => nestedEnumeration = value; }
        private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedOccurrence { get => nestedOccurrence; set => nestedOccurrence = value; }
        private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedItem { get => nestedItem; set => nestedItem = value; }
        private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPart { get => nestedPart; set => nestedPart = value; }
        private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPort { get => nestedPort; set => nestedPort = value; }
        private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConnection { get => nestedConnection; set => nestedConnection = value; }
        private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedFlow { get => nestedFlow; set => nestedFlow = value; }
        private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedInterface { get => nestedInterface; set => nestedInterface = value; }
        private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAllocation { get => nestedAllocation; set => nestedAllocation = value; }
        private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAction { get => nestedAction; set => nestedAction = value; }
        private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedState { get => nestedState; set => nestedState = value; }
        private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedTransition { get => nestedTransition; set => nestedTransition = value; }
        private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCalculation { get => nestedCalculation; set => nestedCalculation = value; }
        private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConstraint { get => nestedConstraint; set => nestedConstraint = value; }
        private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRequirement { get => nestedRequirement; set => nestedRequirement = value; }
        private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConcern { get => nestedConcern; set => nestedConcern = value; }
        private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCase { get => nestedCase; set => nestedCase = value; }
        private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAnalysisCase { get => nestedAnalysisCase; set => nestedAnalysisCase = value; }
        private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedVerificationCase { get => nestedVerificationCase; set => nestedVerificationCase = value; }
        private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUseCase { get => nestedUseCase; set => nestedUseCase = value; }
        private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedView { get => nestedView; set => nestedView = value; }
        private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedViewpoint { get => nestedViewpoint; set => nestedViewpoint = value; }
        private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRendering { get => nestedRendering; set => nestedRendering = value; }
        private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedMetadata { get => nestedMetadata; set => nestedMetadata = value; }
        /// <summary>
        /// Like every bool field here, this starts false until set.
        /// </summary>
        private bool isVariation;
        public bool IsVariation { get => isVariation; set => isVariation = value; }
        private Identity owningType;
        public Identity OwningType { get => owningType; set => owningType = value; }
        private bool isUnique;
        public bool IsUnique { get => isUnique; set => isUnique = value; }
        private bool isOrdered;
        public bool IsOrdered { get => isOrdered; set => isOrdered = value; }
        /// <summary>
        /// Type and OwnedTyping are stored independently. A consumer that needs them to match must
        /// rely on whoever filled the object.
        /// </summary>
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type { get => type; set => type = value; }
        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get => ownedRedefinition; set => ownedRedefinition = value; }
        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get => ownedSubsetting; set => ownedSubsetting = value; }
        /// <summary>
        /// A single reference with a default value until set. No other owner-like member here is
        /// updated when it changes.
        /// </summary>
        private Identity owningFeatureMembership;
        public Identity OwningFeatureMembership { get => owningFeatureMembership; set => owningFeatureMembership = value; }
        /// <summary>
        /// IsComposite and IsReference are separate flags, both false on a new instance. Nothing
        /// here makes one the negation of the other.
        /// </summary>
        private bool isComposite;
        public bool IsComposite { get => isComposite; set => isComposite = value; }
        private bool isEnd;
        public bool IsEnd { get => isEnd; set => isEnd = value; }
        /// <summary>
        /// EndOwningType is not tied to IsEnd. Setting one leaves the other unchanged.
        /// </summary>
        private Identity endOwningType;
        public Identity EndOwningType { get => endOwningType; set => endOwningType = value; }
        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping { get => ownedTyping; set => ownedTyping = value; }
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get => featuringType; set => featuringType = value; }
        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get => ownedTypeFeaturing; set => ownedTypeFeaturing = value; }
        private bool isDerived;
        public bool IsDerived { get => isDerived; set => isDerived = value; }
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are separate sequences. The order they are read
        /// in is whatever order the assigned sequence yields, because no sorting happens here.
        /// </summary>
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature { get => chainingFeature; set => chainingFeature = value; }
        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get => ownedFeatureInverting; set => ownedFeatureInverting = value; }
        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get => ownedFeatureChaining; set => ownedFeatureChaining = value; }
        private bool isPortion;
        public bool IsPortion { get => isPortion; set => isPortion = value; }
        /// <summary>
        /// IsVariable and IsConstant are independent flags, so both can be true at once unless the
        /// filling code prevents it.
        /// </summary>
        private bool isVariable;
        public bool IsVariable { get => isVariable; set => isVariable = value; }
        private bool isConstant;
        public bool IsConstant { get => isConstant; set => isConstant = value; }
        /// <summary>
        /// OwnedReferenceSubsetting, FeatureTarget, CrossFeature and OwnedCrossSubsetting are
        /// single references that start at default(Identity). They are separate from the
        /// OwnedSubsetting sequence.
        /// </summary>
        private Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting { get => ownedReferenceSubsetting; set => ownedReferenceSubsetting = value; }
        private Identity featureTarget;
        public Identity FeatureTarget { get => featureTarget; set => featureTarget = value; }
        private Identity crossFeature;
        public Identity CrossFeature { get => crossFeature; set => crossFeature = value; }
        /// <summary>
        /// Starts at default(FeatureDirectionKind) until assigned. No input or output list here is
        /// checked against it.
        /// </summary>
        private FeatureDirectionKind direction;
        public FeatureDirectionKind Direction { get => direction; set => direction = value; }
        private Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting { get => ownedCrossSubsetting; set => ownedCrossSubsetting = value; }
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set => ownedSpecialization = value; }
        /// <summary>
        /// OwnedFeatureMembership and FeatureMembership are separate sequences. Code that needs one
        /// to contain the other must fill them that way.
        /// </summary>
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get => feature; set => feature = value; }
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get => ownedFeature; set => ownedFeature = value; }
        /// <summary>
        /// Input and Output are not derived from Direction or from DirectedFeature. Each is set on
        /// its own.
        /// </summary>
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get => input; set => input = value; }
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get => output; set => output = value; }
        private bool isAbstract;
        public bool IsAbstract { get => isAbstract; set => isAbstract = value; }
        /// <summary>
        /// InheritedMembership and InheritedFeature hold whatever the filling code supplies;
        /// nothing is inherited or computed here.
        /// </summary>
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set => inheritedMembership = value; }
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get => endFeature; set => endFeature = value; }
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set => ownedEndFeature = value; }
        private bool isSufficient;
        public bool IsSufficient { get => isSufficient; set => isSufficient = value; }
        /// <summary>
        /// OwnedConjugator and IsConjugated are stored separately, so a set conjugator and a false
        /// flag can exist together on the same instance.
        /// </summary>
        private Identity ownedConjugator;
        public Identity OwnedConjugator { get => ownedConjugator; set => ownedConjugator = value; }
        private bool isConjugated;
        public bool IsConjugated { get => isConjugated; set => isConjugated = value; }
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set => inheritedFeature = value; }
        /// <summary>
        /// A single reference with a default value until set. Nothing here reads its bounds or
        /// checks it against IsUnique or IsOrdered.
        /// </summary>
        private Identity multiplicity;
        public Identity Multiplicity { get => multiplicity; set => multiplicity = value; }
        /// <summary>
        /// Each unioning, intersecting, differencing and disjoining member, whether it holds types
        /// or owned relationships, is an independent sequence that starts empty.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType { get => unioningType; set => unioningType = value; }
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set => ownedIntersecting = value; }
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get => intersectingType; set => intersectingType = value; }
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set => ownedUnioning = value; }
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set => ownedDisjoining = value; }
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get => featureMembership; set => featureMembership = value; }
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get => differencingType; set => differencingType = value; }
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set => ownedDifferencing = value; }
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get => directedFeature; set => directedFeature = value; }
        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership and InheritedMembership are kept apart.
        /// None is the union of the others here.
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership { get => membership; set => membership = value; }
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get => ownedImport; set => ownedImport = value; }
        /// <summary>
        /// Member and OwnedMember are independent. Adding an Identity to one does not add it to the
        /// other.
        /// </summary>
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get => member; set => member = value; }
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get => ownedMember; set => ownedMember = value; }
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => ownedMembership = value; }
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get => importedMembership; set => importedMembership = value; }
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate single
        /// references. They start at default(Identity) and are not kept in step with each other.
        /// </summary>
        private Identity owningMembership;
        public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }
        private Identity owningRelationship;
        public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }
        private Identity owningNamespace;
        public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }
        /// <summary>
        /// Held as a plain string rather than an Identity, and null until set. No format or
        /// uniqueness check happens here.
        /// </summary>
        private string elementId;
        public string ElementId { get => elementId; set => elementId = value; }
        /// <summary>
        /// OwnedRelationship and OwnedElement are separate sequences. Neither is derived from Owner
        /// or from the other.
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }
        private Identity owner;
        public Identity Owner { get => owner; set => owner = value; }
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }
        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation hold references only; any text
        /// they point to is not stored in this object.
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }
        /// <summary>
        /// The only sequence of strings here. It starts empty and, like the other sequences,
        /// accepts null through its setter.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are separate strings,
        /// each null until set. Name is not computed from DeclaredName, nor QualifiedName from the
        /// owners.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }
        private string declaredName;
        public string DeclaredName { get => declaredName; set => declaredName = value; }
        private string shortName;
        public string ShortName { get => shortName; set => shortName = value; }
        private string name;
        public string Name { get => name; set => name = value; }
        private string qualifiedName;
        public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }
        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement are plain flags, false on a new instance and
        /// never computed here.
        /// </summary>
        private bool isImpliedIncluded;
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }
        private bool isLibraryElement;
        public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }
        /// <summary>
        /// Starts empty like the other sequences. It is stored apart from Definition and
        /// ItemDefinition, so adding an Identity here does not add it to them.
        /// </summary>
        private IEnumerable<Identity> partDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> PartDefinition { get => partDefinition; set => partDefinition = value; }
    }
}
