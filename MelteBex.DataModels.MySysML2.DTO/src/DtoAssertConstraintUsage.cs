#if OTHER_VERSION // namespace exists nowhere
using MelteBex.Tooling.GenerationTool.Generators.DTO;
#endif
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// A plain data record for one asserted constraint usage. Each member is a private field behind
    /// a get/set pair, with no validation, no change notification and no coupling between members.
    /// Setting one property never updates another, so keeping related values consistent is up to
    /// the code that fills the record.
    /// </summary>
    public class DtoAssertConstraintUsage : IDtoBase
    {
        /// <summary>
        /// Single references have no initializer and hold the default value of Identity until
        /// assigned. Consumers must treat that default as "not set". This applies to every single
        /// Identity field in this class.
        /// </summary>
        Identity constraintDefinition;
        /// <summary>
        /// Boolean flags default to false. A record built without setting a flag therefore reports
        /// false, and nothing separates "explicitly false" from "never set". This applies to every
        /// flag here.
        /// </summary>
        global::System.Boolean isNegated;
        Identity predicate;
        /// <summary>
        /// Every reference list starts as Enumerable.Empty, so a fresh instance can be enumerated
        /// without a null check. The setters store whatever sequence they are given by reference
        /// and do not copy it. If a lazy query is assigned, it runs again on every enumeration. For
        /// example, a filter over a list that later grows from two matching ids to three will then
        /// yield three.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
        Identity individualDefinition;
        global::System.Boolean isIndividual;
        /// <summary>
        /// Left at the default value of PortionKind until assigned. Nothing ties this to IsPortion;
        /// the two can disagree.
        /// </summary>
        PortionKind portionKind;
        Identity function;
        Identity result;
        global::System.Boolean isModelLevelEvaluable;
        global::System.Collections.Generic.IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
        Identity owningType;
        global::System.Boolean isUnique;
        global::System.Boolean isOrdered;
        global::System.Collections.Generic.IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        Identity owningFeatureMembership;
        global::System.Boolean isComposite;
        global::System.Boolean isEnd;
        Identity endOwningType;
        global::System.Collections.Generic.IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        global::System.Boolean isDerived;
        global::System.Collections.Generic.IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        global::System.Boolean isPortion;
        global::System.Boolean isVariable;
        global::System.Boolean isConstant;
        Identity ownedReferenceSubsetting;
        Identity featureTarget;
        Identity crossFeature;
        /// <summary>
        /// Left at the default value of FeatureDirectionKind until assigned. Input, Output and
        /// DirectedFeature are separate lists and are not kept in step with this value.
        /// </summary>
        FeatureDirectionKind direction;
        Identity ownedCrossSubsetting;
        global::System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        global::System.Boolean isAbstract;
        global::System.Collections.Generic.IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        global::System.Boolean isSufficient;
        Identity ownedConjugator;
        global::System.Boolean isConjugated;
        global::System.Collections.Generic.IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        Identity multiplicity;
        global::System.Collections.Generic.IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        Identity owningMembership;
        Identity owningRelationship;
        Identity owningNamespace;
        /// <summary>
        /// ElementId is a plain string with no initializer, so it is null until set. No uniqueness
        /// or format is checked here. Two records with the same ElementId can coexist.
        /// </summary>
        global::System.String elementId;
        global::System.Collections.Generic.IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        /// <summary>
        /// Owner, OwningNamespace, OwningMembership and OwningRelationship are independent fields.
        /// Changing one does not move the element or update the others, and no check ties Owner to
        /// the owner lists of any other record.
        /// </summary>
        Identity owner;
        global::System.Collections.Generic.IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// Aliases are carried as raw strings rather than Identity values, unlike the other
        /// reference lists. A consumer that resolves references by Identity must handle this list
        /// separately.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<global::System.String> aliasIds = Enumerable.Empty<global::System.String>();
        global::System.String declaredShortName;
        /// <summary>
        /// DeclaredName defaults to null rather than an empty string, as do all string fields in
        /// this class.
        /// </summary>
        global::System.String declaredName;
        global::System.String shortName;
        /// <summary>
        /// Name, ShortName and QualifiedName are stored values here, not computed from
        /// DeclaredName, DeclaredShortName or the owning namespace. Renaming an element means
        /// setting each of them.
        /// </summary>
        global::System.String name;
        global::System.String qualifiedName;
        global::System.Boolean isImpliedIncluded;
        global::System.Boolean isLibraryElement;
        global::System.Boolean mayTimeVary;
        global::System.Boolean isReference;
        global::System.Collections.Generic.IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        Identity owningDefinition;
        Identity owningUsage;
        global::System.Collections.Generic.IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
        global::System.Collections.Generic.IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
        global::System.Boolean isVariation;
        Identity assertedConstraint;

        /// <summary>
        /// This is a pass-through accessor. Every property below follows the same shape, so a
        /// setter never rejects or normalizes a value.
        /// </summary>
        public Identity ConstraintDefinition { get => constraintDefinition; set { constraintDefinition = value; } }

        /// <summary>
        /// IsNegated is stored only. No other member of this record reads it or changes because of
        /// it.
        /// </summary>
        public global::System.Boolean IsNegated { get => isNegated; set { isNegated = value; } }

        public Identity Predicate { get => predicate; set { predicate = value; } }

        /// <summary>
        /// The setter accepts null as well as any sequence. Once null is assigned, the empty-list
        /// default no longer holds, and enumerating this property throws until a sequence is
        /// assigned again. The same holds for every IEnumerable property in this class.
        /// </summary>
        public IEnumerable<Identity> OccurrenceDefinition { get => occurrenceDefinition; set { occurrenceDefinition = value; } }

        public Identity IndividualDefinition { get => individualDefinition; set { individualDefinition = value; } }

        public global::System.Boolean IsIndividual { get => isIndividual; set { isIndividual = value; } }

        public PortionKind PortionKind { get => portionKind; set { portionKind = value; } }

        public Identity Function { get => function; set { function = value; } }

        public Identity Result { get => result; set { result = value; } }

        public global::System.Boolean IsModelLevelEvaluable { get => isModelLevelEvaluable; set { isModelLevelEvaluable = value; } }

        public IEnumerable<Identity> Behavior { get => behavior; set { behavior = value; } }

        public IEnumerable<Identity> Parameter { get => parameter; set { parameter = value; } }

        public Identity OwningType { get => owningType; set { owningType = value; } }

        public global::System.Boolean IsUnique { get => isUnique; set { isUnique = value; } }

        public global::System.Boolean IsOrdered { get => isOrdered; set { isOrdered = value; } }

        /// <summary>
        /// Type holds many references, while ConstraintDefinition and IndividualDefinition hold one
        /// each. A consumer mapping between them must decide what to do when Type is empty or has
        /// several entries.
        /// </summary>
        public IEnumerable<Identity> Type { get => type; set { type = value; } }

        public IEnumerable<Identity> OwnedRedefinition { get => ownedRedefinition; set { ownedRedefinition = value; } }

        public IEnumerable<Identity> OwnedSubsetting { get => ownedSubsetting; set { ownedSubsetting = value; } }

        public IEnumerable<Identity> OwnedTyping { get => ownedTyping; set { ownedTyping = value; } }

        public Identity OwningFeatureMembership { get => owningFeatureMembership; set { owningFeatureMembership = value; } }

        public global::System.Boolean IsComposite { get => isComposite; set { isComposite = value; } }

        public global::System.Boolean IsEnd { get => isEnd; set { isEnd = value; } }

        public Identity EndOwningType { get => endOwningType; set { endOwningType = value; } }

        public IEnumerable<Identity> FeaturingType { get => featuringType; set { featuringType = value; } }

        public IEnumerable<Identity> OwnedTypeFeaturing { get => ownedTypeFeaturing; set { ownedTypeFeaturing = value; } }

        public global::System.Boolean IsDerived { get => isDerived; set { isDerived = value; } }

        public IEnumerable<Identity> ChainingFeature { get => chainingFeature; set { chainingFeature = value; } }

        public IEnumerable<Identity> OwnedFeatureInverting { get => ownedFeatureInverting; set { ownedFeatureInverting = value; } }

        public IEnumerable<Identity> OwnedFeatureChaining { get => ownedFeatureChaining; set { ownedFeatureChaining = value; } }

        public global::System.Boolean IsPortion { get => isPortion; set { isPortion = value; } }

        public global::System.Boolean IsVariable { get => isVariable; set { isVariable = value; } }

        public global::System.Boolean IsConstant { get => isConstant; set { isConstant = value; } }

        public Identity OwnedReferenceSubsetting { get => ownedReferenceSubsetting; set { ownedReferenceSubsetting = value; } }

        public Identity FeatureTarget { get => featureTarget; set { featureTarget = value; } }

        public Identity CrossFeature { get => crossFeature; set { crossFeature = value; } }

        public FeatureDirectionKind Direction { get => direction; set { direction = value; } }

        public Identity OwnedCrossSubsetting { get => ownedCrossSubsetting; set { ownedCrossSubsetting = value; } }

        public IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set { ownedSpecialization = value; } }

        public IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set { ownedFeatureMembership = value; } }

        public IEnumerable<Identity> Feature { get => feature; set { feature = value; } }

        public IEnumerable<Identity> OwnedFeature { get => ownedFeature; set { ownedFeature = value; } }

        public IEnumerable<Identity> Input { get => input; set { input = value; } }

        public IEnumerable<Identity> Output { get => output; set { output = value; } }

        public global::System.Boolean IsAbstract { get => isAbstract; set { isAbstract = value; } }

        public IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set { inheritedMembership = value; } }

        public IEnumerable<Identity> EndFeature { get => endFeature; set { endFeature = value; } }

        public IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set { ownedEndFeature = value; } }

        public global::System.Boolean IsSufficient { get => isSufficient; set { isSufficient = value; } }

        public Identity OwnedConjugator { get => ownedConjugator; set { ownedConjugator = value; } }

        public global::System.Boolean IsConjugated { get => isConjugated; set { isConjugated = value; } }

        public IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set { inheritedFeature = value; } }

        public Identity Multiplicity { get => multiplicity; set { multiplicity = value; } }

        public IEnumerable<Identity> UnioningType { get => unioningType; set { unioningType = value; } }

        public IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set { ownedIntersecting = value; } }

        public IEnumerable<Identity> IntersectingType { get => intersectingType; set { intersectingType = value; } }

        public IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set { ownedUnioning = value; } }

        public IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set { ownedDisjoining = value; } }

        public IEnumerable<Identity> FeatureMembership { get => featureMembership; set { featureMembership = value; } }

        public IEnumerable<Identity> DifferencingType { get => differencingType; set { differencingType = value; } }

        public IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set { ownedDifferencing = value; } }

        public IEnumerable<Identity> DirectedFeature { get => directedFeature; set { directedFeature = value; } }

        public IEnumerable<Identity> Membership { get => membership; set { membership = value; } }

        public IEnumerable<Identity> OwnedImport { get => ownedImport; set { ownedImport = value; } }

        /// <summary>
        /// Member, OwnedMember, Membership, OwnedMembership, ImportedMembership and
        /// InheritedMembership are not cross-checked. Duplicates across them, or within one list,
        /// pass through unchanged.
        /// </summary>
        public IEnumerable<Identity> Member { get => member; set { member = value; } }

        public IEnumerable<Identity> OwnedMember { get => ownedMember; set { ownedMember = value; } }

        public IEnumerable<Identity> OwnedMembership { get => ownedMembership; set { ownedMembership = value; } }

        public IEnumerable<Identity> ImportedMembership { get => importedMembership; set { importedMembership = value; } }

        public Identity OwningMembership { get => owningMembership; set { owningMembership = value; } }

        public Identity OwningRelationship { get => owningRelationship; set { owningRelationship = value; } }

        public Identity OwningNamespace { get => owningNamespace; set { owningNamespace = value; } }

        public global::System.String ElementId { get => elementId; set { elementId = value; } }

        /// <summary>
        /// OwnedRelationship and OwnedElement are separate lists. Adding an id to one does not add
        /// it to the other.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set { ownedRelationship = value; } }

        public Identity Owner { get => owner; set { owner = value; } }

        public IEnumerable<Identity> OwnedElement { get => ownedElement; set { ownedElement = value; } }

        public IEnumerable<Identity> Documentation { get => documentation; set { documentation = value; } }

        public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set { ownedAnnotation = value; } }

        public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set { textualRepresentation = value; } }

        public IEnumerable<global::System.String> AliasIds { get => aliasIds; set { aliasIds = value; } }

        public global::System.String DeclaredShortName { get => declaredShortName; set { declaredShortName = value; } }

        public global::System.String DeclaredName { get => declaredName; set { declaredName = value; } }

        public global::System.String ShortName { get => shortName; set { shortName = value; } }

        public global::System.String Name { get => name; set { name = value; } }

        public global::System.String QualifiedName { get => qualifiedName; set { qualifiedName = value; } }

        public global::System.Boolean IsImpliedIncluded { get => isImpliedIncluded; set { isImpliedIncluded = value; } }

        public global::System.Boolean IsLibraryElement { get => isLibraryElement; set { isLibraryElement = value; } }

        public global::System.Boolean MayTimeVary { get => mayTimeVary; set { mayTimeVary = value; } }

        public global::System.Boolean IsReference { get => isReference; set { isReference = value; } }

        /// <summary>
        /// Variant and VariantMembership are independent lists. IsVariation does not gate whether
        /// either may hold entries.
        /// </summary>
        public IEnumerable<Identity> Variant { get => variant; set { variant = value; } }

        public IEnumerable<Identity> VariantMembership { get => variantMembership; set { variantMembership = value; } }

        public Identity OwningDefinition { get => owningDefinition; set { owningDefinition = value; } }

        public Identity OwningUsage { get => owningUsage; set { owningUsage = value; } }

        public IEnumerable<Identity> Definition { get => definition; set { definition = value; } }

        public IEnumerable<Identity> Usage { get => usage; set { usage = value; } }

        public IEnumerable<Identity> DirectedUsage { get => directedUsage; set { directedUsage = value; } }

        /// <summary>
        /// None of the Nested* lists is derived from NestedUsage or Usage. Each is filled and read
        /// on its own, and an id may appear in several of them or in none.
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get => nestedUsage; set { nestedUsage = value; } }

        public IEnumerable<Identity> NestedReference { get => nestedReference; set { nestedReference = value; } }

        public IEnumerable<Identity> NestedAttribute { get => nestedAttribute; set { nestedAttribute = value; } }

        public IEnumerable<Identity> NestedEnumeration { get => nestedEnumeration; set { nestedEnumeration = value; } }

        public IEnumerable<Identity> NestedOccurrence { get => nestedOccurrence; set { nestedOccurrence = value; } }

        public IEnumerable<Identity> NestedItem { get => nestedItem; set { nestedItem = value; } }

        public IEnumerable<Identity> NestedPart { get => nestedPart; set { nestedPart = value; } }

        public IEnumerable<Identity> NestedPort { get => nestedPort; set { nestedPort = value; } }

        public IEnumerable<Identity> NestedConnection { get => nestedConnection; set { nestedConnection = value; } }

        public IEnumerable<Identity> NestedFlow { get => nestedFlow; set { nestedFlow = value; } }

        public IEnumerable<Identity> NestedInterface { get => nestedInterface; set { nestedInterface = value; } }

        public IEnumerable<Identity> NestedAllocation { get => nestedAllocation; set { nestedAllocation = value; } }

        public IEnumerable<Identity> NestedAction { get => nestedAction; set { nestedAction = value; } }

        public IEnumerable<Identity> NestedState { get => nestedState; set { nestedState = value; } }

        public IEnumerable<Identity> NestedTransition { get => nestedTransition; set { nestedTransition = value; } }

        public IEnumerable<Identity> NestedCalculation { get => nestedCalculation; set { nestedCalculation = value; } }

        public IEnumerable<Identity> NestedConstraint { get => nestedConstraint; set { nestedConstraint = value; } }

        public IEnumerable<Identity> NestedRequirement { get => nestedRequirement; set { nestedRequirement = value; } }

        public IEnumerable<Identity> NestedConcern { get => nestedConcern; set { nestedConcern = value; } }

        public IEnumerable<Identity> NestedCase { get => nestedCase; set { nestedCase = value; } }

        public IEnumerable<Identity> NestedAnalysisCase { get => nestedAnalysisCase; set { nestedAnalysisCase = value; } }

        public IEnumerable<Identity> NestedVerificationCase { get => nestedVerificationCase; set { nestedVerificationCase = value; } }

        public IEnumerable<Identity> NestedUseCase { get => nestedUseCase; set { nestedUseCase = value; } }

        public IEnumerable<Identity> NestedView { get => nestedView; set { nestedView = value; } }

        public IEnumerable<Identity> NestedViewpoint { get => nestedViewpoint; set { nestedViewpoint = value; } }

        public IEnumerable<Identity> NestedRendering { get => nestedRendering; set { nestedRendering = value; } }

        public IEnumerable<Identity> NestedMetadata { get => nestedMetadata; set { nestedMetadata = value; } }

        public global::System.Boolean IsVariation { get => isVariation; set { isVariation = value; } }

        /// <summary>
        /// AssertedConstraint is a separate single reference from ConstraintDefinition and
        /// Predicate. Nothing here requires them to agree.
        /// </summary>
        public Identity AssertedConstraint { get => assertedConstraint; set { assertedConstraint = value; } }
    }
}
