/*
 * Holds a flat set of mutable values for one model element: one backing field and one get/set
 * property per value, with no behavior beyond storing and returning them. References to other
 * elements are kept as Identity values, either singly or as sequences, while identifiers and names
 * are strings and flags are bools. Every sequence field starts as an empty enumerable, so a new
 * instance can be enumerated before anything is assigned. Single Identity, string, bool and enum
 * fields start at their type's default. No property reads or writes another, so callers may fill
 * them in any order, and nothing keeps related values consistent with each other.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// The class declares no constructor, so instances come from the default parameterless one, and
    /// the field initializers below run at that point. For example, on a fresh instance Text.Any()
    /// is false and RequiredConstraint.Count() is 0, while ReqId is null and IsAbstract is false.
    /// The type is declared as an IDtoBase, so instances can be passed wherever that interface is
    /// expected.
    /// </summary>
    public class DtoConcernUsage : IDtoBase
    {
        /// <summary>
        /// Single-reference fields like this one have no initializer, so reading the property
        /// before any assignment returns default(Identity). Code that reads several of these fields
        /// must allow for that default rather than assume a value was set.
        /// </summary>
        Identity requirementDefinition;
        public Identity RequirementDefinition { get => requirementDefinition; set => requirementDefinition = value; }

        /// <summary>
        /// Defaults to null, not to an empty string, so new DtoConcernUsage().ReqId.Length throws
        /// NullReferenceException. The setter stores any string as given, with no trimming or
        /// format check.
        /// </summary>
        string reqId;
        public string ReqId { get => reqId; set => reqId = value; }

        /// <summary>
        /// Text holds a sequence of strings, not a single string, so a caller that wants one block
        /// of text has to join the entries itself. Until it is set, enumerating it yields zero
        /// elements.
        /// </summary>
        IEnumerable<string> text = Enumerable.Empty<string>();
        public IEnumerable<string> Text { get => text; set => text = value; }

        /// <summary>
        /// The setter stores the reference it receives without copying. If a caller assigns a List
        /// and later adds an item to it, RequiredConstraint shows that item. If it assigns a
        /// deferred LINQ query, every enumeration runs the query again, and later changes to the
        /// query's source show up.
        /// </summary>
        IEnumerable<Identity> requiredConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RequiredConstraint { get => requiredConstraint; set => requiredConstraint = value; }

        /// <summary>
        /// Assigning null replaces the empty default, and the setter does not check for it. After
        /// AssumedConstraint = null, a foreach over the property throws NullReferenceException. The
        /// empty initializer only covers instances whose property was never set.
        /// </summary>
        IEnumerable<Identity> assumedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> AssumedConstraint { get => assumedConstraint; set => assumedConstraint = value; }

        Identity subjectParameter;
        public Identity SubjectParameter { get => subjectParameter; set => subjectParameter = value; }

        /// <summary>
        /// Order and duplicates come from whatever sequence was assigned. The property neither
        /// sorts nor removes repeated Identity values, so the same entry can appear twice.
        /// </summary>
        IEnumerable<Identity> framedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FramedConcern { get => framedConcern; set => framedConcern = value; }

        IEnumerable<Identity> actorParameter = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ActorParameter { get => actorParameter; set => actorParameter = value; }

        IEnumerable<Identity> stakeholderParameter = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> StakeholderParameter { get => stakeholderParameter; set => stakeholderParameter = value; }

        /// <summary>
        /// ConstraintDefinition, RequirementDefinition and ConcernDefinition are three separate
        /// fields. Setting one leaves the others unchanged, so a reader must pick the field it
        /// needs.
        /// </summary>
        Identity constraintDefinition;
        public Identity ConstraintDefinition { get => constraintDefinition; set => constraintDefinition = value; }

        Identity predicate;
        public Identity Predicate { get => predicate; set => predicate = value; }

        IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OccurrenceDefinition { get => occurrenceDefinition; set => occurrenceDefinition = value; }

        Identity individualDefinition;
        public Identity IndividualDefinition { get => individualDefinition; set => individualDefinition = value; }

        /// <summary>
        /// A plain bool that defaults to false. It is not tied to IndividualDefinition, so
        /// IsIndividual can be true while IndividualDefinition still holds its default.
        /// </summary>
        bool isIndividual;
        public bool IsIndividual { get => isIndividual; set => isIndividual = value; }

        /// <summary>
        /// Until it is set, the field holds the PortionKind value whose underlying number is 0. The
        /// setter accepts any value of the enum's underlying type, including a cast such as
        /// (PortionKind)99 that matches no named member, so code that switches on it needs a
        /// default branch.
        /// </summary>
        PortionKind portionKind;
        public PortionKind PortionKind { get => portionKind; set => portionKind = value; }

        Identity function;
        public Identity Function { get => function; set => function = value; }

        Identity result;
        public Identity Result { get => result; set => result = value; }

        /// <summary>
        /// Defaults to false, and nothing in this class evaluates anything to compute it. It is
        /// only as accurate as the value last assigned.
        /// </summary>
        bool isModelLevelEvaluable;
        public bool IsModelLevelEvaluable { get => isModelLevelEvaluable; set => isModelLevelEvaluable = value; }

        IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Behavior { get => behavior; set => behavior = value; }

        IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get => parameter; set => parameter = value; }

        Identity owningType;
        public Identity OwningType { get => owningType; set => owningType = value; }

        /// <summary>
        /// IsUnique and IsOrdered are independent flags, both false on a new instance. Neither
        /// changes how the sequence properties store or return their items: a sequence keeps
        /// duplicates and order whatever these flags say.
        /// </summary>
        bool isUnique;
        public bool IsUnique { get => isUnique; set => isUnique = value; }

        bool isOrdered;
        public bool IsOrdered { get => isOrdered; set => isOrdered = value; }

        /// <summary>
        /// Type is an independent sequence. Filling OwnedTyping does not add anything here, and
        /// filling Type does not add anything to OwnedTyping.
        /// </summary>
        IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type { get => type; set => type = value; }

        IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get => ownedRedefinition; set => ownedRedefinition = value; }

        IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get => ownedSubsetting; set => ownedSubsetting = value; }

        Identity owningFeatureMembership;
        public Identity OwningFeatureMembership { get => owningFeatureMembership; set => owningFeatureMembership = value; }

        bool isComposite;
        public bool IsComposite { get => isComposite; set => isComposite = value; }

        bool isEnd;
        public bool IsEnd { get => isEnd; set => isEnd = value; }

        Identity endOwningType;
        public Identity EndOwningType { get => endOwningType; set => endOwningType = value; }

        IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping { get => ownedTyping; set => ownedTyping = value; }

        IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get => featuringType; set => featuringType = value; }

        IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get => ownedTypeFeaturing; set => ownedTypeFeaturing = value; }

        /// <summary>
        /// A stored flag, not a computed one. Setting IsDerived to true does not fill or clear any
        /// of the sequence properties.
        /// </summary>
        bool isDerived;
        public bool IsDerived { get => isDerived; set => isDerived = value; }

        IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature { get => chainingFeature; set => chainingFeature = value; }

        IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get => ownedFeatureInverting; set => ownedFeatureInverting = value; }

        IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get => ownedFeatureChaining; set => ownedFeatureChaining = value; }

        bool isPortion;
        public bool IsPortion { get => isPortion; set => isPortion = value; }

        bool isVariable;
        public bool IsVariable { get => isVariable; set => isVariable = value; }

        bool isConstant;
        public bool IsConstant { get => isConstant; set => isConstant = value; }

        Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting { get => ownedReferenceSubsetting; set => ownedReferenceSubsetting = value; }

        Identity featureTarget;
        public Identity FeatureTarget { get => featureTarget; set => featureTarget = value; }

        Identity crossFeature;
        public Identity CrossFeature { get => crossFeature; set => crossFeature = value; }

        /// <summary>
        /// Like PortionKind, Direction starts as the enum value with underlying number 0, whichever
        /// member that is. It accepts unnamed values through casts, and it does not influence
        /// Input, Output or DirectedFeature.
        /// </summary>
        FeatureDirectionKind direction;
        public FeatureDirectionKind Direction { get => direction; set => direction = value; }

        Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting { get => ownedCrossSubsetting; set => ownedCrossSubsetting = value; }

        IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set => ownedSpecialization = value; }

        IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }

        /// <summary>
        /// Feature and OwnedFeature are stored separately. After OwnedFeature = new[] { a },
        /// Feature is still empty unless a caller also assigns it, so a consumer that reads Feature
        /// sees only what was put there.
        /// </summary>
        IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get => feature; set => feature = value; }

        IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get => ownedFeature; set => ownedFeature = value; }

        IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get => input; set => input = value; }

        IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get => output; set => output = value; }

        bool isAbstract;
        public bool IsAbstract { get => isAbstract; set => isAbstract = value; }

        /// <summary>
        /// InheritedMembership and InheritedFeature are plain stored sequences. Nothing here
        /// computes them from OwnedSpecialization or any other property, so they stay empty unless
        /// the code filling the object supplies them.
        /// </summary>
        IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set => inheritedMembership = value; }

        IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get => endFeature; set => endFeature = value; }

        IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set => ownedEndFeature = value; }

        /// <summary>
        /// IsSufficient and IsConjugated default to false. Setting IsConjugated does not check or
        /// set OwnedConjugator, which keeps its own default until assigned.
        /// </summary>
        bool isSufficient;
        public bool IsSufficient { get => isSufficient; set => isSufficient = value; }

        Identity ownedConjugator;
        public Identity OwnedConjugator { get => ownedConjugator; set => ownedConjugator = value; }

        bool isConjugated;
        public bool IsConjugated { get => isConjugated; set => isConjugated = value; }

        IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set => inheritedFeature = value; }

        /// <summary>
        /// Multiplicity holds one Identity, unlike the sequence properties around it. A missing
        /// value therefore shows as default(Identity), not as an empty sequence.
        /// </summary>
        Identity multiplicity;
        public Identity Multiplicity { get => multiplicity; set => multiplicity = value; }

        IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType { get => unioningType; set => unioningType = value; }

        IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set => ownedIntersecting = value; }

        IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get => intersectingType; set => intersectingType = value; }

        IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set => ownedUnioning = value; }

        IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set => ownedDisjoining = value; }

        /// <summary>
        /// FeatureMembership, OwnedFeatureMembership and Membership are three unrelated fields.
        /// Adding a reference to one does not make it appear in the others, so code that needs the
        /// combined set must merge them itself.
        /// </summary>
        IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get => featureMembership; set => featureMembership = value; }

        IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get => differencingType; set => differencingType = value; }

        IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set => ownedDifferencing = value; }

        IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get => directedFeature; set => directedFeature = value; }

        IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership { get => membership; set => membership = value; }

        IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get => ownedImport; set => ownedImport = value; }

        /// <summary>
        /// Member and OwnedMember are independent. Nothing makes OwnedMember a subset of Member, so
        /// a consumer that assumes it is must check that assumption itself.
        /// </summary>
        IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get => member; set => member = value; }

        IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get => ownedMember; set => ownedMember = value; }

        IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => ownedMembership = value; }

        IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get => importedMembership; set => importedMembership = value; }

        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate single
        /// references. Setting Owner does not fill OwningNamespace or the others.
        /// </summary>
        Identity owningMembership;
        public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }

        Identity owningRelationship;
        public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }

        Identity owningNamespace;
        public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }

        /// <summary>
        /// ElementId is a string defaulting to null. The class does not check that it is unique or
        /// well formed, so two instances can carry the same ElementId.
        /// </summary>
        string elementId;
        public string ElementId { get => elementId; set => elementId = value; }

        IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }

        Identity owner;
        public Identity Owner { get => owner; set => owner = value; }

        IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }

        IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }

        IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }

        IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }

        /// <summary>
        /// AliasIds holds strings, not Identity values. Unlike most reference sequences here, its
        /// entries are not Identity objects.
        /// </summary>
        IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }

        string declaredShortName;
        public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }

        /// <summary>
        /// DeclaredName and Name are stored separately. Setting DeclaredName = "x" leaves Name
        /// null, and ShortName likewise does not follow DeclaredShortName, so the code filling the
        /// object must set both.
        /// </summary>
        string declaredName;
        public string DeclaredName { get => declaredName; set => declaredName = value; }

        string shortName;
        public string ShortName { get => shortName; set => shortName = value; }

        string name;
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// QualifiedName is stored as given. It is not built from Name or from OwningNamespace, so
        /// changing either of those leaves QualifiedName unchanged.
        /// </summary>
        string qualifiedName;
        public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }

        bool isImpliedIncluded;
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }

        /// <summary>
        /// These bool flags all default to false and are independent of each other. Setting
        /// IsLibraryElement, for example, changes no other property.
        /// </summary>
        bool isLibraryElement;
        public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }

        bool mayTimeVary;
        public bool MayTimeVary { get => mayTimeVary; set => mayTimeVary = value; }

        /// <summary>
        /// IsReference is not linked to IsComposite, which is a separate bool. Both can be true at
        /// the same time, and the class does not reject that.
        /// </summary>
        bool isReference;
        public bool IsReference { get => isReference; set => isReference = value; }

        IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant { get => variant; set => variant = value; }

        IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get => variantMembership; set => variantMembership = value; }

        /// <summary>
        /// OwningDefinition and OwningUsage are separate single references. Both can hold a value
        /// at once, and setting one does not clear the other.
        /// </summary>
        Identity owningDefinition;
        public Identity OwningDefinition { get => owningDefinition; set => owningDefinition = value; }

        Identity owningUsage;
        public Identity OwningUsage { get => owningUsage; set => owningUsage = value; }

        /// <summary>
        /// Definition and Usage are independent sequences, starting empty like the other sequence
        /// properties. Filling one does not fill the other.
        /// </summary>
        IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Definition { get => definition; set => definition = value; }

        IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage { get => usage; set => usage = value; }

        IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage { get => directedUsage; set => directedUsage = value; }

        /// <summary>
        /// Each Nested* sequence below is stored on its own. The same Identity can be placed in
        /// NestedUsage and NestedPart at once, or in neither, and no property checks or syncs them.
        /// </summary>
        IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUsage { get => nestedUsage; set => nestedUsage = value; }

        IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedReference { get => nestedReference; set => nestedReference = value; }

        IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAttribute { get => nestedAttribute; set => nestedAttribute = value; }

        IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedEnumeration { get => nestedEnumeration; set => nestedEnumeration = value; }

        IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedOccurrence { get => nestedOccurrence; set => nestedOccurrence = value; }

        IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedItem { get => nestedItem; set => nestedItem = value; }

        IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPart { get => nestedPart; set => nestedPart = value; }

        IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPort { get => nestedPort; set => nestedPort = value; }

        IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConnection { get => nestedConnection; set => nestedConnection = value; }

        IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedFlow { get => nestedFlow; set => nestedFlow = value; }

        IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedInterface { get => nestedInterface; set => nestedInterface = value; }

        IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAllocation { get => nestedAllocation; set => nestedAllocation = value; }

        IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAction { get => nestedAction; set => nestedAction = value; }

        IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedState { get => nestedState; set => nestedState = value; }

        IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedTransition { get => nestedTransition; set => nestedTransition = value; }

        IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCalculation { get => nestedCalculation; set => nestedCalculation = value; }

        IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConstraint { get => nestedConstraint; set => nestedConstraint = value; }

        IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRequirement { get => nestedRequirement; set => nestedRequirement = value; }

        /// <summary>
        /// NestedConcern, NestedRequirement and NestedConstraint are separate lists. Putting an
        /// element in NestedConcern does not add it to NestedRequirement or NestedConstraint.
        /// </summary>
        IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConcern { get => nestedConcern; set => nestedConcern = value; }

        IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCase { get => nestedCase; set => nestedCase = value; }

        IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAnalysisCase { get => nestedAnalysisCase; set => nestedAnalysisCase = value; }

        IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedVerificationCase { get => nestedVerificationCase; set => nestedVerificationCase = value; }

        IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUseCase { get => nestedUseCase; set => nestedUseCase = value; }

        IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedView { get => nestedView; set => nestedView = value; }

        IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedViewpoint { get => nestedViewpoint; set => nestedViewpoint = value; }

        IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRendering { get => nestedRendering; set => nestedRendering = value; }

        /// <summary>
        /// The last of the Nested* sequences. Like the others, it defaults to empty and returns the
        /// exact object last assigned.
        /// </summary>
        IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedMetadata { get => nestedMetadata; set => nestedMetadata = value; }

        /// <summary>
        /// IsVariation defaults to false and is not tied to Variant or VariantMembership. Those
        /// sequences can hold entries while the flag is false, and the other way round.
        /// </summary>
        bool isVariation;
        public bool IsVariation { get => isVariation; set => isVariation = value; }

        /// <summary>
        /// ConcernDefinition is a single Identity that starts at default(Identity). It is separate
        /// from Definition, RequirementDefinition and ConstraintDefinition, so setting it changes
        /// none of them.
        /// </summary>
        Identity concernDefinition;
        public Identity ConcernDefinition { get => concernDefinition; set => concernDefinition = value; }

    }
}
