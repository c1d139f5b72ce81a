/*
 * Carries the data of one model element as public read-write properties over private fields, with
 * no logic of its own: each getter returns its field and each setter overwrites it unchanged.
 * References to other elements are held as Identity values, either singly or as
 * IEnumerable<Identity> sequences, alongside plain strings, booleans and two enum values. Sequence
 * fields start as empty sequences, while single references, strings, flags and enums start at
 * their type defaults, so a freshly constructed instance reports no related elements. Nothing
 * links one property to another, so whoever fills the object must keep related values consistent.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
        /// <summary>
        /// Only the implicit parameterless constructor exists, so an instance starts in its default
        /// state and is then filled one property at a time, for example with an object initializer.
        /// No member validates, copies or derives a value, and the class is not sealed.
        /// </summary>
        public class DtoCaseUsage: IDtoBase
        {
            /// <summary>
            /// Single-reference properties like this one have no initializer on their field, so
            /// until assigned they return default(Identity), which is null if Identity is a
            /// reference type. Reading code should therefore expect an unset value here, unlike the
            /// sequence properties, which start empty.
            /// </summary>
            public Identity CalculationDefinition { get => calculationDefinition; set => calculationDefinition = value; }
            public Identity Function { get => function; set => function = value; }
            public Identity Result { get => result; set => result = value; }
            /// <summary>
            /// Flag properties start false because their bool fields have no initializer; an unset
            /// flag cannot be told apart from one explicitly set to false.
            /// </summary>
            public bool IsModelLevelEvaluable { get => isModelLevelEvaluable; set => isModelLevelEvaluable = value; }
            /// <summary>
            /// The setter stores the reference it is given and does not copy it. If a caller
            /// assigns a List&lt;Identity&gt; and later adds to that list, this getter returns the
            /// grown list, because both share one object.
            /// </summary>
            public IEnumerable<Identity> ActionDefinition { get => actionDefinition; set => actionDefinition = value; }
            public IEnumerable<Identity> Behavior { get => behavior; set => behavior = value; }
            /// <summary>
            /// Assigning a deferred LINQ query stores the query, not its results. Each enumeration
            /// of Parameter then re-runs it, so the count can differ between two reads if its
            /// source changes in between.
            /// </summary>
            public IEnumerable<Identity> Parameter { get => parameter; set => parameter = value; }
            public Identity OwningType { get => owningType; set => owningType = value; }
            public bool IsUnique { get => isUnique; set => isUnique = value; }
            public bool IsOrdered { get => isOrdered; set => isOrdered = value; }
            /// <summary>
            /// The setter does not reject null. A new instance gives Type.Any() == false, but after
            /// Type = null the same call throws ArgumentNullException, so consumers cannot rely on
            /// the empty-sequence start once a caller has assigned a value.
            /// </summary>
            public IEnumerable<Identity> Type { get => type; set => type = value; }
            /// <summary>
            /// OwnedRedefinition and OwnedSubsetting are separate fields; adding an identity to one
            /// leaves the other unchanged.
            /// </summary>
            public IEnumerable<Identity> OwnedRedefinition { get => ownedRedefinition; set => ownedRedefinition = value; }
            public IEnumerable<Identity> OwnedSubsetting { get => ownedSubsetting; set => ownedSubsetting = value; }
            public Identity OwningFeatureMembership { get => owningFeatureMembership; set => owningFeatureMembership = value; }
            public bool IsComposite { get => isComposite; set => isComposite = value; }
            public bool IsEnd { get => isEnd; set => isEnd = value; }
            public Identity EndOwningType { get => endOwningType; set => endOwningType = value; }
            public IEnumerable<Identity> OwnedTyping { get => ownedTyping; set => ownedTyping = value; }
            public IEnumerable<Identity> FeaturingType { get => featuringType; set => featuringType = value; }
            public IEnumerable<Identity> OwnedTypeFeaturing { get => ownedTypeFeaturing; set => ownedTypeFeaturing = value; }
            /// <summary>
            /// Each flag has its own field. Setting IsDerived to true changes no other property.
            /// </summary>
            public bool IsDerived { get => isDerived; set => isDerived = value; }
            public IEnumerable<Identity> ChainingFeature { get => chainingFeature; set => chainingFeature = value; }
            public IEnumerable<Identity> OwnedFeatureInverting { get => ownedFeatureInverting; set => ownedFeatureInverting = value; }
            public IEnumerable<Identity> OwnedFeatureChaining { get => ownedFeatureChaining; set => ownedFeatureChaining = value; }
            /// <summary>
            /// IsPortion, IsVariable and IsConstant are stored independently. For example, setting
            /// IsConstant = true on a new instance leaves IsVariable false, so any rule tying them
            /// together must be applied by the caller.
            /// </summary>
            public bool IsPortion { get => isPortion; set => isPortion = value; }
            public bool IsVariable { get => isVariable; set => isVariable = value; }
            public bool IsConstant { get => isConstant; set => isConstant = value; }
            public Identity OwnedReferenceSubsetting { get => ownedReferenceSubsetting; set => ownedReferenceSubsetting = value; }
            public Identity FeatureTarget { get => featureTarget; set => featureTarget = value; }
            public Identity CrossFeature { get => crossFeature; set => crossFeature = value; }
            /// <summary>
            /// Direction starts at the FeatureDirectionKind value whose underlying number is 0,
            /// because its field has no initializer; an unset direction reads the same as one
            /// explicitly set to that value.
            /// </summary>
            public FeatureDirectionKind Direction { get => direction; set => direction = value; }
            public Identity OwnedCrossSubsetting { get => ownedCrossSubsetting; set => ownedCrossSubsetting = value; }
            public IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set => ownedSpecialization = value; }
            /// <summary>
            /// OwnedFeatureMembership and FeatureMembership have their own fields. Filling one does
            /// not populate the other, so a reader wanting both must read both.
            /// </summary>
            public IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }
            public IEnumerable<Identity> Feature { get => feature; set => feature = value; }
            public IEnumerable<Identity> OwnedFeature { get => ownedFeature; set => ownedFeature = value; }
            /// <summary>
            /// Input and Output are independent sequences; an identity may appear in both, in one,
            /// or in neither, since nothing compares them.
            /// </summary>
            public IEnumerable<Identity> Input { get => input; set => input = value; }
            public IEnumerable<Identity> Output { get => output; set => output = value; }
            public bool IsAbstract { get => isAbstract; set => isAbstract = value; }
            public IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set => inheritedMembership = value; }
            public IEnumerable<Identity> EndFeature { get => endFeature; set => endFeature = value; }
            public IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set => ownedEndFeature = value; }
            public bool IsSufficient { get => isSufficient; set => isSufficient = value; }
            public Identity OwnedConjugator { get => ownedConjugator; set => ownedConjugator = value; }
            public bool IsConjugated { get => isConjugated; set => isConjugated = value; }
            public IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set => inheritedFeature = value; }
            /// <summary>
            /// Multiplicity holds at most one reference and is unset until assigned.
            /// </summary>
            public Identity Multiplicity { get => multiplicity; set => multiplicity = value; }
            public IEnumerable<Identity> UnioningType { get => unioningType; set => unioningType = value; }
            public IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set => ownedIntersecting = value; }
            public IEnumerable<Identity> IntersectingType { get => intersectingType; set => intersectingType = value; }
            public IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set => ownedUnioning = value; }
            public IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set => ownedDisjoining = value; }
            /// <summary>
            /// Unlike a getter computing a union, FeatureMembership returns only what was last
            /// assigned to it, regardless of OwnedFeatureMembership or InheritedMembership.
            /// </summary>
            public IEnumerable<Identity> FeatureMembership { get => featureMembership; set => featureMembership = value; }
            public IEnumerable<Identity> DifferencingType { get => differencingType; set => differencingType = value; }
            public IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set => ownedDifferencing = value; }
            public IEnumerable<Identity> DirectedFeature { get => directedFeature; set => directedFeature = value; }
            public IEnumerable<Identity> Membership { get => membership; set => membership = value; }
            public IEnumerable<Identity> OwnedImport { get => ownedImport; set => ownedImport = value; }
            public IEnumerable<Identity> Member { get => member; set => member = value; }
            public IEnumerable<Identity> OwnedMember { get => ownedMember; set => ownedMember = value; }
            public IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => ownedMembership = value; }
            public IEnumerable<Identity> ImportedMembership { get => importedMembership; set => importedMembership = value; }
            public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }
            public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }
            public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }
            /// <summary>
            /// ElementId is a plain string, unlike the Identity-typed references, and starts null.
            /// Nothing here checks its format or uniqueness.
            /// </summary>
            public string ElementId { get => elementId; set => elementId = value; }
            public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }
            /// <summary>
            /// Owner and OwnedElement are not kept in step. Setting Owner on one instance does not
            /// add it to the owner's OwnedElement, and the reverse is also true.
            /// </summary>
            public Identity Owner { get => owner; set => owner = value; }
            public IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }
            public IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }
            public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }
            public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }
            /// <summary>
            /// AliasIds is the only sequence of strings and starts as an empty sequence of string,
            /// not null.
            /// </summary>
            public IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }
            /// <summary>
            /// The four name properties and QualifiedName are separate fields. For example, new
            /// DtoCaseUsage { DeclaredName = "Check" } still has Name == null, because no getter
            /// falls back to another name.
            /// </summary>
            public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }
            public string DeclaredName { get => declaredName; set => declaredName = value; }
            public string ShortName { get => shortName; set => shortName = value; }
            public string Name { get => name; set => name = value; }
            /// <summary>
            /// QualifiedName is stored as given and is not built from OwningNamespace or Name.
            /// </summary>
            public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }
            public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }
            public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }
            public IEnumerable<Identity> OccurrenceDefinition { get => occurrenceDefinition; set => occurrenceDefinition = value; }
            public Identity IndividualDefinition { get => individualDefinition; set => individualDefinition = value; }
            public bool IsIndividual { get => isIndividual; set => isIndividual = value; }
            /// <summary>
            /// PortionKind shares its name with its enum type. It starts at that enum's value whose
            /// underlying number is 0.
            /// </summary>
            public PortionKind PortionKind { get => portionKind; set => portionKind = value; }
            public bool MayTimeVary { get => mayTimeVary; set => mayTimeVary = value; }
            public bool IsReference { get => isReference; set => isReference = value; }
            public IEnumerable<Identity> Variant { get => variant; set => variant = value; }
            /// <summary>
            /// Variant and VariantMembership are independent, just as IsVariation further down is
            /// not derived from either.
            /// </summary>
            public IEnumerable<Identity> VariantMembership { get => variantMembership; set => variantMembership = value; }
            public Identity OwningDefinition { get => owningDefinition; set => owningDefinition = value; }
            public Identity OwningUsage { get => owningUsage; set => owningUsage = value; }
            /// <summary>
            /// Definition and Usage are plain stored sequences; assigning Definition does not
            /// affect OccurrenceDefinition, CaseDefinition or any other definition-related
            /// property.
            /// </summary>
            public IEnumerable<Identity> Definition { get => definition; set => definition = value; }
            public IEnumerable<Identity> Usage { get => usage; set => usage = value; }
            public IEnumerable<Identity> DirectedUsage { get => directedUsage; set => directedUsage = value; }
            /// <summary>
            /// Each Nested property from here through NestedMetadata keeps its own field. An
            /// identity placed in NestedPart does not appear in NestedUsage unless the caller also
            /// puts it there.
            /// </summary>
            public IEnumerable<Identity> NestedUsage { get => nestedUsage; set => nestedUsage = value; }
            public IEnumerable<Identity> NestedReference { get => nestedReference; set => nestedReference = value; }
            public IEnumerable<Identity> NestedAttribute { get => nestedAttribute; set => nestedAttribute = value; }
            public IEnumerable<Identity> NestedEnumeration { get => nestedEnumeration; set => nestedEnumeration = value; }
            public IEnumerable<Identity> NestedOccurrence { get => nestedOccurrence; set => nestedOccurrence = value; }
            public IEnumerable<Identity> NestedItem { get => nestedItem; set => nestedItem = value; }
            public IEnumerable<Identity> NestedPart { get => nestedPart; set => nestedPart = value; }
            public IEnumerable<Identity> NestedPort { get => nestedPort; set => nestedPort = value; }
            public IEnumerable<Identity> NestedConnection { get => nestedConnection; set => nestedConnection = value; }
            public IEnumerable<Identity> NestedFlow { get => nestedFlow; set => nestedFlow = value; }
            public IEnumerable<Identity> NestedInterface { get => nestedInterface; set => nestedInterface = value; }
            public IEnumerable<Identity> NestedAllocation { get => nestedAllocation; set => nestedAllocation = value; }
            public IEnumerable<Identity> NestedAction { get => nestedAction; set => nestedAction = value; }
            public IEnumerable<Identity> NestedState { get => nestedState; set => nestedState = value; }
            public IEnumerable<Identity> NestedTransition { get => nestedTransition; set => nestedTransition = value; }
            public IEnumerable<Identity> NestedCalculation { get => nestedCalculation; set => nestedCalculation = value; }
            public IEnumerable<Identity> NestedConstraint { get => nestedConstraint; set => nestedConstraint = value; }
            public IEnumerable<Identity> NestedRequirement { get => nestedRequirement; set => nestedRequirement = value; }
            public IEnumerable<Identity> NestedConcern { get => nestedConcern; set => nestedConcern = value; }
            public IEnumerable<Identity> NestedCase { get => nestedCase; set => nestedCase = value; }
            public IEnumerable<Identity> NestedAnalysisCase { get => nestedAnalysisCase; set => nestedAnalysisCase = value; }
            public IEnumerable<Identity> NestedVerificationCase { get => nestedVerificationCase; set => nestedVerificationCase = value; }
            public IEnumerable<Identity> NestedUseCase { get => nestedUseCase; set => nestedUseCase = value; }
            public IEnumerable<Identity> NestedView { get => nestedView; set => nestedView = value; }
            public IEnumerable<Identity> NestedViewpoint { get => nestedViewpoint; set => nestedViewpoint = value; }
            public IEnumerable<Identity> NestedRendering { get => nestedRendering; set => nestedRendering = value; }
            public IEnumerable<Identity> NestedMetadata { get => nestedMetadata; set => nestedMetadata = value; }
            /// <summary>
            /// IsVariation is a stored flag and does not reflect whether Variant contains anything.
            /// </summary>
            public bool IsVariation { get => isVariation; set => isVariation = value; }
            /// <summary>
            /// ObjectiveRequirement, CaseDefinition and SubjectParameter are single references that
            /// start unset. ActorParameter, below them, is a sequence that starts empty.
            /// </summary>
            public Identity ObjectiveRequirement { get => objectiveRequirement; set => objectiveRequirement = value; }
            public Identity CaseDefinition { get => caseDefinition; set => caseDefinition = value; }
            public Identity SubjectParameter { get => subjectParameter; set => subjectParameter = value; }
            public IEnumerable<Identity> ActorParameter { get => actorParameter; set => actorParameter = value; }


            /// <summary>
            /// Backing fields follow the same order as the properties. Identity, string, bool and
            /// enum fields rely on type defaults, while every IEnumerable field is given an empty
            /// sequence when the object is constructed.
            /// </summary>
            private Identity calculationDefinition;
            private Identity function;
            private Identity result;
            private bool isModelLevelEvaluable;
            /// <summary>
            /// The initial empty sequence cannot be added to through IEnumerable&lt;T&gt;. To give
            /// an element related items, assign a new sequence through the property.
            /// </summary>
            private IEnumerable<Identity> actionDefinition = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
            private Identity owningType;
            private bool isUnique;
            private bool isOrdered;
            private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
            private Identity owningFeatureMembership;
            private bool isComposite;
            private bool isEnd;
            private Identity endOwningType;
            private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
            private bool isDerived;
            private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
            private bool isPortion;
            private bool isVariable;
            private bool isConstant;
            private Identity ownedReferenceSubsetting;
            private Identity featureTarget;
            private Identity crossFeature;
            /// <summary>
            /// With no initializer, direction holds the enum value numbered 0 until the Direction
            /// setter runs.
            /// </summary>
            private FeatureDirectionKind direction;
            private Identity ownedCrossSubsetting;
            private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
            private bool isAbstract;
            private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
            private bool isSufficient;
            private Identity ownedConjugator;
            private bool isConjugated;
            private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
            private Identity multiplicity;
            private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
            private Identity owningMembership;
            private Identity owningRelationship;
            private Identity owningNamespace;
            /// <summary>
            /// elementId starts null; the ElementId property is the only way to set or read it.
            /// </summary>
            private string elementId;
            private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
            private Identity owner;
            private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
            /// <summary>
            /// aliasIds uses Enumerable.Empty&lt;string&gt;() to match its string element type,
            /// unlike the Identity sequences around it.
            /// </summary>
            private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
            private string declaredShortName; 
            private string declaredName;
            private string shortName;
            private string name;
            private string qualifiedName;
            private bool isImpliedIncluded;
            private bool isLibraryElement;
            private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
            private Identity individualDefinition;
            private bool isIndividual;
            /// <summary>
            /// portionKind starts at the enum value numbered 0 until assigned through the
            /// PortionKind property.
            /// </summary>
            private PortionKind portionKind;
            private bool mayTimeVary;
            private bool isReference;
            private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
            private Identity owningDefinition;
            private Identity owningUsage;
            private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
            private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
            /// <summary>
            /// nestedMetadata closes the group of nested-sequence fields, each starting empty and
            /// changed only through its own property.
            /// </summary>
            private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
            private bool isVariation;
            private Identity objectiveRequirement;
            private Identity caseDefinition;
            private Identity subjectParameter;
            /// <summary>
            /// actorParameter starts as an empty sequence like the other sequence fields, so an
            /// instance with no actors set reports zero actors rather than null.
            /// </summary>
            private IEnumerable<Identity> actorParameter = Enumerable.Empty<Identity>();
        }
}
