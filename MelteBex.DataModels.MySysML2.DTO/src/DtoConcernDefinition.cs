/*
 * Holds one concern definition as a flat set of values: strings, flags, single Identity references
 * and sequences of Identity references or strings. Each value sits behind a get/set property that
 * reads or writes one private field. No member computes, validates or copies anything, so the
 * object holds exactly what the last caller wrote. Related values such as Name and DeclaredName,
 * or Feature and OwnedFeature, are never kept in step. Every sequence field starts as an empty
 * sequence, so a fresh instance enumerates to nothing rather than null, while strings start null,
 * flags false and Identity fields at Identity's default. Properties may be set in any order;
 * whoever fills the object is responsible for keeping related values consistent.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase. No constructor is declared, so the compiler-supplied parameterless
    /// constructor runs the field initializers below. As a result, new DtoConcernDefinition()
    /// yields empty sequences and unset scalars, which a filler then overwrites property by
    /// property.
    /// </summary>
    public class DtoConcernDefinition : IDtoBase
    {
        /// <summary>
        /// Unlike the sequence fields, the string fields start null rather than empty. For example,
        /// string.IsNullOrEmpty(dto.ReqId) is true on a fresh instance until something is assigned.
        /// </summary>
        private string reqId;

        /// <summary>
        /// This is a single reference rather than a sequence, so unlike ActorParameter it has no
        /// empty starting value. It stays at Identity's default until SubjectParameter is assigned.
        /// </summary>
        private Identity subjectParameter;

        /// <summary>
        /// This is one of the two string sequences; aliasIds is the other. It starts empty, so Text
        /// can be enumerated on a fresh instance; for example, string.Join(" ", dto.Text) gives an
        /// empty string rather than throwing.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> text = System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// Both flags start false. IsIndividual and IsVariation are stored apart from the Variant
        /// and VariantMembership sequences. Nothing stops IsVariation being false while Variant
        /// holds items, or true while Variant is empty.
        /// </summary>
        private bool isIndividual;

        private bool isVariation;

        /// <summary>
        /// Each Identity sequence starts as Enumerable.Empty&lt;Identity&gt;(), which enumerates to
        /// zero items. IEnumerable has no Add member, so contents change only by assigning a whole
        /// new sequence through the matching property.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> actorParameter = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Actor and stakeholder sequences are kept apart from SubjectParameter and from the
        /// general Parameter sequence near the end. Putting an identity in one of them does not put
        /// it in any other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> stakeholderParameter = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Assumed and required constraints are separate lists with no overlap check, and neither
        /// is derived from OwnedConstraint. The same identity may appear in several of them if the
        /// filler puts it there.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> assumedConstraint = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> requiredConstraint = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// This starts empty like the others. Nothing compares its contents with OwnedConcern, so
        /// the two may differ freely.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> framedConcern = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Usage, DirectedUsage and OwnedUsage are three independent sequences, and no subset rule
        /// is enforced. For example, assigning two items to OwnedUsage leaves Usage.Count() at 0
        /// until Usage is assigned too.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedUsage = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Each owned-by-kind sequence from here down to ownedMetadata is stored on its own. None
        /// is built from OwnedMember, OwnedFeature or OwnedElement, so an identity assigned into
        /// OwnedPart shows up only in OwnedPart.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedReference = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedAttribute = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedEnumeration = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedOccurrence = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedItem = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedPart = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedPort = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedConnection = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFlow = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedInterface = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedAllocation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Action, state and transition lists follow the same pattern: separate fields that start
        /// empty and are replaced only as a whole.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedAction = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedState = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedTransition = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedCalculation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedConstraint = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedRequirement = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// References to other elements are stored as Identity values, not as DtoConcernDefinition
        /// objects. Filling OwnedConcern therefore records identities only and creates no nested
        /// DTO instances.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedConcern = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedVerificationCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedUseCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedView = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedViewpoint = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedRendering = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMetadata = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Subclassification and specialization sequences are independent. Listing an identity
        /// under OwnedSubclassification does not add it to OwnedSpecialization.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSubclassification = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Feature and OwnedFeature are separate fields, as is InheritedFeature further down.
        /// Feature is not computed as owned plus inherited, so a reader wanting the full set gets
        /// only what was assigned to Feature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Input and Output start empty and are not drawn from Parameter or DirectedFeature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// IsAbstract starts false, so a fresh instance reads as not abstract until the flag is
        /// set.
        /// </summary>
        private bool isAbstract;

        /// <summary>
        /// Inherited memberships are stored as given, not worked out from OwnedSpecialization. An
        /// empty sequence here only shows that nothing was assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// EndFeature and OwnedEndFeature are independent sequences, in the same way as Feature and
        /// OwnedFeature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// IsSufficient starts false and is plain data; no member of this class reads it.
        /// </summary>
        private bool isSufficient;

        /// <summary>
        /// OwnedConjugator and IsConjugated are stored apart, and setting one does not change the
        /// other. IsConjugated can be false while OwnedConjugator holds a value.
        /// </summary>
        private Identity ownedConjugator;

        private bool isConjugated;

        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// This is a single Identity rather than a sequence. It stays at Identity's default until
        /// Multiplicity is set.
        /// </summary>
        private Identity multiplicity;

        /// <summary>
        /// The unioning, intersecting and differencing values come in pairs: a type list and an
        /// owned list. The pairs are not kept in step; for example, two items in OwnedUnioning
        /// leave UnioningType empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// FeatureMembership is separate from OwnedFeatureMembership declared above, and neither is
        /// computed from the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// DirectedFeature is independent of Input and Output; filling it fills neither.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
        /// separate sequences. Membership is not their union, so reading it alone gives only what
        /// was assigned to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Member and OwnedMember are likewise unrelated in code; assigning one leaves the other
        /// empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The owning references are single Identity values with no initializer. OwningMembership,
        /// OwningRelationship, OwningNamespace and Owner can each be set or left unset without
        /// affecting the others.
        /// </summary>
        private Identity owningMembership;

        private Identity owningRelationship;

        private Identity owningNamespace;

        /// <summary>
        /// ElementId is a plain string, distinct from ReqId and from the Identity values used
        /// elsewhere. Nothing checks that it matches any of them or that it is unique.
        /// </summary>
        private string elementId;

        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();

        private Identity owner;

        /// <summary>
        /// OwnedElement is not built from OwnedRelationship or OwnedMember; it holds only what was
        /// assigned to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Documentation, annotations and textual representations are held as Identity references,
        /// not as the strings they may refer to.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// This is the second string sequence. It starts empty, so AliasIds can be enumerated on a
        /// fresh instance without a null check.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// Declared and effective names are four separate strings, all null at start. ShortName is
        /// not derived from DeclaredShortName, nor Name from DeclaredName; for example, setting
        /// DeclaredName to "Safety" leaves Name null.
        /// </summary>
        private string declaredShortName;

        private string declaredName;

        private string shortName;

        private string name;

        /// <summary>
        /// QualifiedName is not composed from Name and OwningNamespace; it holds whatever was
        /// assigned.
        /// </summary>
        private string qualifiedName;

        /// <summary>
        /// Both flags start false and are stored without any link to the name or membership values.
        /// </summary>
        private bool isImpliedIncluded;

        private bool isLibraryElement;

        /// <summary>
        /// Expression and Step are sequences while Result is a single Identity. The three are
        /// unrelated in code.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> expression = System.Linq.Enumerable.Empty<Identity>();

        private Identity result;

        /// <summary>
        /// This flag starts false and nothing in the class sets it.
        /// </summary>
        private bool isModelLevelEvaluable;

        private System.Collections.Generic.IEnumerable<Identity> step = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Parameter is the last sequence field and, like all the others, starts empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Every property in the class follows this shape. Get returns the backing field, and set
        /// stores value with no check, copy or side effect. Reading right after writing returns the
        /// same value or reference, including null or an empty string.
        /// </summary>
        public string ReqId
        {
            get
            {
                return this.reqId;
            }
            set
            {
                this.reqId = value;
            }
        }

        /// <summary>
        /// The setter keeps the reference it is given. If a List&lt;string&gt; is assigned and
        /// later added to, Text returns the new items too. If a LINQ query is assigned, every
        /// enumeration of Text re-runs that query. Assigning null replaces the empty default, so a
        /// later Text.Count() throws ArgumentNullException.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// Assigning this replaces the single reference outright; there is no list to merge into.
        /// </summary>
        public Identity SubjectParameter
        {
            get
            {
                return this.subjectParameter;
            }
            set
            {
                this.subjectParameter = value;
            }
        }

        /// <summary>
        /// The collection passed in is stored as is, not copied. Changing that collection after
        /// assignment changes what ActorParameter returns.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ActorParameter
        {
            get
            {
                return this.actorParameter;
            }
            set
            {
                this.actorParameter = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> StakeholderParameter
        {
            get
            {
                return this.stakeholderParameter;
            }
            set
            {
                this.stakeholderParameter = value;
            }
        }

        /// <summary>
        /// Assigning a sequence that holds duplicates keeps them; AssumedConstraint.Count() counts
        /// each repeat.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> AssumedConstraint
        {
            get
            {
                return this.assumedConstraint;
            }
            set
            {
                this.assumedConstraint = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> RequiredConstraint
        {
            get
            {
                return this.requiredConstraint;
            }
            set
            {
                this.requiredConstraint = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> FramedConcern
        {
            get
            {
                return this.framedConcern;
            }
            set
            {
                this.framedConcern = value;
            }
        }

        /// <summary>
        /// A bool, so there is no unset state: false is both the starting value and an explicit
        /// false.
        /// </summary>
        public bool IsIndividual
        {
            get
            {
                return this.isIndividual;
            }
            set
            {
                this.isIndividual = value;
            }
        }

        public bool IsVariation
        {
            get
            {
                return this.isVariation;
            }
            set
            {
                this.isVariation = value;
            }
        }

        /// <summary>
        /// If a lazily built sequence is assigned, such as a Select over another list, each
        /// enumeration of Variant re-runs it. Calling ToList before assigning fixes the contents at
        /// that moment.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Variant
        {
            get
            {
                return this.variant;
            }
            set
            {
                this.variant = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> VariantMembership
        {
            get
            {
                return this.variantMembership;
            }
            set
            {
                this.variantMembership = value;
            }
        }

        /// <summary>
        /// Reading Usage never consults OwnedUsage or DirectedUsage; each getter returns only its
        /// own field.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Usage
        {
            get
            {
                return this.usage;
            }
            set
            {
                this.usage = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage
        {
            get
            {
                return this.directedUsage;
            }
            set
            {
                this.directedUsage = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedUsage
        {
            get
            {
                return this.ownedUsage;
            }
            set
            {
                this.ownedUsage = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedReference
        {
            get
            {
                return this.ownedReference;
            }
            set
            {
                this.ownedReference = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedAttribute
        {
            get
            {
                return this.ownedAttribute;
            }
            set
            {
                this.ownedAttribute = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedEnumeration
        {
            get
            {
                return this.ownedEnumeration;
            }
            set
            {
                this.ownedEnumeration = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedOccurrence
        {
            get
            {
                return this.ownedOccurrence;
            }
            set
            {
                this.ownedOccurrence = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedItem
        {
            get
            {
                return this.ownedItem;
            }
            set
            {
                this.ownedItem = value;
            }
        }

        /// <summary>
        /// Worked case: dto.OwnedPart = new[] { a, b } makes OwnedPart.Count() 2, while
        /// OwnedFeature.Count() and OwnedMember.Count() stay 0.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedPart
        {
            get
            {
                return this.ownedPart;
            }
            set
            {
                this.ownedPart = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedPort
        {
            get
            {
                return this.ownedPort;
            }
            set
            {
                this.ownedPort = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedConnection
        {
            get
            {
                return this.ownedConnection;
            }
            set
            {
                this.ownedConnection = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFlow
        {
            get
            {
                return this.ownedFlow;
            }
            set
            {
                this.ownedFlow = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedInterface
        {
            get
            {
                return this.ownedInterface;
            }
            set
            {
                this.ownedInterface = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedAllocation
        {
            get
            {
                return this.ownedAllocation;
            }
            set
            {
                this.ownedAllocation = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedAction
        {
            get
            {
                return this.ownedAction;
            }
            set
            {
                this.ownedAction = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedState
        {
            get
            {
                return this.ownedState;
            }
            set
            {
                this.ownedState = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedTransition
        {
            get
            {
                return this.ownedTransition;
            }
            set
            {
                this.ownedTransition = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedCalculation
        {
            get
            {
                return this.ownedCalculation;
            }
            set
            {
                this.ownedCalculation = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedConstraint
        {
            get
            {
                return this.ownedConstraint;
            }
            set
            {
                this.ownedConstraint = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedRequirement
        {
            get
            {
                return this.ownedRequirement;
            }
            set
            {
                this.ownedRequirement = value;
            }
        }

        /// <summary>
        /// An assigned array can still be changed element by element by its owner, and those
        /// changes show through this getter.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedConcern
        {
            get
            {
                return this.ownedConcern;
            }
            set
            {
                this.ownedConcern = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedCase
        {
            get
            {
                return this.ownedCase;
            }
            set
            {
                this.ownedCase = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedAnalysisCase
        {
            get
            {
                return this.ownedAnalysisCase;
            }
            set
            {
                this.ownedAnalysisCase = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedVerificationCase
        {
            get
            {
                return this.ownedVerificationCase;
            }
            set
            {
                this.ownedVerificationCase = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedUseCase
        {
            get
            {
                return this.ownedUseCase;
            }
            set
            {
                this.ownedUseCase = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedView
        {
            get
            {
                return this.ownedView;
            }
            set
            {
                this.ownedView = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedViewpoint
        {
            get
            {
                return this.ownedViewpoint;
            }
            set
            {
                this.ownedViewpoint = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedRendering
        {
            get
            {
                return this.ownedRendering;
            }
            set
            {
                this.ownedRendering = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedMetadata
        {
            get
            {
                return this.ownedMetadata;
            }
            set
            {
                this.ownedMetadata = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedSubclassification
        {
            get
            {
                return this.ownedSubclassification;
            }
            set
            {
                this.ownedSubclassification = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get
            {
                return this.ownedSpecialization;
            }
            set
            {
                this.ownedSpecialization = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get
            {
                return this.ownedFeatureMembership;
            }
            set
            {
                this.ownedFeatureMembership = value;
            }
        }

        /// <summary>
        /// Assigning Feature does not touch OwnedFeature or InheritedFeature; each of the three
        /// must be set on its own.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get
            {
                return this.feature;
            }
            set
            {
                this.feature = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get
            {
                return this.ownedFeature;
            }
            set
            {
                this.ownedFeature = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get
            {
                return this.input;
            }
            set
            {
                this.input = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get
            {
                return this.output;
            }
            set
            {
                this.output = value;
            }
        }

        public bool IsAbstract
        {
            get
            {
                return this.isAbstract;
            }
            set
            {
                this.isAbstract = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get
            {
                return this.inheritedMembership;
            }
            set
            {
                this.inheritedMembership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get
            {
                return this.endFeature;
            }
            set
            {
                this.endFeature = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get
            {
                return this.ownedEndFeature;
            }
            set
            {
                this.ownedEndFeature = value;
            }
        }

        public bool IsSufficient
        {
            get
            {
                return this.isSufficient;
            }
            set
            {
                this.isSufficient = value;
            }
        }

        /// <summary>
        /// Setting OwnedConjugator leaves IsConjugated unchanged; the flag needs its own
        /// assignment.
        /// </summary>
        public Identity OwnedConjugator
        {
            get
            {
                return this.ownedConjugator;
            }
            set
            {
                this.ownedConjugator = value;
            }
        }

        public bool IsConjugated
        {
            get
            {
                return this.isConjugated;
            }
            set
            {
                this.isConjugated = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get
            {
                return this.inheritedFeature;
            }
            set
            {
                this.inheritedFeature = value;
            }
        }

        /// <summary>
        /// The setter takes any value, including Identity's default, which returns the property to
        /// its starting state.
        /// </summary>
        public Identity Multiplicity
        {
            get
            {
                return this.multiplicity;
            }
            set
            {
                this.multiplicity = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get
            {
                return this.unioningType;
            }
            set
            {
                this.unioningType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get
            {
                return this.ownedIntersecting;
            }
            set
            {
                this.ownedIntersecting = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get
            {
                return this.intersectingType;
            }
            set
            {
                this.intersectingType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get
            {
                return this.ownedUnioning;
            }
            set
            {
                this.ownedUnioning = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get
            {
                return this.ownedDisjoining;
            }
            set
            {
                this.ownedDisjoining = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get
            {
                return this.featureMembership;
            }
            set
            {
                this.featureMembership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get
            {
                return this.differencingType;
            }
            set
            {
                this.differencingType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get
            {
                return this.ownedDifferencing;
            }
            set
            {
                this.ownedDifferencing = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get
            {
                return this.directedFeature;
            }
            set
            {
                this.directedFeature = value;
            }
        }

        /// <summary>
        /// Because the getter returns the stored reference, two reads with no assignment between
        /// them see the same sequence object.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get
            {
                return this.membership;
            }
            set
            {
                this.membership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get
            {
                return this.ownedImport;
            }
            set
            {
                this.ownedImport = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get
            {
                return this.member;
            }
            set
            {
                this.member = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get
            {
                return this.ownedMember;
            }
            set
            {
                this.ownedMember = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get
            {
                return this.ownedMembership;
            }
            set
            {
                this.ownedMembership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get
            {
                return this.importedMembership;
            }
            set
            {
                this.importedMembership = value;
            }
        }

        /// <summary>
        /// Setting OwningMembership changes nothing in OwningNamespace, OwningRelationship or
        /// Owner.
        /// </summary>
        public Identity OwningMembership
        {
            get
            {
                return this.owningMembership;
            }
            set
            {
                this.owningMembership = value;
            }
        }

        public Identity OwningRelationship
        {
            get
            {
                return this.owningRelationship;
            }
            set
            {
                this.owningRelationship = value;
            }
        }

        public Identity OwningNamespace
        {
            get
            {
                return this.owningNamespace;
            }
            set
            {
                this.owningNamespace = value;
            }
        }

        /// <summary>
        /// ElementId starts null. An empty string assigned here is kept as an empty string, not
        /// turned into null.
        /// </summary>
        public string ElementId
        {
            get
            {
                return this.elementId;
            }
            set
            {
                this.elementId = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return this.ownedRelationship;
            }
            set
            {
                this.ownedRelationship = value;
            }
        }

        public Identity Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get
            {
                return this.ownedElement;
            }
            set
            {
                this.ownedElement = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get
            {
                return this.documentation;
            }
            set
            {
                this.documentation = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return this.ownedAnnotation;
            }
            set
            {
                this.ownedAnnotation = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return this.textualRepresentation;
            }
            set
            {
                this.textualRepresentation = value;
            }
        }

        /// <summary>
        /// Like Text, this keeps the assigned reference. A null assignment replaces the empty
        /// default, and later enumeration of AliasIds then throws.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get
            {
                return this.aliasIds;
            }
            set
            {
                this.aliasIds = value;
            }
        }

        public string DeclaredShortName
        {
            get
            {
                return this.declaredShortName;
            }
            set
            {
                this.declaredShortName = value;
            }
        }

        public string DeclaredName
        {
            get
            {
                return this.declaredName;
            }
            set
            {
                this.declaredName = value;
            }
        }

        public string ShortName
        {
            get
            {
                return this.shortName;
            }
            set
            {
                this.shortName = value;
            }
        }

        /// <summary>
        /// Name is returned exactly as stored and never falls back to DeclaredName when unset.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// The getter does no joining or formatting, so QualifiedName stays null unless assigned
        /// directly.
        /// </summary>
        public string QualifiedName
        {
            get
            {
                return this.qualifiedName;
            }
            set
            {
                this.qualifiedName = value;
            }
        }

        public bool IsImpliedIncluded
        {
            get
            {
                return this.isImpliedIncluded;
            }
            set
            {
                this.isImpliedIncluded = value;
            }
        }

        public bool IsLibraryElement
        {
            get
            {
                return this.isLibraryElement;
            }
            set
            {
                this.isLibraryElement = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Expression
        {
            get
            {
                return this.expression;
            }
            set
            {
                this.expression = value;
            }
        }

        /// <summary>
        /// Result is independent of Expression and Step; assigning it adds nothing to either
        /// sequence.
        /// </summary>
        public Identity Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
            }
        }

        public bool IsModelLevelEvaluable
        {
            get
            {
                return this.isModelLevelEvaluable;
            }
            set
            {
                this.isModelLevelEvaluable = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Step
        {
            get
            {
                return this.step;
            }
            set
            {
                this.step = value;
            }
        }

        /// <summary>
        /// Setting Parameter to null replaces the empty default, after which Parameter.Any() throws
        /// ArgumentNullException. Assigning Enumerable.Empty&lt;Identity&gt;() restores the
        /// starting state.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Parameter
        {
            get
            {
                return this.parameter;
            }
            set
            {
                this.parameter = value;
            }
        }
    }
}
