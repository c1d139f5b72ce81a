/*
 * Holds one flat snapshot of a model element as plain data: each value sits in a private field
 * exposed through a matching get/set property, with no logic between them. References to other
 * elements are kept as Identity values, single or in sequences, not as object links, so an
 * instance can be filled and read without resolving the elements it points to. Sequence fields
 * start as empty sequences, string fields start as null, and bool fields start as false. No setter
 * checks, copies or updates another field, so any consistency among related values is up to the
 * code that fills the object.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and is fully mutable. Because each setter touches only its own backing
    /// field, properties can be assigned in any order, and an instance can be read at any point,
    /// even half filled.
    /// </summary>
    public class DtoLiteralExpression : IDtoBase
    {
        /// <summary>
        /// Single-reference fields like this one have no initializer, so they hold the default
        /// value of Identity until assigned. A reader cannot tell an unset reference from one
        /// explicitly set to that default.
        /// </summary>
        private Identity function;

        private Identity result;

        /// <summary>
        /// Like every other bool field here, this starts as false, so an instance built without
        /// setting it reports false rather than an unknown state.
        /// </summary>
        private bool isModelLevelEvaluable;

        /// <summary>
        /// Starting from Enumerable.Empty means a freshly constructed object yields zero items when
        /// enumerated instead of throwing. The setter replaces this shared empty instance rather
        /// than adding to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();

        private Identity owningType;

        private bool isUnique;

        private bool isOrdered;

        /// <summary>
        /// A sequence of Identity values, so any number of entries can be held here, including
        /// zero. Order and duplicates are exactly what the caller supplied, because nothing here
        /// sorts, filters or deduplicates.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();

        private Identity owningFeatureMembership;

        private bool isComposite;

        private bool isEnd;

        private Identity endOwningType;

        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();

        private bool isDerived;

        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();

        private bool isPortion;

        private bool isVariable;

        private bool isConstant;

        private Identity ownedReferenceSubsetting;

        private Identity featureTarget;

        private Identity crossFeature;

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until Direction is set. Which
        /// named member that is depends on how FeatureDirectionKind is declared.
        /// </summary>
        private FeatureDirectionKind direction;

        private Identity ownedCrossSubsetting;

        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();

        private bool isAbstract;

        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();

        private bool isSufficient;

        private Identity ownedConjugator;

        private bool isConjugated;

        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();

        private Identity multiplicity;

        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();

        private Identity owningMembership;

        private Identity owningRelationship;

        private Identity owningNamespace;

        /// <summary>
        /// A plain string with no initializer, so it is null until assigned. Nothing in this class
        /// generates, parses or checks its format.
        /// </summary>
        private string elementId;

        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();

        private Identity owner;

        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Unlike the other sequences here, this one holds strings rather than Identity values. It
        /// also starts as an empty sequence rather than null.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// The four name strings from here down are stored independently. Setting DeclaredName
        /// leaves Name unchanged, and setting Name leaves QualifiedName unchanged, so each must be
        /// assigned on its own.
        /// </summary>
        private string declaredShortName;

        private string declaredName;

        private string shortName;

        private string name;

        private string qualifiedName;

        /// <summary>
        /// Both trailing flags default to false, matching the other bool fields, until a caller
        /// sets them.
        /// </summary>
        private bool isImpliedIncluded;

        private bool isLibraryElement;

        /// <summary>
        /// The getter returns the backing field as is, and the setter overwrites it. Assigning a
        /// new Identity replaces the old one without affecting any other property.
        /// </summary>
        public Identity Function
        {
            get
            {
                return this.function;
            }

            set
            {
                this.function = value;
            }
        }

        /// <summary>
        /// Result and Function are separate fields. Setting one leaves the other at whatever value
        /// it last held.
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

        /// <summary>
        /// A plain flag with no derivation. Its value is whatever was last assigned, or false on a
        /// new instance.
        /// </summary>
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

        /// <summary>
        /// The setter stores the passed sequence reference itself and makes no copy. If a List is
        /// assigned and items are later added to that list, they appear here too. If a lazily
        /// evaluated query is assigned, it runs again on every enumeration of the getter's result.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Behavior
        {
            get
            {
                return this.behavior;
            }

            set
            {
                this.behavior = value;
            }
        }

        /// <summary>
        /// Assigning null replaces the empty default, and enumerating the getter's result then
        /// throws. Assigning an empty sequence instead keeps the zero-item behavior for callers
        /// that have no data.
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

        /// <summary>
        /// Stored as given. Nothing compares it with OwningFeatureMembership, Owner or
        /// FeaturingType, so these may disagree if filled from different sources.
        /// </summary>
        public Identity OwningType
        {
            get
            {
                return this.owningType;
            }

            set
            {
                this.owningType = value;
            }
        }

        /// <summary>
        /// Independent of the contents of Type. For example, IsUnique can stay true while Type
        /// holds the same Identity twice, because no setter looks at another field.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                return this.isUnique;
            }

            set
            {
                this.isUnique = value;
            }
        }

        /// <summary>
        /// Only records the flag. The sequences on this object are not sorted or reordered based on
        /// it.
        /// </summary>
        public bool IsOrdered
        {
            get
            {
                return this.isOrdered;
            }

            set
            {
                this.isOrdered = value;
            }
        }

        /// <summary>
        /// Type and OwnedTyping are separate sequences. Filling OwnedTyping with two entries leaves
        /// Type empty on a new instance until Type is assigned too.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Holds whatever Identity values the caller provides. It is not merged into
        /// OwnedSubsetting or OwnedSpecialization, and they are not merged into it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get
            {
                return this.ownedRedefinition;
            }

            set
            {
                this.ownedRedefinition = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get
            {
                return this.ownedSubsetting;
            }

            set
            {
                this.ownedSubsetting = value;
            }
        }

        /// <summary>
        /// A single reference that is overwritten on each set. It is not derived from OwningType or
        /// OwningMembership, even though those are stored alongside it.
        /// </summary>
        public Identity OwningFeatureMembership
        {
            get
            {
                return this.owningFeatureMembership;
            }

            set
            {
                this.owningFeatureMembership = value;
            }
        }

        public bool IsComposite
        {
            get
            {
                return this.isComposite;
            }

            set
            {
                this.isComposite = value;
            }
        }

        /// <summary>
        /// Setting IsEnd to true does not fill EndOwningType, and setting EndOwningType does not
        /// change IsEnd. Each must be assigned explicitly.
        /// </summary>
        public bool IsEnd
        {
            get
            {
                return this.isEnd;
            }

            set
            {
                this.isEnd = value;
            }
        }

        public Identity EndOwningType
        {
            get
            {
                return this.endOwningType;
            }

            set
            {
                this.endOwningType = value;
            }
        }

        /// <summary>
        /// Same pass-through pattern as the other sequence properties. The assigned reference is
        /// kept and handed back unchanged by the getter.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get
            {
                return this.ownedTyping;
            }

            set
            {
                this.ownedTyping = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get
            {
                return this.featuringType;
            }

            set
            {
                this.featuringType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get
            {
                return this.ownedTypeFeaturing;
            }

            set
            {
                this.ownedTypeFeaturing = value;
            }
        }

        /// <summary>
        /// Only a stored flag. Nothing in this class computes or checks any property from others
        /// based on it.
        /// </summary>
        public bool IsDerived
        {
            get
            {
                return this.isDerived;
            }

            set
            {
                this.isDerived = value;
            }
        }

        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are not linked. Assigning three entries to one
        /// leaves the other at its previous contents.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get
            {
                return this.chainingFeature;
            }

            set
            {
                this.chainingFeature = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get
            {
                return this.ownedFeatureInverting;
            }

            set
            {
                this.ownedFeatureInverting = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get
            {
                return this.ownedFeatureChaining;
            }

            set
            {
                this.ownedFeatureChaining = value;
            }
        }

        public bool IsPortion
        {
            get
            {
                return this.isPortion;
            }

            set
            {
                this.isPortion = value;
            }
        }

        /// <summary>
        /// Nothing ties IsVariable to IsConstant. Both can be true or both false at once, because
        /// each setter writes only its own field.
        /// </summary>
        public bool IsVariable
        {
            get
            {
                return this.isVariable;
            }

            set
            {
                this.isVariable = value;
            }
        }

        /// <summary>
        /// See IsVariable: this class does not check the combination of the two flags.
        /// </summary>
        public bool IsConstant
        {
            get
            {
                return this.isConstant;
            }

            set
            {
                this.isConstant = value;
            }
        }

        public Identity OwnedReferenceSubsetting
        {
            get
            {
                return this.ownedReferenceSubsetting;
            }

            set
            {
                this.ownedReferenceSubsetting = value;
            }
        }

        /// <summary>
        /// A single Identity reference, independent of ChainingFeature, from which it is not
        /// computed here.
        /// </summary>
        public Identity FeatureTarget
        {
            get
            {
                return this.featureTarget;
            }

            set
            {
                this.featureTarget = value;
            }
        }

        public Identity CrossFeature
        {
            get
            {
                return this.crossFeature;
            }

            set
            {
                this.crossFeature = value;
            }
        }

        /// <summary>
        /// Returns the enum's zero value until assigned. Any FeatureDirectionKind value, including
        /// one with no named member, is accepted by the setter unchanged.
        /// </summary>
        public FeatureDirectionKind Direction
        {
            get
            {
                return this.direction;
            }

            set
            {
                this.direction = value;
            }
        }

        /// <summary>
        /// Like the other single references, it is not cross-checked against OwnedSubsetting or
        /// CrossFeature, so consistency rests with the caller.
        /// </summary>
        public Identity OwnedCrossSubsetting
        {
            get
            {
                return this.ownedCrossSubsetting;
            }

            set
            {
                this.ownedCrossSubsetting = value;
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

        /// <summary>
        /// OwnedFeatureMembership and FeatureMembership are distinct fields. Filling one does not
        /// populate or filter the other.
        /// </summary>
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
        /// Not computed from OwnedFeature, InheritedFeature or any other sequence. If OwnedFeature
        /// is given two entries and InheritedFeature one, Feature still yields zero items on a new
        /// instance until it is set directly.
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

        /// <summary>
        /// Input and Output are independent of Parameter and DirectedFeature. None of them is
        /// derived from Direction either.
        /// </summary>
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

        /// <summary>
        /// A stored flag only, with no effect on any other value held by the object.
        /// </summary>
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

        /// <summary>
        /// EndFeature and OwnedEndFeature are set separately. Neither is inferred from IsEnd on the
        /// features they refer to.
        /// </summary>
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
        /// Can hold a reference while IsConjugated is false, or be left unset while it is true,
        /// because neither setter reads the other field.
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
        /// A single reference. No bounds or counts are stored or validated on this object in
        /// connection with it.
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

        /// <summary>
        /// UnioningType, IntersectingType and DifferencingType are three separate sequences. Their
        /// owned counterparts below are likewise stored independently of them.
        /// </summary>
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
        /// Not built as a union of OwnedMembership and ImportedMembership. With two owned entries
        /// and one imported entry, Membership still yields zero items until it is assigned its own
        /// sequence.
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

        /// <summary>
        /// Member and OwnedMember are separate sequences, and neither is computed from the
        /// membership sequences.
        /// </summary>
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
        /// Returns null until set. Two instances can carry the same value, since nothing here
        /// enforces uniqueness.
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

        /// <summary>
        /// OwnedRelationship, OwnedElement and Owner are stored separately. Adding an entry to one
        /// does not add or update anything in the others.
        /// </summary>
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

        /// <summary>
        /// A single reference, overwritten on each set and not compared with OwningRelationship or
        /// OwningNamespace.
        /// </summary>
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
        /// The getter hands back the stored sequence of strings as assigned. Empty strings or
        /// repeated entries are kept as given.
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

        /// <summary>
        /// Returns null until assigned. It is not trimmed, checked or copied into Name.
        /// </summary>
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
        /// Separate from DeclaredName, so the two can differ. Leaving it unset returns null even
        /// when DeclaredName has a value.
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
        /// Not assembled from Name or OwningNamespace. It holds only what the caller assigned, or
        /// null.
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

        /// <summary>
        /// Stored flag, false by default, and read back unchanged.
        /// </summary>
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
    }
}
