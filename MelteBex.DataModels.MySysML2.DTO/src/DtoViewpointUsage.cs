/*
 * Holds a flat, mutable record of a viewpoint usage element. Each value is a string, a bool, an
 * enum value, a single Identity, or a sequence of Identity values or strings. Each public property
 * passes through to a private auto-property named the same in lower camel case, so a read returns
 * exactly the last value written. Nothing is computed, checked or kept in step between members, so
 * properties can be set in any order. Sequence members start as empty sequences; single
 * references, strings, flags and enums start at their language defaults.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{

    /// <summary>
    /// Declares no constructor, so the default parameterless constructor runs the sequence
    /// initializers and `new DtoViewpointUsage()` already enumerates zero items from every
    /// IEnumerable member. Equals and GetHashCode are not overridden, so two instances holding
    /// identical values are still unequal under `==` and Equals.
    /// </summary>
    public class DtoViewpointUsage : IDtoBase
    {
        /// <summary>
        /// Storage for RequirementDefinition. With no initializer it holds the default of Identity
        /// until something is assigned, so a consumer reading a never-populated instance must be
        /// ready for that default.
        /// </summary>
        private Identity requirementDefinition { get; set; }
        /// <summary>
        /// The setter takes any Identity without a check. Assigning the same Identity here that
        /// also sits in another member, such as ViewpointDefinition, is accepted and kept as is.
        /// </summary>
        public Identity RequirementDefinition
        { get { return this.requirementDefinition; } set { this.requirementDefinition = value; } }
        /// <summary>
        /// Starts as null because string is a reference type and no initializer is given. Null and
        /// an empty string stay two distinct states that a reader may meet.
        /// </summary>
        private string reqId { get; set; }
        public string ReqId
        { get { return this.reqId; } set { this.reqId = value; } }
        /// <summary>
        /// Unlike most sequence members this one carries strings, not Identity values. Its
        /// empty-sequence initializer means a loop over Text on a fresh instance runs zero times
        /// instead of throwing.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> text { get; set; } = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// The setter stores the reference it is given, not a copy. If a caller assigns a
        /// List&lt;string&gt; holding two lines and then adds a third to that list, Text enumerates
        /// three lines.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> Text
        { get { return this.text; } set { this.text = value; } }
        /// <summary>
        /// Field and property initializers run inside the constructor before any object-initializer
        /// assignment. So `new DtoViewpointUsage { RequiredConstraint = x }` ends with x, and the
        /// empty default is replaced, not merged.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> requiredConstraint { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Exposed only as IEnumerable, so readers can enumerate but not add. Growing it means
        /// assigning a new sequence or changing the collection the caller passed in earlier.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> RequiredConstraint
        { get { return this.requiredConstraint; } set { this.requiredConstraint = value; } }
        /// <summary>
        /// Kept apart from RequiredConstraint, and nothing here keeps the two disjoint. One
        /// Identity may appear in both and each will enumerate it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> assumedConstraint { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> AssumedConstraint
        { get { return this.assumedConstraint; } set { this.assumedConstraint = value; } }
        /// <summary>
        /// Single-valued, unlike ActorParameter and StakeholderParameter further down, which hold
        /// sequences. Only one subject Identity fits here, and a second assignment overwrites the
        /// first.
        /// </summary>
        private Identity subjectParameter { get; set; }
        public Identity SubjectParameter
        { get { return this.subjectParameter; } set { this.subjectParameter = value; } }
        private System.Collections.Generic.IEnumerable<Identity> framedConcern { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FramedConcern
        { get { return this.framedConcern; } set { this.framedConcern = value; } }
        /// <summary>
        /// Enumeration order is whatever the assigned sequence yields. No sorting or de-duplication
        /// happens, so assigning [a, b, a] gives three items in that order.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> actorParameter { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ActorParameter
        { get { return this.actorParameter; } set { this.actorParameter = value; } }
        private System.Collections.Generic.IEnumerable<Identity> stakeholderParameter { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> StakeholderParameter
        { get { return this.stakeholderParameter; } set { this.stakeholderParameter = value; } }
        /// <summary>
        /// ConstraintDefinition, Predicate, RequirementDefinition and ViewpointDefinition are
        /// separate slots. Setting one never updates another, so a consumer that expects them to
        /// agree must compare them itself.
        /// </summary>
        private Identity constraintDefinition { get; set; }
        public Identity ConstraintDefinition
        { get { return this.constraintDefinition; } set { this.constraintDefinition = value; } }
        private Identity predicate { get; set; }
        public Identity Predicate
        { get { return this.predicate; } set { this.predicate = value; } }
        /// <summary>
        /// A sequence here, while IndividualDefinition just below is a single Identity. The two are
        /// not linked, so filling one leaves the other at its initial value.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> occurrenceDefinition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition
        { get { return this.occurrenceDefinition; } set { this.occurrenceDefinition = value; } }
        private Identity individualDefinition { get; set; }
        public Identity IndividualDefinition
        { get { return this.individualDefinition; } set { this.individualDefinition = value; } }
        /// <summary>
        /// Defaults to false. A bool cannot say "not set", so a reader cannot tell an instance that
        /// never had IsIndividual assigned from one explicitly set to false.
        /// </summary>
        private bool isIndividual { get; set; }
        public bool IsIndividual
        { get { return this.isIndividual; } set { this.isIndividual = value; } }
        /// <summary>
        /// An enum member starts at its zero value when unassigned. Because C# lets any underlying
        /// integer be cast to an enum, a value matching no named PortionKind member is stored and
        /// returned unchanged by this pass-through.
        /// </summary>
        private PortionKind portionKind { get; set; }
        public PortionKind PortionKind
        { get { return this.portionKind; } set { this.portionKind = value; } }
        /// <summary>
        /// Function and Result below are independent single references. Assigning a Function does
        /// not fill Result, which keeps its default until set on its own.
        /// </summary>
        private Identity function { get; set; }
        public Identity Function
        { get { return this.function; } set { this.function = value; } }
        private Identity result { get; set; }
        public Identity Result
        { get { return this.result; } set { this.result = value; } }
        /// <summary>
        /// Plain flag. It is not derived from Function, Result or any other member, so it reads
        /// false on a new instance whatever else has been filled in.
        /// </summary>
        private bool isModelLevelEvaluable { get; set; }
        public bool IsModelLevelEvaluable
        { get { return this.isModelLevelEvaluable; } set { this.isModelLevelEvaluable = value; } }
        private System.Collections.Generic.IEnumerable<Identity> behavior { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// If a deferred LINQ query is assigned instead of a materialized collection, every
        /// enumeration of Behavior runs that query again. The setter stores the query object, not
        /// its results.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Behavior
        { get { return this.behavior; } set { this.behavior = value; } }
        private System.Collections.Generic.IEnumerable<Identity> parameter { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Holds all parameters as one sequence. ActorParameter and StakeholderParameter are filled
        /// separately, and nothing copies their items into Parameter or the other way round.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Parameter
        { get { return this.parameter; } set { this.parameter = value; } }
        private Identity owningType { get; set; }
        public Identity OwningType
        { get { return this.owningType; } set { this.owningType = value; } }
        /// <summary>
        /// IsUnique and IsOrdered are stored flags only. Nothing here applies them to any sequence,
        /// so IsUnique = true does not stop Type from enumerating a repeated Identity.
        /// </summary>
        private bool isUnique { get; set; }
        public bool IsUnique
        { get { return this.isUnique; } set { this.isUnique = value; } }
        private bool isOrdered { get; set; }
        public bool IsOrdered
        { get { return this.isOrdered; } set { this.isOrdered = value; } }
        /// <summary>
        /// Inside this class the simple name Type binds to this property before System.Type. Any
        /// code added here that means the framework type must spell out System.Type in full.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> type { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Type
        { get { return this.type; } set { this.type = value; } }
        /// <summary>
        /// OwnedRedefinition and OwnedSubsetting are sequences, while OwnedReferenceSubsetting and
        /// OwnedCrossSubsetting further down are single references. A caller mapping data in must
        /// match each member's shape.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        { get { return this.ownedRedefinition; } set { this.ownedRedefinition = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        { get { return this.ownedSubsetting; } set { this.ownedSubsetting = value; } }
        /// <summary>
        /// Single reference with no initializer. OwningType, OwningMembership, OwningNamespace and
        /// Owner are stored separately, so filling this one leaves those at their defaults.
        /// </summary>
        private Identity owningFeatureMembership { get; set; }
        public Identity OwningFeatureMembership
        { get { return this.owningFeatureMembership; } set { this.owningFeatureMembership = value; } }
        private bool isComposite { get; set; }
        public bool IsComposite
        { get { return this.isComposite; } set { this.isComposite = value; } }
        /// <summary>
        /// IsEnd and EndOwningType below are not tied together. Setting IsEnd to true does not
        /// require or fill EndOwningType, and assigning EndOwningType leaves IsEnd false.
        /// </summary>
        private bool isEnd { get; set; }
        public bool IsEnd
        { get { return this.isEnd; } set { this.isEnd = value; } }
        private Identity endOwningType { get; set; }
        public Identity EndOwningType
        { get { return this.endOwningType; } set { this.endOwningType = value; } }
        /// <summary>
        /// Starts empty. Assigning null through the public setter is not rejected, so after
        /// `OwnedTyping = null` a foreach over it throws where the initial empty sequence would
        /// not.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        { get { return this.ownedTyping; } set { this.ownedTyping = value; } }
        private System.Collections.Generic.IEnumerable<Identity> featuringType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        { get { return this.featuringType; } set { this.featuringType = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        { get { return this.ownedTypeFeaturing; } set { this.ownedTypeFeaturing = value; } }
        /// <summary>
        /// Independent flag defaulting to false. It has no effect on how any sequence member is
        /// stored or returned.
        /// </summary>
        private bool isDerived { get; set; }
        public bool IsDerived
        { get { return this.isDerived; } set { this.isDerived = value; } }
        /// <summary>
        /// Any order a consumer relies on comes only from the sequence assigned. For [f1, f2, f3],
        /// enumeration yields f1, f2, f3 because no reordering is done.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        { get { return this.chainingFeature; } set { this.chainingFeature = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        { get { return this.ownedFeatureInverting; } set { this.ownedFeatureInverting = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        { get { return this.ownedFeatureChaining; } set { this.ownedFeatureChaining = value; } }
        /// <summary>
        /// IsPortion, IsVariable and IsConstant are three separate flags. Nothing here rejects
        /// combinations, so all three may be true at once and are returned as set.
        /// </summary>
        private bool isPortion { get; set; }
        public bool IsPortion
        { get { return this.isPortion; } set { this.isPortion = value; } }
        private bool isVariable { get; set; }
        public bool IsVariable
        { get { return this.isVariable; } set { this.isVariable = value; } }
        private bool isConstant { get; set; }
        public bool IsConstant
        { get { return this.isConstant; } set { this.isConstant = value; } }
        /// <summary>
        /// Single Identity, unlike the OwnedSubsetting sequence above. Whatever is assigned here is
        /// not added to OwnedSubsetting, so the two can disagree.
        /// </summary>
        private Identity ownedReferenceSubsetting { get; set; }
        public Identity OwnedReferenceSubsetting
        { get { return this.ownedReferenceSubsetting; } set { this.ownedReferenceSubsetting = value; } }
        private Identity featureTarget { get; set; }
        public Identity FeatureTarget
        { get { return this.featureTarget; } set { this.featureTarget = value; } }
        /// <summary>
        /// FeatureTarget and CrossFeature are single references with no initializer. Each keeps its
        /// own default until assigned directly.
        /// </summary>
        private Identity crossFeature { get; set; }
        public Identity CrossFeature
        { get { return this.crossFeature; } set { this.crossFeature = value; } }
        /// <summary>
        /// Enum storage that starts at the zero value of FeatureDirectionKind. As with PortionKind,
        /// no range check runs on assignment.
        /// </summary>
        private FeatureDirectionKind direction { get; set; }
        public FeatureDirectionKind Direction
        { get { return this.direction; } set { this.direction = value; } }
        private Identity ownedCrossSubsetting { get; set; }
        public Identity OwnedCrossSubsetting
        { get { return this.ownedCrossSubsetting; } set { this.ownedCrossSubsetting = value; } }
        /// <summary>
        /// Sequence defaulting to empty. Replacing it discards the previous sequence reference, but
        /// any collection a caller still holds from before stays untouched.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        { get { return this.ownedSpecialization; } set { this.ownedSpecialization = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        { get { return this.ownedFeatureMembership; } set { this.ownedFeatureMembership = value; } }
        /// <summary>
        /// Feature and OwnedFeature are filled separately. A non-empty OwnedFeature does not make
        /// Feature non-empty, because neither is computed from the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Feature
        { get { return this.feature; } set { this.feature = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        { get { return this.ownedFeature; } set { this.ownedFeature = value; } }
        /// <summary>
        /// Input and Output are separate sequences. One Identity may be assigned to both, and each
        /// will enumerate it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input
        { get { return this.input; } set { this.input = value; } }
        private System.Collections.Generic.IEnumerable<Identity> output { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output
        { get { return this.output; } set { this.output = value; } }
        private bool isAbstract { get; set; }
        public bool IsAbstract
        { get { return this.isAbstract; } set { this.isAbstract = value; } }
        /// <summary>
        /// InheritedMembership, Membership, OwnedMembership and ImportedMembership are four
        /// independent sequences. None is built from the others here, so a reader wanting a
        /// combined view must join them itself.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        { get { return this.inheritedMembership; } set { this.inheritedMembership = value; } }
        private System.Collections.Generic.IEnumerable<Identity> endFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        { get { return this.endFeature; } set { this.endFeature = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        { get { return this.ownedEndFeature; } set { this.ownedEndFeature = value; } }
        private bool isSufficient { get; set; }
        public bool IsSufficient
        { get { return this.isSufficient; } set { this.isSufficient = value; } }
        /// <summary>
        /// OwnedConjugator and IsConjugated are stored apart. Setting OwnedConjugator leaves
        /// IsConjugated false unless that flag is also assigned.
        /// </summary>
        private Identity ownedConjugator { get; set; }
        public Identity OwnedConjugator
        { get { return this.ownedConjugator; } set { this.ownedConjugator = value; } }
        private bool isConjugated { get; set; }
        public bool IsConjugated
        { get { return this.isConjugated; } set { this.isConjugated = value; } }
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        { get { return this.inheritedFeature; } set { this.inheritedFeature = value; } }
        /// <summary>
        /// Single reference with no initializer, so it holds the Identity default until populated.
        /// </summary>
        private Identity multiplicity { get; set; }
        public Identity Multiplicity
        { get { return this.multiplicity; } set { this.multiplicity = value; } }
        /// <summary>
        /// UnioningType, IntersectingType and DifferencingType each pair with an owned sequence
        /// (OwnedUnioning, OwnedIntersecting, OwnedDifferencing). None of the six is derived from
        /// another.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> unioningType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        { get { return this.unioningType; } set { this.unioningType = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        { get { return this.ownedIntersecting; } set { this.ownedIntersecting = value; } }
        private System.Collections.Generic.IEnumerable<Identity> intersectingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        { get { return this.intersectingType; } set { this.intersectingType = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        { get { return this.ownedUnioning; } set { this.ownedUnioning = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        { get { return this.ownedDisjoining; } set { this.ownedDisjoining = value; } }
        /// <summary>
        /// Distinct from OwnedFeatureMembership above. Items assigned to one do not appear in the
        /// other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featureMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        { get { return this.featureMembership; } set { this.featureMembership = value; } }
        private System.Collections.Generic.IEnumerable<Identity> differencingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        { get { return this.differencingType; } set { this.differencingType = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        { get { return this.ownedDifferencing; } set { this.ownedDifferencing = value; } }
        private System.Collections.Generic.IEnumerable<Identity> directedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        { get { return this.directedFeature; } set { this.directedFeature = value; } }
        /// <summary>
        /// Read and written as a whole sequence. The same Identity can appear here and in Member
        /// without any link between the two.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Membership
        { get { return this.membership; } set { this.membership = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedImport { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        { get { return this.ownedImport; } set { this.ownedImport = value; } }
        /// <summary>
        /// Member and OwnedMember are independent sequences. An element placed in OwnedMember is
        /// not added to Member.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> member { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member
        { get { return this.member; } set { this.member = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedMember { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        { get { return this.ownedMember; } set { this.ownedMember = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        { get { return this.ownedMembership; } set { this.ownedMembership = value; } }
        private System.Collections.Generic.IEnumerable<Identity> importedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        { get { return this.importedMembership; } set { this.importedMembership = value; } }
        private Identity owningMembership { get; set; }
        public Identity OwningMembership
        { get { return this.owningMembership; } set { this.owningMembership = value; } }
        private Identity owningRelationship { get; set; }
        public Identity OwningRelationship
        { get { return this.owningRelationship; } set { this.owningRelationship = value; } }
        private Identity owningNamespace { get; set; }
        public Identity OwningNamespace
        { get { return this.owningNamespace; } set { this.owningNamespace = value; } }
        /// <summary>
        /// A string with no format check, null until assigned. Two instances with the same
        /// ElementId are still different objects for `==`, since equality is not overridden in this
        /// class.
        /// </summary>
        private string elementId { get; set; }
        public string ElementId
        { get { return this.elementId; } set { this.elementId = value; } }
        /// <summary>
        /// OwnedRelationship and OwnedElement below are separate sequences. Neither is derived from
        /// the other here.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        { get { return this.ownedRelationship; } set { this.ownedRelationship = value; } }
        /// <summary>
        /// Single reference with no initializer. Owner is not copied from OwningNamespace,
        /// OwningRelationship or OwningMembership, so each must be set on its own.
        /// </summary>
        private Identity owner { get; set; }
        public Identity Owner
        { get { return this.owner; } set { this.owner = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        { get { return this.ownedElement; } set { this.ownedElement = value; } }
        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation are three separate Identity
        /// sequences, each starting empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        { get { return this.documentation; } set { this.documentation = value; } }
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        { get { return this.ownedAnnotation; } set { this.ownedAnnotation = value; } }
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        { get { return this.textualRepresentation; } set { this.textualRepresentation = value; } }
        /// <summary>
        /// Strings, not Identity values. An id repeated in the assigned sequence is enumerated as
        /// many times as it occurs.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds { get; set; } = System.Linq.Enumerable.Empty<string>();
        public System.Collections.Generic.IEnumerable<string> AliasIds
        { get { return this.aliasIds; } set { this.aliasIds = value; } }
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five separate
        /// strings, none computed from another. Setting DeclaredName to "Camera" leaves Name null
        /// unless Name is also assigned.
        /// </summary>
        private string declaredShortName { get; set; }
        public string DeclaredShortName
        { get { return this.declaredShortName; } set { this.declaredShortName = value; } }
        private string declaredName { get; set; }
        public string DeclaredName
        { get { return this.declaredName; } set { this.declaredName = value; } }
        private string shortName { get; set; }
        public string ShortName
        { get { return this.shortName; } set { this.shortName = value; } }
        private string name { get; set; }
        public string Name
        { get { return this.name; } set { this.name = value; } }
        /// <summary>
        /// Stored as given. Nothing builds it from Name or OwningNamespace, so a stale value
        /// remains after those change.
        /// </summary>
        private string qualifiedName { get; set; }
        public string QualifiedName
        { get { return this.qualifiedName; } set { this.qualifiedName = value; } }
        /// <summary>
        /// IsImpliedIncluded, IsLibraryElement, MayTimeVary and IsReference are plain flags that
        /// start false and affect no other member.
        /// </summary>
        private bool isImpliedIncluded { get; set; }
        public bool IsImpliedIncluded
        { get { return this.isImpliedIncluded; } set { this.isImpliedIncluded = value; } }
        private bool isLibraryElement { get; set; }
        public bool IsLibraryElement
        { get { return this.isLibraryElement; } set { this.isLibraryElement = value; } }
        private bool mayTimeVary { get; set; }
        public bool MayTimeVary
        { get { return this.mayTimeVary; } set { this.mayTimeVary = value; } }
        private bool isReference { get; set; }
        public bool IsReference
        { get { return this.isReference; } set { this.isReference = value; } }
        /// <summary>
        /// Variant and VariantMembership are separate sequences. IsVariation further down is not
        /// computed from either, so it stays false even when both are non-empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Variant
        { get { return this.variant; } set { this.variant = value; } }
        private System.Collections.Generic.IEnumerable<Identity> variantMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership
        { get { return this.variantMembership; } set { this.variantMembership = value; } }
        /// <summary>
        /// OwningDefinition and OwningUsage are single references that both may be set, or neither.
        /// No rule here makes them exclusive.
        /// </summary>
        private Identity owningDefinition { get; set; }
        public Identity OwningDefinition
        { get { return this.owningDefinition; } set { this.owningDefinition = value; } }
        private Identity owningUsage { get; set; }
        public Identity OwningUsage
        { get { return this.owningUsage; } set { this.owningUsage = value; } }
        private System.Collections.Generic.IEnumerable<Identity> definition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Definition
        { get { return this.definition; } set { this.definition = value; } }
        /// <summary>
        /// Usage, DirectedUsage and the nested sequences that follow are all independent. An
        /// Identity placed in NestedPart is not added to Usage or NestedUsage by this class.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> usage { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Usage
        { get { return this.usage; } set { this.usage = value; } }
        private System.Collections.Generic.IEnumerable<Identity> directedUsage { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage
        { get { return this.directedUsage; } set { this.directedUsage = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedUsage { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUsage
        { get { return this.nestedUsage; } set { this.nestedUsage = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedReference { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedReference
        { get { return this.nestedReference; } set { this.nestedReference = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedAttribute { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAttribute
        { get { return this.nestedAttribute; } set { this.nestedAttribute = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedEnumeration { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration
        { get { return this.nestedEnumeration; } set { this.nestedEnumeration = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedOccurrence { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence
        { get { return this.nestedOccurrence; } set { this.nestedOccurrence = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedItem { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedItem
        { get { return this.nestedItem; } set { this.nestedItem = value; } }
        /// <summary>
        /// Like each nested member, it starts as an empty sequence. Replacing it leaves the other
        /// nested members untouched.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedPart { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPart
        { get { return this.nestedPart; } set { this.nestedPart = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedPort { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPort
        { get { return this.nestedPort; } set { this.nestedPort = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedConnection { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConnection
        { get { return this.nestedConnection; } set { this.nestedConnection = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedFlow { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedFlow
        { get { return this.nestedFlow; } set { this.nestedFlow = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedInterface { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedInterface
        { get { return this.nestedInterface; } set { this.nestedInterface = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedAllocation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAllocation
        { get { return this.nestedAllocation; } set { this.nestedAllocation = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedAction { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAction
        { get { return this.nestedAction; } set { this.nestedAction = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedState { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedState
        { get { return this.nestedState; } set { this.nestedState = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedTransition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedTransition
        { get { return this.nestedTransition; } set { this.nestedTransition = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedCalculation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCalculation
        { get { return this.nestedCalculation; } set { this.nestedCalculation = value; } }
        /// <summary>
        /// NestedConstraint, NestedRequirement and NestedConcern are separate. One Identity listed
        /// in more than one of them is kept in each.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedConstraint { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConstraint
        { get { return this.nestedConstraint; } set { this.nestedConstraint = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedRequirement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRequirement
        { get { return this.nestedRequirement; } set { this.nestedRequirement = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedConcern { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConcern
        { get { return this.nestedConcern; } set { this.nestedConcern = value; } }
        /// <summary>
        /// NestedCase and the analysis, verification and use-case sequences below are filled
        /// independently. Entries in the more specific ones are not copied into NestedCase.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedCase { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCase
        { get { return this.nestedCase; } set { this.nestedCase = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase
        { get { return this.nestedAnalysisCase; } set { this.nestedAnalysisCase = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase
        { get { return this.nestedVerificationCase; } set { this.nestedVerificationCase = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedUseCase { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUseCase
        { get { return this.nestedUseCase; } set { this.nestedUseCase = value; } }
        /// <summary>
        /// NestedView, NestedViewpoint, NestedRendering and NestedMetadata each start empty and are
        /// returned exactly as last assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedView { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedView
        { get { return this.nestedView; } set { this.nestedView = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedViewpoint { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint
        { get { return this.nestedViewpoint; } set { this.nestedViewpoint = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedRendering { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRendering
        { get { return this.nestedRendering; } set { this.nestedRendering = value; } }
        private System.Collections.Generic.IEnumerable<Identity> nestedMetadata { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedMetadata
        { get { return this.nestedMetadata; } set { this.nestedMetadata = value; } }
        /// <summary>
        /// Defaults to false and is not inferred from Variant or VariantMembership being non-empty.
        /// </summary>
        private bool isVariation { get; set; }
        public bool IsVariation
        { get { return this.isVariation; } set { this.isVariation = value; } }
        /// <summary>
        /// Single reference with no initializer. It is not kept in step with RequirementDefinition
        /// or ConstraintDefinition, so all three may hold different values.
        /// </summary>
        private Identity viewpointDefinition { get; set; }
        public Identity ViewpointDefinition
        { get { return this.viewpointDefinition; } set { this.viewpointDefinition = value; } }
        /// <summary>
        /// Stored apart from StakeholderParameter. Assigning one does not fill the other, so a
        /// reader needing both must read both.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> viewpointStakeholder { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ViewpointStakeholder
        { get { return this.viewpointStakeholder; } set { this.viewpointStakeholder = value; } }
    }
}
