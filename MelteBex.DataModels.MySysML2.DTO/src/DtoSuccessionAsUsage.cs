/*
 * Holds the data of one succession-as-usage element as a flat, mutable record: boolean flags,
 * strings, single references held as Identity values, one direction value, and many reference
 * lists held as sequences of Identity. Each private field is exposed through a public property
 * whose getter returns the field and whose setter overwrites it, with no checks, conversions or
 * side effects. No member reads or changes another, so there is no call order to follow, and pairs
 * such as a flag and its related list are never kept consistent here. Whatever code fills the
 * object decides what they mean together.
 */
using System.Linq;




namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// There is no constructor, so each instance comes from the default parameterless one. It
    /// starts with the field initializers and type defaults noted below, and callers fill it in one
    /// property at a time.
    /// </summary>
    public class DtoSuccessionAsUsage: IDtoBase
    {
    /// <summary>
    /// Each sequence field declared from here down starts as Enumerable.Empty rather than null. A
    /// fresh object can therefore be enumerated, passed to Count() (giving 0) or to Any() (giving
    /// false) without a null check. This holds only until a setter runs: the setters accept null
    /// and will then return it.
    /// </summary>
    System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();

    /// <summary>
    /// variantMembership is a separate list from variant. Nothing here keeps the two matched in
    /// length or order, so two variants with one membership entry is a state this class will store.
    /// </summary>
    System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> definition = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();

    /// <summary>
    /// nestedUsage and the nested lists that follow are independent sequences. None is derived from
    /// nestedUsage, and nothing checks that an entry listed under one specialized list, such as
    /// nestedPart, also appears in nestedUsage. The filling code must populate each list it needs.
    /// </summary>
    System.Collections.Generic.IEnumerable<Identity> nestedUsage = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedReference = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedAttribute = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedItem = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedPart = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedPort = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedConnection = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedFlow = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedInterface = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedAllocation = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedAction = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedState = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedTransition = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedCalculation = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedConstraint = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedRequirement = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedConcern = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedCase = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedUseCase = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedView = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedRendering = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> nestedMetadata = System.Linq.Enumerable.Empty<Identity>();

    /// <summary>
    /// relatedFeature, association, connectorEnd and targetFeature are lists, while sourceFeature
    /// is a single Identity further down. A connection with one source and two targets is stored as
    /// one value plus a sequence of two entries.
    /// </summary>
    System.Collections.Generic.IEnumerable<Identity> relatedFeature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> association = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> connectorEnd = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> targetFeature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();

    /// <summary>
    /// feature, ownedFeature and inheritedFeature are stored separately. feature is not computed as
    /// the union of the other two, so adding to ownedFeature leaves feature unchanged.
    /// </summary>
    System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();

    /// <summary>
    /// membership, ownedMembership, importedMembership and inheritedMembership are four separate
    /// lists. membership is not rebuilt from the others when they change.
    /// </summary>
    System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();

    /// <summary>
    /// aliasIds is the only sequence of plain strings rather than Identity values. Like the others,
    /// it starts empty instead of null.
    /// </summary>
    System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

    System.Collections.Generic.IEnumerable<Identity> relatedElement = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> target = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> source = System.Linq.Enumerable.Empty<Identity>();

    System.Collections.Generic.IEnumerable<Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();

    /// <summary>
    /// Boolean fields such as mayTimeVary start false because C# zero-initializes fields. An object
    /// whose flag was never assigned cannot be told apart from one explicitly set to false.
    /// </summary>
    bool mayTimeVary;

    /// <summary>
    /// This getter and setter pass the value straight through; each property below works the same
    /// way.
    /// </summary>
    public bool MayTimeVary
    {
        get { return mayTimeVary; }
        set { mayTimeVary = value; }
    }

    /// <summary>
    /// isReference and isComposite are stored independently, so all four true/false combinations
    /// can be held. Neither is computed as the negation of the other.
    /// </summary>
    bool isReference;

    public bool IsReference
    {
        get { return isReference; }
        set { isReference = value; }
    }

    /// <summary>
    /// The setter keeps the caller's reference instead of copying it. If a List holding 2
    /// identities is assigned and a third is added to that list later, Variant.Count() returns 3.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> Variant
    {
        get { return variant; }
        set { variant = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> VariantMembership
    {
        get { return variantMembership; }
        set { variantMembership = value; }
    }

    /// <summary>
    /// Single-reference fields such as owningDefinition have no initializer, so they hold the
    /// default of Identity until set. Unlike the sequence fields, they get no placeholder value,
    /// and readers must handle the unset case.
    /// </summary>
    Identity owningDefinition;

    public Identity OwningDefinition
    {
        get { return owningDefinition; }
        set { owningDefinition = value; }
    }

    Identity owningUsage;

    public Identity OwningUsage
    {
        get { return owningUsage; }
        set { owningUsage = value; }
    }

    /// <summary>
    /// When a lazy LINQ query such as ids.Where(...) is assigned, the getter returns that same
    /// query. Each enumeration runs it again against its source as it stands at that moment.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> Definition
    {
        get { return definition; }
        set { definition = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Usage
    {
        get { return usage; }
        set { usage = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> DirectedUsage
    {
        get { return directedUsage; }
        set { directedUsage = value; }
    }

    /// <summary>
    /// Setting NestedUsage does not touch NestedPart, NestedAction or any other nested list. Each
    /// has its own field.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> NestedUsage
    {
        get { return nestedUsage; }
        set { nestedUsage = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedReference
    {
        get { return nestedReference; }
        set { nestedReference = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedAttribute
    {
        get { return nestedAttribute; }
        set { nestedAttribute = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration
    {
        get { return nestedEnumeration; }
        set { nestedEnumeration = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence
    {
        get { return nestedOccurrence; }
        set { nestedOccurrence = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedItem
    {
        get { return nestedItem; }
        set { nestedItem = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedPart
    {
        get { return nestedPart; }
        set { nestedPart = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedPort
    {
        get { return nestedPort; }
        set { nestedPort = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedConnection
    {
        get { return nestedConnection; }
        set { nestedConnection = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedFlow
    {
        get { return nestedFlow; }
        set { nestedFlow = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedInterface
    {
        get { return nestedInterface; }
        set { nestedInterface = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedAllocation
    {
        get { return nestedAllocation; }
        set { nestedAllocation = value; }
    }

    /// <summary>
    /// NestedAction, NestedState and NestedTransition are independent of one another. Assigning the
    /// same sequence object to two of them makes both getters return that one object.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> NestedAction
    {
        get { return nestedAction; }
        set { nestedAction = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedState
    {
        get { return nestedState; }
        set { nestedState = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedTransition
    {
        get { return nestedTransition; }
        set { nestedTransition = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedCalculation
    {
        get { return nestedCalculation; }
        set { nestedCalculation = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedConstraint
    {
        get { return nestedConstraint; }
        set { nestedConstraint = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedRequirement
    {
        get { return nestedRequirement; }
        set { nestedRequirement = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedConcern
    {
        get { return nestedConcern; }
        set { nestedConcern = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedCase
    {
        get { return nestedCase; }
        set { nestedCase = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase
    {
        get { return nestedAnalysisCase; }
        set { nestedAnalysisCase = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase
    {
        get { return nestedVerificationCase; }
        set { nestedVerificationCase = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedUseCase
    {
        get { return nestedUseCase; }
        set { nestedUseCase = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedView
    {
        get { return nestedView; }
        set { nestedView = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint
    {
        get { return nestedViewpoint; }
        set { nestedViewpoint = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedRendering
    {
        get { return nestedRendering; }
        set { nestedRendering = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> NestedMetadata
    {
        get { return nestedMetadata; }
        set { nestedMetadata = value; }
    }

    /// <summary>
    /// isVariation is not tied to the Variant lists. Setting IsVariation to false leaves Variant
    /// and VariantMembership as they were, and a non-empty Variant does not set the flag.
    /// </summary>
    bool isVariation;

    public bool IsVariation
    {
        get { return isVariation; }
        set { isVariation = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> RelatedFeature
    {
        get { return relatedFeature; }
        set { relatedFeature = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Association
    {
        get { return association; }
        set { association = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> ConnectorEnd
    {
        get { return connectorEnd; }
        set { connectorEnd = value; }
    }

    /// <summary>
    /// sourceFeature holds one Identity, not a list. It is not derived from the source or
    /// relatedFeature sequences and is not checked against them.
    /// </summary>
    Identity sourceFeature;

    public Identity SourceFeature
    {
        get { return sourceFeature; }
        set { sourceFeature = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> TargetFeature
    {
        get { return targetFeature; }
        set { targetFeature = value; }
    }

    Identity defaultFeaturingType;

    public Identity DefaultFeaturingType
    {
        get { return defaultFeaturingType; }
        set { defaultFeaturingType = value; }
    }

    /// <summary>
    /// owningType is a single reference kept apart from the featuringType list. Nothing checks that
    /// it appears in that list, or in owner or owningNamespace.
    /// </summary>
    Identity owningType;

    public Identity OwningType
    {
        get { return owningType; }
        set { owningType = value; }
    }

    /// <summary>
    /// isUnique and isOrdered are plain independent flags. Both default to false, which reads as
    /// neither unique nor ordered until set.
    /// </summary>
    bool isUnique;

    public bool IsUnique
    {
        get { return isUnique; }
        set { isUnique = value; }
    }

    bool isOrdered;

    public bool IsOrdered
    {
        get { return isOrdered; }
        set { isOrdered = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Type
    {
        get { return type; }
        set { type = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
    {
        get { return ownedRedefinition; }
        set { ownedRedefinition = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
    {
        get { return ownedSubsetting; }
        set { ownedSubsetting = value; }
    }

    /// <summary>
    /// owningFeatureMembership is not checked against featureMembership or owningMembership. The
    /// three can disagree if the filling code sets them that way.
    /// </summary>
    Identity owningFeatureMembership;

    public Identity OwningFeatureMembership
    {
        get { return owningFeatureMembership; }
        set { owningFeatureMembership = value; }
    }

    bool isComposite;

    public bool IsComposite
    {
        get { return isComposite; }
        set { isComposite = value; }
    }

    /// <summary>
    /// isEnd and endOwningType are independent. Setting IsEnd to true does not fill EndOwningType,
    /// and a value in EndOwningType does not set the flag.
    /// </summary>
    bool isEnd;

    public bool IsEnd
    {
        get { return isEnd; }
        set { isEnd = value; }
    }

    Identity endOwningType;

    public Identity EndOwningType
    {
        get { return endOwningType; }
        set { endOwningType = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
    {
        get { return ownedTyping; }
        set { ownedTyping = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> FeaturingType
    {
        get { return featuringType; }
        set { featuringType = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
    {
        get { return ownedTypeFeaturing; }
        set { ownedTypeFeaturing = value; }
    }

    bool isDerived;

    public bool IsDerived
    {
        get { return isDerived; }
        set { isDerived = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
    {
        get { return chainingFeature; }
        set { chainingFeature = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
    {
        get { return ownedFeatureInverting; }
        set { ownedFeatureInverting = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
    {
        get { return ownedFeatureChaining; }
        set { ownedFeatureChaining = value; }
    }

    bool isPortion;

    public bool IsPortion
    {
        get { return isPortion; }
        set { isPortion = value; }
    }

    /// <summary>
    /// isVariable and isConstant are separate flags. Both can be true at once, since nothing here
    /// makes one depend on the other.
    /// </summary>
    bool isVariable;

    public bool IsVariable
    {
        get { return isVariable; }
        set { isVariable = value; }
    }

    bool isConstant;

    public bool IsConstant
    {
        get { return isConstant; }
        set { isConstant = value; }
    }

    /// <summary>
    /// ownedReferenceSubsetting holds a single Identity, while ownedSubsetting is a list. Nothing
    /// here requires the single value to appear in the list.
    /// </summary>
    Identity ownedReferenceSubsetting;

    public Identity OwnedReferenceSubsetting
    {
        get { return ownedReferenceSubsetting; }
        set { ownedReferenceSubsetting = value; }
    }

    Identity featureTarget;

    public Identity FeatureTarget
    {
        get { return featureTarget; }
        set { featureTarget = value; }
    }

    Identity crossFeature;

    public Identity CrossFeature
    {
        get { return crossFeature; }
        set { crossFeature = value; }
    }

    /// <summary>
    /// direction has no initializer. It starts as the FeatureDirectionKind value whose underlying
    /// number is zero, and no separate flag tells an unset direction from one set to that value.
    /// </summary>
    FeatureDirectionKind direction;

    public FeatureDirectionKind Direction
    {
        get { return direction; }
        set { direction = value; }
    }

    Identity ownedCrossSubsetting;

    public Identity OwnedCrossSubsetting
    {
        get { return ownedCrossSubsetting; }
        set { ownedCrossSubsetting = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
    {
        get { return ownedSpecialization; }
        set { ownedSpecialization = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
    {
        get { return ownedFeatureMembership; }
        set { ownedFeatureMembership = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Feature
    {
        get { return feature; }
        set { feature = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
    {
        get { return ownedFeature; }
        set { ownedFeature = value; }
    }

    /// <summary>
    /// Input and Output are separate lists. Neither is filtered from features by the direction
    /// value; both hold exactly what the caller assigned.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> Input
    {
        get { return input; }
        set { input = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Output
    {
        get { return output; }
        set { output = value; }
    }

    bool isAbstract;

    public bool IsAbstract
    {
        get { return isAbstract; }
        set { isAbstract = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
    {
        get { return inheritedMembership; }
        set { inheritedMembership = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> EndFeature
    {
        get { return endFeature; }
        set { endFeature = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
    {
        get { return ownedEndFeature; }
        set { ownedEndFeature = value; }
    }

    bool isSufficient;

    public bool IsSufficient
    {
        get { return isSufficient; }
        set { isSufficient = value; }
    }

    /// <summary>
    /// ownedConjugator and isConjugated are stored independently. A set conjugator does not raise
    /// the flag, and clearing the flag does not clear the conjugator.
    /// </summary>
    Identity ownedConjugator;

    public Identity OwnedConjugator
    {
        get { return ownedConjugator; }
        set { ownedConjugator = value; }
    }

    bool isConjugated;

    public bool IsConjugated
    {
        get { return isConjugated; }
        set { isConjugated = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
    {
        get { return inheritedFeature; }
        set { inheritedFeature = value; }
    }

    /// <summary>
    /// multiplicity holds a single Identity and starts at the default of Identity. Readers must
    /// handle that unset case before dereferencing it.
    /// </summary>
    Identity multiplicity;

    public Identity Multiplicity
    {
        get { return multiplicity; }
        set { multiplicity = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> UnioningType
    {
        get { return unioningType; }
        set { unioningType = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
    {
        get { return ownedIntersecting; }
        set { ownedIntersecting = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> IntersectingType
    {
        get { return intersectingType; }
        set { intersectingType = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
    {
        get { return ownedUnioning; }
        set { ownedUnioning = value; }
    }

    /// <summary>
    /// OwnedDisjoining, like OwnedUnioning and OwnedIntersecting above, is a bare list. The
    /// matching unioningType, intersectingType and differencingType lists are not derived from
    /// these owned lists.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
    {
        get { return ownedDisjoining; }
        set { ownedDisjoining = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
    {
        get { return featureMembership; }
        set { featureMembership = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> DifferencingType
    {
        get { return differencingType; }
        set { differencingType = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
    {
        get { return ownedDifferencing; }
        set { ownedDifferencing = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
    {
        get { return directedFeature; }
        set { directedFeature = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Membership
    {
        get { return membership; }
        set { membership = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedImport
    {
        get { return ownedImport; }
        set { ownedImport = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Member
    {
        get { return member; }
        set { member = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedMember
    {
        get { return ownedMember; }
        set { ownedMember = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
    {
        get { return ownedMembership; }
        set { ownedMembership = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
    {
        get { return importedMembership; }
        set { importedMembership = value; }
    }

    /// <summary>
    /// owningMembership, owningRelationship and owningNamespace are three independent single
    /// references. Setting one does not set or check the others.
    /// </summary>
    Identity owningMembership;

    public Identity OwningMembership
    {
        get { return owningMembership; }
        set { owningMembership = value; }
    }

    Identity owningRelationship;

    public Identity OwningRelationship
    {
        get { return owningRelationship; }
        set { owningRelationship = value; }
    }

    Identity owningNamespace;

    public Identity OwningNamespace
    {
        get { return owningNamespace; }
        set { owningNamespace = value; }
    }

    /// <summary>
    /// elementId is a plain string with no initializer, so it is null until set. No format or
    /// uniqueness check runs, and it is not linked to aliasIds or to any Identity in the lists.
    /// </summary>
    string elementId;

    public string ElementId
    {
        get { return elementId; }
        set { elementId = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
    {
        get { return ownedRelationship; }
        set { ownedRelationship = value; }
    }

    /// <summary>
    /// owner is not computed from owningRelationship or owningNamespace. Changing either of those
    /// leaves Owner as it was.
    /// </summary>
    Identity owner;

    public Identity Owner
    {
        get { return owner; }
        set { owner = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedElement
    {
        get { return ownedElement; }
        set { ownedElement = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Documentation
    {
        get { return documentation; }
        set { documentation = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
    {
        get { return ownedAnnotation; }
        set { ownedAnnotation = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
    {
        get { return textualRepresentation; }
        set { textualRepresentation = value; }
    }

    public System.Collections.Generic.IEnumerable<string> AliasIds
    {
        get { return aliasIds; }
        set { aliasIds = value; }
    }

    /// <summary>
    /// declaredShortName and declaredName sit beside shortName and name as four separate strings,
    /// all starting null. None falls back to another, so a name that should equal its declared form
    /// must be set explicitly.
    /// </summary>
    string declaredShortName;

    public string DeclaredShortName
    {
        get { return declaredShortName; }
        set { declaredShortName = value; }
    }

    string declaredName;

    public string DeclaredName
    {
        get { return declaredName; }
        set { declaredName = value; }
    }

    string shortName;

    public string ShortName
    {
        get { return shortName; }
        set { shortName = value; }
    }

    string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    /// <summary>
    /// qualifiedName is stored as given. It is not built from owningNamespace and name, so renaming
    /// through Name leaves QualifiedName unchanged.
    /// </summary>
    string qualifiedName;

    public string QualifiedName
    {
        get { return qualifiedName; }
        set { qualifiedName = value; }
    }

    /// <summary>
    /// isImpliedIncluded and isLibraryElement are independent flags that start false.
    /// </summary>
    bool isImpliedIncluded;

    public bool IsImpliedIncluded
    {
        get { return isImpliedIncluded; }
        set { isImpliedIncluded = value; }
    }

    bool isLibraryElement;

    public bool IsLibraryElement
    {
        get { return isLibraryElement; }
        set { isLibraryElement = value; }
    }

    /// <summary>
    /// relatedElement is kept apart from target and source. It is not their union, so adding to
    /// Target does not change RelatedElement.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> RelatedElement
    {
        get { return relatedElement; }
        set { relatedElement = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Target
    {
        get { return target; }
        set { target = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> Source
    {
        get { return source; }
        set { source = value; }
    }

    /// <summary>
    /// owningRelatedElement is a single reference, while ownedRelatedElement below is a list.
    /// Nothing checks that this object appears among any owner's related elements.
    /// </summary>
    Identity owningRelatedElement;

    public Identity OwningRelatedElement
    {
        get { return owningRelatedElement; }
        set { owningRelatedElement = value; }
    }

    public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement
    {
        get { return ownedRelatedElement; }
        set { ownedRelatedElement = value; }
    }

    /// <summary>
    /// isImplied is a separate flag from isImpliedIncluded above. Both start false and neither sets
    /// the other.
    /// </summary>
    bool isImplied;

    public bool IsImplied
    {
        get { return isImplied; }
        set { isImplied = value; }
    }
    }
}
