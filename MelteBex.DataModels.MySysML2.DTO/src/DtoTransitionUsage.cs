/*
 * Holds one transition usage as a flat record with no behaviour. Each value is a public property
 * over a private field with a plain getter and setter, and nothing in the class validates, derives
 * or links one value to another. References to other elements are stored as Identity values,
 * either singly or as sequences, while flags, enum kinds and strings are stored directly. Sequence
 * fields start as empty sequences, so a new instance can be enumerated without null checks. Single
 * references, strings, flags and enums start at their type defaults, and callers may fill
 * properties in any order because none depends on another.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// The class declares no constructor, so instances come from the language's default
    /// parameterless constructor, which runs only the field initializers below. It does not
    /// override Equals or GetHashCode. Two instances holding identical values therefore compare as
    /// different objects, and code that deduplicates DTOs must compare a chosen key such as
    /// ElementId instead.
    /// </summary>
    public class DtoTransitionUsage : IDtoBase
    {
        /// <summary>
        /// The getter returns the same sequence object the setter stored, not a copy. If a caller
        /// assigns a List and later adds to it, the change shows up here. Assign a separate
        /// collection when this instance must not follow later edits to the caller's list.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ActionDefinition
        {
            get { return this.actionDefinition; }
            set { this.actionDefinition = value; }
        }

        /// <summary>
        /// The empty-sequence initializer lets a foreach or LINQ call over a freshly built instance
        /// run zero times instead of failing. The setter does not block null, and once null is
        /// assigned, a foreach over this property throws NullReferenceException, so the empty
        /// default protects readers only until some caller overwrites it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> actionDefinition = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// The setter keeps an assigned deferred LINQ query unevaluated, and the query runs again
        /// on every enumeration of this property. Its results can differ between two reads if the
        /// underlying source changes. Call ToList or ToArray before assigning when a stable
        /// snapshot is wanted.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Behavior
        {
            get { return this.behavior; }
            set { this.behavior = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> behavior = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// The stored order is whatever the assigned sequence yields; nothing here sorts it or
        /// removes duplicates. If the source held the same Identity twice, enumerating this
        /// property yields it twice, and any consumer that needs set semantics must apply Distinct
        /// itself.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Parameter
        {
            get { return this.parameter; }
            set { this.parameter = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> parameter = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Like the other reference sequences, this is typed as IEnumerable, so Count() on a
        /// non-collection source walks the whole sequence each time it is called. Cache the count,
        /// or assign a materialised collection, when it is read repeatedly.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OccurrenceDefinition
        {
            get { return this.occurrenceDefinition; }
            set { this.occurrenceDefinition = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> occurrenceDefinition = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Unlike the sequence properties, this single reference has no initializer, so it holds
        /// default(Identity) until set. That is null if Identity is a reference type, and readers
        /// must handle that default.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity IndividualDefinition
        {
            get { return this.individualDefinition; }
            set { this.individualDefinition = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity individualDefinition;

        /// <summary>
        /// Starts false and is stored independently of IndividualDefinition. Setting one does not
        /// change the other, so a caller that wants them to agree must set both itself.
        /// </summary>
        public bool IsIndividual
        {
            get { return this.isIndividual; }
            set { this.isIndividual = value; }
        }

        private bool isIndividual;

        /// <summary>
        /// Starts at the enum's zero value. The setter accepts any value of the PortionKind type,
        /// including a number cast to it that matches no declared member, because C# enums do not
        /// restrict values to their named members.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.PortionKind PortionKind
        {
            get { return this.portionKind; }
            set { this.portionKind = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.PortionKind portionKind;

        /// <summary>
        /// This single reference is kept apart from FeaturingType, OwningFeatureMembership and
        /// Owner. Assigning it leaves those untouched, so the instance can describe inconsistent
        /// ownership if callers set only some of them.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningType
        {
            get { return this.owningType; }
            set { this.owningType = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owningType;

        /// <summary>
        /// Both this flag and IsOrdered start false. Nothing in the class checks them against the
        /// contents of any sequence property, so IsUnique can be true while a sequence such as Type
        /// still holds repeated entries.
        /// </summary>
        public bool IsUnique
        {
            get { return this.isUnique; }
            set { this.isUnique = value; }
        }

        private bool isUnique;

        public bool IsOrdered
        {
            get { return this.isOrdered; }
            set { this.isOrdered = value; }
        }

        private bool isOrdered;

        /// <summary>
        /// Holds only the Identity values it was given. Nothing merges OwnedTyping into it or
        /// checks that the two agree, so a reader that needs both must read both.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> type = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// This sequence and OwnedSubsetting are unrelated stores. An Identity may be placed in
        /// both, and adding to one never adds to the other.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedRedefinition
        {
            get { return this.ownedRedefinition; }
            set { this.ownedRedefinition = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRedefinition = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedSubsetting
        {
            get { return this.ownedSubsetting; }
            set { this.ownedSubsetting = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedSubsetting = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// The single OwningFeatureMembership and the OwnedFeatureMembership sequence below point
        /// in different directions and are never compared. Setting this value does not place the
        /// instance in any other DTO's sequences, so links between DTOs are only as consistent as
        /// the code that fills them.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningFeatureMembership
        {
            get { return this.owningFeatureMembership; }
            set { this.owningFeatureMembership = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owningFeatureMembership;

        public bool IsComposite
        {
            get { return this.isComposite; }
            set { this.isComposite = value; }
        }

        private bool isComposite;

        /// <summary>
        /// Starts false and is not tied to EndOwningType. A true IsEnd with EndOwningType left at
        /// its default, or the reverse, is accepted without complaint.
        /// </summary>
        public bool IsEnd
        {
            get { return this.isEnd; }
            set { this.isEnd = value; }
        }

        private bool isEnd;

        public MelteBex.DataModels.MySysML2.DTO.Identity EndOwningType
        {
            get { return this.endOwningType; }
            set { this.endOwningType = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity endOwningType;

        /// <summary>
        /// This sequence is stored separately from Type above; neither is computed from the other
        /// when read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedTyping
        {
            get { return this.ownedTyping; }
            set { this.ownedTyping = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedTyping = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Both this sequence and OwnedTypeFeaturing default to empty, and neither setter is
        /// checked against the other. A consumer that expects one to be derived from the other must
        /// compute it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> FeaturingType
        {
            get { return this.featuringType; }
            set { this.featuringType = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> featuringType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedTypeFeaturing
        {
            get { return this.ownedTypeFeaturing; }
            set { this.ownedTypeFeaturing = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// A plain stored flag. Marking the instance derived does not stop other code from writing
        /// any property, since the class has no read-only mode.
        /// </summary>
        public bool IsDerived
        {
            get { return this.isDerived; }
            set { this.isDerived = value; }
        }

        private bool isDerived;

        /// <summary>
        /// The order of this sequence is kept exactly as supplied. Because only Identity values are
        /// stored, the referenced elements must be looked up elsewhere by their Identity before a
        /// chain can be followed.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ChainingFeature
        {
            get { return this.chainingFeature; }
            set { this.chainingFeature = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> chainingFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeatureInverting
        {
            get { return this.ownedFeatureInverting; }
            set { this.ownedFeatureInverting = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeatureChaining
        {
            get { return this.ownedFeatureChaining; }
            set { this.ownedFeatureChaining = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Stored independently of PortionKind. A false IsPortion can sit beside any PortionKind
        /// value, and readers that care must check both.
        /// </summary>
        public bool IsPortion
        {
            get { return this.isPortion; }
            set { this.isPortion = value; }
        }

        private bool isPortion;

        /// <summary>
        /// This flag and IsConstant are separate booleans with no mutual-exclusion rule, so both
        /// can be true at once; code consuming the DTO decides what that combination means.
        /// </summary>
        public bool IsVariable
        {
            get { return this.isVariable; }
            set { this.isVariable = value; }
        }

        private bool isVariable;

        public bool IsConstant
        {
            get { return this.isConstant; }
            set { this.isConstant = value; }
        }

        private bool isConstant;

        /// <summary>
        /// Each of this property and the other single cross-references (FeatureTarget,
        /// CrossFeature, OwnedCrossSubsetting) starts at default(Identity), and none of them is
        /// inferred from OwnedSubsetting or ChainingFeature.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwnedReferenceSubsetting
        {
            get { return this.ownedReferenceSubsetting; }
            set { this.ownedReferenceSubsetting = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity ownedReferenceSubsetting;

        public MelteBex.DataModels.MySysML2.DTO.Identity FeatureTarget
        {
            get { return this.featureTarget; }
            set { this.featureTarget = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity featureTarget;

        public MelteBex.DataModels.MySysML2.DTO.Identity CrossFeature
        {
            get { return this.crossFeature; }
            set { this.crossFeature = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity crossFeature;

        /// <summary>
        /// Starts at the FeatureDirectionKind zero value. No rule here links Direction to
        /// membership in the Input, Output or DirectedFeature sequences.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind direction;

        public MelteBex.DataModels.MySysML2.DTO.Identity OwnedCrossSubsetting
        {
            get { return this.ownedCrossSubsetting; }
            set { this.ownedCrossSubsetting = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity ownedCrossSubsetting;

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedSpecialization
        {
            get { return this.ownedSpecialization; }
            set { this.ownedSpecialization = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedSpecialization = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeatureMembership
        {
            get { return this.ownedFeatureMembership; }
            set { this.ownedFeatureMembership = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Nothing checks that OwnedFeature is a subset of Feature, or that InheritedFeature
        /// excludes owned entries. Each sequence holds exactly what its last setter call passed.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Feature
        {
            get { return this.feature; }
            set { this.feature = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> feature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeature
        {
            get { return this.ownedFeature; }
            set { this.ownedFeature = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Input and Output are filled independently. The same Identity may appear in both, and
        /// neither is inferred from Parameter or Direction.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Input
        {
            get { return this.input; }
            set { this.input = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> input = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Output
        {
            get { return this.output; }
            set { this.output = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> output = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public bool IsAbstract
        {
            get { return this.isAbstract; }
            set { this.isAbstract = value; }
        }

        private bool isAbstract;

        /// <summary>
        /// Inherited and owned memberships live in separate fields. Filling OwnedMembership does
        /// not add to Membership or InheritedMembership, so a complete view requires reading
        /// several properties.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> InheritedMembership
        {
            get { return this.inheritedMembership; }
            set { this.inheritedMembership = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> inheritedMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> EndFeature
        {
            get { return this.endFeature; }
            set { this.endFeature = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> endFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedEndFeature
        {
            get { return this.ownedEndFeature; }
            set { this.ownedEndFeature = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedEndFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public bool IsSufficient
        {
            get { return this.isSufficient; }
            set { this.isSufficient = value; }
        }

        private bool isSufficient;

        /// <summary>
        /// This single reference sits beside IsConjugated with no coupling. A set OwnedConjugator
        /// does not flip the flag, and clearing the flag does not clear the reference.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwnedConjugator
        {
            get { return this.ownedConjugator; }
            set { this.ownedConjugator = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity ownedConjugator;

        public bool IsConjugated
        {
            get { return this.isConjugated; }
            set { this.isConjugated = value; }
        }

        private bool isConjugated;

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> InheritedFeature
        {
            get { return this.inheritedFeature; }
            set { this.inheritedFeature = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> inheritedFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// A single reference with no initializer. Unlike the flags above, an unset Multiplicity
        /// stays at the default of Identity rather than an empty sequence.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity Multiplicity
        {
            get { return this.multiplicity; }
            set { this.multiplicity = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity multiplicity;

        /// <summary>
        /// The set-operation sequences for unioning, intersecting, differencing and disjoining each
        /// start empty and are independent. Assigning an owned sequence does not fill the matching
        /// type sequence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> UnioningType
        {
            get { return this.unioningType; }
            set { this.unioningType = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> unioningType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedIntersecting
        {
            get { return this.ownedIntersecting; }
            set { this.ownedIntersecting = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedIntersecting = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> IntersectingType
        {
            get { return this.intersectingType; }
            set { this.intersectingType = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> intersectingType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedUnioning
        {
            get { return this.ownedUnioning; }
            set { this.ownedUnioning = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedUnioning = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedDisjoining
        {
            get { return this.ownedDisjoining; }
            set { this.ownedDisjoining = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedDisjoining = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> FeatureMembership
        {
            get { return this.featureMembership; }
            set { this.featureMembership = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> featureMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> DifferencingType
        {
            get { return this.differencingType; }
            set { this.differencingType = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> differencingType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedDifferencing
        {
            get { return this.ownedDifferencing; }
            set { this.ownedDifferencing = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedDifferencing = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> DirectedFeature
        {
            get { return this.directedFeature; }
            set { this.directedFeature = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> directedFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are kept side by
        /// side with no derivation. Code that changes one list must update the related lists itself
        /// to keep them aligned.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Membership
        {
            get { return this.membership; }
            set { this.membership = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> membership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedImport
        {
            get { return this.ownedImport; }
            set { this.ownedImport = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedImport = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Member
        {
            get { return this.member; }
            set { this.member = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> member = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedMember
        {
            get { return this.ownedMember; }
            set { this.ownedMember = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedMember = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedMembership
        {
            get { return this.ownedMembership; }
            set { this.ownedMembership = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ImportedMembership
        {
            get { return this.importedMembership; }
            set { this.importedMembership = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> importedMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// These single owning references and Owner further down are separate values. The class
        /// performs no check that Owner matches OwningNamespace or OwningRelationship.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningMembership
        {
            get { return this.owningMembership; }
            set { this.owningMembership = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owningMembership;

        public MelteBex.DataModels.MySysML2.DTO.Identity OwningRelationship
        {
            get { return this.owningRelationship; }
            set { this.owningRelationship = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owningRelationship;

        public MelteBex.DataModels.MySysML2.DTO.Identity OwningNamespace
        {
            get { return this.owningNamespace; }
            set { this.owningNamespace = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owningNamespace;

        /// <summary>
        /// Starts null. The setter does no trimming, format check or uniqueness check, so two
        /// instances may carry the same ElementId and one with a null ElementId is accepted.
        /// </summary>
        public string ElementId
        {
            get { return this.elementId; }
            set { this.elementId = value; }
        }

        private string elementId;

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedRelationship
        {
            get { return this.ownedRelationship; }
            set { this.ownedRelationship = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRelationship = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public MelteBex.DataModels.MySysML2.DTO.Identity Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owner;

        /// <summary>
        /// OwnedElement is not computed from OwnedRelationship, and Documentation, OwnedAnnotation
        /// and TextualRepresentation are not filtered from either. Each returns only what was
        /// assigned.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedElement
        {
            get { return this.ownedElement; }
            set { this.ownedElement = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedElement = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Documentation
        {
            get { return this.documentation; }
            set { this.documentation = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> documentation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedAnnotation
        {
            get { return this.ownedAnnotation; }
            set { this.ownedAnnotation = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedAnnotation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> TextualRepresentation
        {
            get { return this.textualRepresentation; }
            set { this.textualRepresentation = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> textualRepresentation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// A string sequence that defaults to empty. Null entries, duplicates and entries equal to
        /// ElementId are all kept as given, since the setter stores the reference without
        /// inspecting its items.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get { return this.aliasIds; }
            set { this.aliasIds = value; }
        }

        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// DeclaredShortName and ShortName are separate strings, as are DeclaredName and Name.
        /// Reading ShortName does not fall back to DeclaredShortName, so whoever fills the DTO must
        /// set the effective names explicitly.
        /// </summary>
        public string DeclaredShortName
        {
            get { return this.declaredShortName; }
            set { this.declaredShortName = value; }
        }

        private string declaredShortName;

        public string DeclaredName
        {
            get { return this.declaredName; }
            set { this.declaredName = value; }
        }

        private string declaredName;

        public string ShortName
        {
            get { return this.shortName; }
            set { this.shortName = value; }
        }

        private string shortName;

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string name;

        /// <summary>
        /// Starts null and is never built from OwningNamespace and Name here, so it stays null
        /// until a caller assigns it. It is not updated when either of those changes.
        /// </summary>
        public string QualifiedName
        {
            get { return this.qualifiedName; }
            set { this.qualifiedName = value; }
        }

        private string qualifiedName;

        /// <summary>
        /// Both this flag and IsLibraryElement start false, and neither affects how any other
        /// property is read or written.
        /// </summary>
        public bool IsImpliedIncluded
        {
            get { return this.isImpliedIncluded; }
            set { this.isImpliedIncluded = value; }
        }

        private bool isImpliedIncluded;

        public bool IsLibraryElement
        {
            get { return this.isLibraryElement; }
            set { this.isLibraryElement = value; }
        }

        private bool isLibraryElement;

        /// <summary>
        /// Each of this flag and IsReference defaults to false. Neither is derived from IsComposite
        /// or IsVariable.
        /// </summary>
        public bool MayTimeVary
        {
            get { return this.mayTimeVary; }
            set { this.mayTimeVary = value; }
        }

        private bool mayTimeVary;

        public bool IsReference
        {
            get { return this.isReference; }
            set { this.isReference = value; }
        }

        private bool isReference;

        /// <summary>
        /// Variant and VariantMembership are stored apart from IsVariation further down. A
        /// non-empty Variant with IsVariation false is not rejected.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Variant
        {
            get { return this.variant; }
            set { this.variant = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> variant = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> VariantMembership
        {
            get { return this.variantMembership; }
            set { this.variantMembership = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> variantMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public MelteBex.DataModels.MySysML2.DTO.Identity OwningDefinition
        {
            get { return this.owningDefinition; }
            set { this.owningDefinition = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owningDefinition;

        /// <summary>
        /// OwningUsage and OwningDefinition are two independent single references. Both, one or
        /// neither may be set, since no rule picks exactly one.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningUsage
        {
            get { return this.owningUsage; }
            set { this.owningUsage = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity owningUsage;

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Definition
        {
            get { return this.definition; }
            set { this.definition = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> definition = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Usage
        {
            get { return this.usage; }
            set { this.usage = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> usage = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> DirectedUsage
        {
            get { return this.directedUsage; }
            set { this.directedUsage = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> directedUsage = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// NestedUsage is not the union of the typed nested sequences that follow. Adding an
        /// Identity to NestedPart, for example, leaves NestedUsage unchanged unless the caller also
        /// adds it there.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedUsage
        {
            get { return this.nestedUsage; }
            set { this.nestedUsage = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedUsage = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedReference
        {
            get { return this.nestedReference; }
            set { this.nestedReference = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedReference = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedAttribute
        {
            get { return this.nestedAttribute; }
            set { this.nestedAttribute = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedAttribute = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedEnumeration
        {
            get { return this.nestedEnumeration; }
            set { this.nestedEnumeration = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedEnumeration = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedOccurrence
        {
            get { return this.nestedOccurrence; }
            set { this.nestedOccurrence = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedOccurrence = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedItem
        {
            get { return this.nestedItem; }
            set { this.nestedItem = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedItem = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedPart
        {
            get { return this.nestedPart; }
            set { this.nestedPart = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedPart = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedPort
        {
            get { return this.nestedPort; }
            set { this.nestedPort = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedPort = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedConnection
        {
            get { return this.nestedConnection; }
            set { this.nestedConnection = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedConnection = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedFlow
        {
            get { return this.nestedFlow; }
            set { this.nestedFlow = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedFlow = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedInterface
        {
            get { return this.nestedInterface; }
            set { this.nestedInterface = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedInterface = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedAllocation
        {
            get { return this.nestedAllocation; }
            set { this.nestedAllocation = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedAllocation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedAction
        {
            get { return this.nestedAction; }
            set { this.nestedAction = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedAction = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedState
        {
            get { return this.nestedState; }
            set { this.nestedState = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedState = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// NestedTransition starts empty like its neighbours. Nothing stops an instance from
        /// listing its own Identity here, since no identity comparison is made anywhere in the
        /// class.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedTransition
        {
            get { return this.nestedTransition; }
            set { this.nestedTransition = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedTransition = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedCalculation
        {
            get { return this.nestedCalculation; }
            set { this.nestedCalculation = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedCalculation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedConstraint
        {
            get { return this.nestedConstraint; }
            set { this.nestedConstraint = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedConstraint = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedRequirement
        {
            get { return this.nestedRequirement; }
            set { this.nestedRequirement = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedRequirement = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedConcern
        {
            get { return this.nestedConcern; }
            set { this.nestedConcern = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedConcern = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedCase
        {
            get { return this.nestedCase; }
            set { this.nestedCase = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedCase = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedAnalysisCase
        {
            get { return this.nestedAnalysisCase; }
            set { this.nestedAnalysisCase = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedAnalysisCase = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedVerificationCase
        {
            get { return this.nestedVerificationCase; }
            set { this.nestedVerificationCase = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedVerificationCase = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedUseCase
        {
            get { return this.nestedUseCase; }
            set { this.nestedUseCase = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedUseCase = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedView
        {
            get { return this.nestedView; }
            set { this.nestedView = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedView = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedViewpoint
        {
            get { return this.nestedViewpoint; }
            set { this.nestedViewpoint = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedViewpoint = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedRendering
        {
            get { return this.nestedRendering; }
            set { this.nestedRendering = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedRendering = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> NestedMetadata
        {
            get { return this.nestedMetadata; }
            set { this.nestedMetadata = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> nestedMetadata = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// Starts false and affects no other member. In particular, it does not clear or validate
        /// Variant and VariantMembership.
        /// </summary>
        public bool IsVariation
        {
            get { return this.isVariation; }
            set { this.isVariation = value; }
        }

        private bool isVariation;

        /// <summary>
        /// Source and Target are plain single references that both start at default(Identity).
        /// Nothing checks that they differ or that they point to state elements, so a transition
        /// whose source equals its target is accepted.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity Source
        {
            get { return this.source; }
            set { this.source = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity source;

        public MelteBex.DataModels.MySysML2.DTO.Identity Target
        {
            get { return this.target; }
            set { this.target = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity target;

        /// <summary>
        /// The trigger, guard and effect sequences default to empty, and an empty one reads the
        /// same as a never-set one. A consumer cannot tell "no guard" from "guard not supplied"
        /// through these properties.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> TriggerAction
        {
            get { return this.triggerAction; }
            set { this.triggerAction = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> triggerAction = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> GuardExpression
        {
            get { return this.guardExpression; }
            set { this.guardExpression = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> guardExpression = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> EffectAction
        {
            get { return this.effectAction; }
            set { this.effectAction = value; }
        }

        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> effectAction = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();

        /// <summary>
        /// A single reference that is not derived from Source and Target. Fields throughout the
        /// class are read and written without locking, so sharing one instance across threads while
        /// it is being filled needs external synchronisation.
        /// </summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity Succession
        {
            get { return this.succession; }
            set { this.succession = value; }
        }

        private MelteBex.DataModels.MySysML2.DTO.Identity succession;
    }
}
