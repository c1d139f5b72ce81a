using System.Collections.Generic;
using System.Linq;

#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Environments.Util;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Data transfer object for BooleanExpression
    /// </summary>
    public class DtoBooleanExpression : IDtoBase 
    {
        /// <summary>RelatedIdentity /// </summary>
        private Identity function;
        /// <summary>RelatedIdentity /// </summary>
        private Identity result;
        /// <summary>Boolean /// </summary>
        private bool isModelLevelEvaluable;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> behavior = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> parameter = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private Identity owningType;
        /// <summary>Boolean /// </summary>
        private bool isUnique;
        /// <summary>Boolean /// </summary>
        private bool isOrdered;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> type = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private Identity owningFeatureMembership;
        /// <summary>Boolean /// </summary>
        private bool isComposite;
        /// <summary>Boolean /// </summary>
        private bool isEnd;
        /// <summary>RelatedIdentity /// </summary>
        private Identity endOwningType;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featuringType = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>Boolean /// </summary>
        private bool isDerived;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>Boolean /// </summary>
        private bool isPortion;
        /// <summary>Boolean /// </summary>
        private bool isVariable;
        /// <summary>Boolean /// </summary>
        private bool isConstant;
        /// <summary>RelatedIdentity /// </summary>
        private Identity ownedReferenceSubsetting;
        /// <summary>RelatedIdentity /// </summary>
        private Identity featureTarget;
        /// <summary>RelatedIdentity /// </summary>
        private Identity crossFeature;
        /// <summary>FeatureDirectionKind /// </summary>
        private FeatureDirectionKind direction;
        /// <summary>RelatedIdentity /// </summary>
        private Identity ownedCrossSubsetting;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> output = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>Boolean /// </summary>
        private bool isAbstract;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> endFeature = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>Boolean /// </summary>
        private bool isSufficient;
        /// <summary>RelatedIdentity /// </summary>
        private Identity ownedConjugator;
        /// <summary>Boolean /// </summary>
        private bool isConjugated;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private Identity multiplicity;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> unioningType = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> intersectingType = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> differencingType = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> member = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private Identity owningMembership;
        /// <summary>RelatedIdentity /// </summary>
        private Identity owningRelationship;
        /// <summary>RelatedIdentity /// </summary>
        private Identity owningNamespace;
        /// <summary>String /// </summary>
        private string elementId;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private Identity owner;
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>RelatedIdentity /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = global::System.Linq.Enumerable.Empty<Identity>();
        /// <summary>String /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = global::System.Linq.Enumerable.Empty<string>();
        /// <summary>String /// </summary>
        private string declaredShortName;
        /// <summary>String /// </summary>
        private string declaredName;
        /// <summary>String /// </summary>
        private string shortName;
        /// <summary>String /// </summary>
        private string name;
        /// <summary>String /// </summary>
        private string qualifiedName;
        /// <summary>Boolean /// </summary>
        private bool isImpliedIncluded;
        /// <summary>Boolean /// </summary>
        private bool isLibraryElement;
        /// <summary>RelatedIdentity /// </summary>
        private Identity predicate;

        /// <summary>RelatedIdentity /// </summary>
        public Identity Function
        {
            get
            {
                // Only the identity is returned. Nothing is looked up in the model store here, so
                // a caller that needs the referenced element must resolve it separately.
                return this.function;
            }
            set
            {
                this.function = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
        public bool IsModelLevelEvaluable
        {
            get
            {
                // Every bool field starts as false. A flag that the sender never set therefore
                // reads the same as one explicitly set to false.
                return this.isModelLevelEvaluable;
            }
            set
            {
                this.isModelLevelEvaluable = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Behavior
        {
            get
            {
                // On a new instance this returns an empty sequence rather than null, because the
                // field starts as Enumerable.Empty. Callers can enumerate it without a null check
                // until a setter assigns something else.
                return this.behavior;
            }
            set
            {
                // The setter keeps the reference it is given and does not copy it. A list passed
                // in stays shared with the caller, so later changes to that list show through
                // Behavior. A deferred LINQ query passed in runs again each time the property is
                // enumerated. The same holds for every sequence property in this class.
                this.behavior = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get
            {
                // Type and OwnedTyping are filled independently. An entry in one gives no entry in
                // the other.
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>Boolean /// </summary>
        public bool IsEnd
        {
            get
            {
                // IsEnd is not tied to EndOwningType. Either can be set without the other.
                return this.isEnd;
            }
            set
            {
                this.isEnd = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>Boolean /// </summary>
        public bool IsConstant
        {
            get
            {
                return this.isConstant;
            }
            set
            {
                // IsConstant, IsVariable, IsDerived and the other flags are stored on their own.
                // This class imposes no rule between them, so any combination is kept as given.
                this.isConstant = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>FeatureDirectionKind /// </summary>
        public FeatureDirectionKind Direction
        {
            get
            {
                // Until set, this holds the default value of FeatureDirectionKind.
                return this.direction;
            }
            set
            {
                // Any FeatureDirectionKind value is stored. Because a C# enum accepts any cast
                // value of its underlying type, this may also be a number that matches no named
                // member.
                this.direction = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get
            {
                // Input and Output are kept apart from Direction and DirectedFeature. Changing
                // Direction leaves both lists untouched.
                return this.input;
            }
            set
            {
                this.input = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get
            {
                // Inherited memberships are stored as supplied, not derived from
                // OwnedSpecialization or the memberships of general types.
                return this.inheritedMembership;
            }
            set
            {
                this.inheritedMembership = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>Boolean /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
        public Identity Multiplicity
        {
            get
            {
                // Multiplicity holds a single identity rather than a sequence, so it keeps at most
                // one related element.
                return this.multiplicity;
            }
            set
            {
                this.multiplicity = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get
            {
                // Member is not computed from OwnedMember, Membership or ImportedMembership. Each
                // is whatever sequence was last assigned.
                return this.member;
            }
            set
            {
                this.member = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>String /// </summary>
        public string ElementId
        {
            get
            {
                // Unlike the sequence properties, the string fields have no initializer. ElementId
                // is null on a new instance, and nothing here checks its format or uniqueness.
                return this.elementId;
            }
            set
            {
                this.elementId = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
        public Identity Owner
        {
            get
            {
                // Owner, OwningMembership, OwningRelationship and OwningNamespace are independent
                // fields. Setting one does not update the others, so they agree only if the sender
                // filled them in together.
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get
            {
                // OwnedElement and OwnedRelationship are separate lists, and nothing here keeps
                // one in step with the other.
                return this.ownedElement;
            }
            set
            {
                this.ownedElement = value;
            }
        }

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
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

        /// <summary>String /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get
            {
                // AliasIds starts as an empty string sequence. Like the identity sequences, it
                // keeps the caller's reference once assigned.
                return this.aliasIds;
            }
            set
            {
                this.aliasIds = value;
            }
        }

        /// <summary>String /// </summary>
        public string DeclaredShortName
        {
            get
            {
                // DeclaredShortName and ShortName are stored apart. ShortName is not filled in
                // from DeclaredShortName.
                return this.declaredShortName;
            }
            set
            {
                this.declaredShortName = value;
            }
        }

        /// <summary>String /// </summary>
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

        /// <summary>String /// </summary>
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

        /// <summary>String /// </summary>
        public string Name
        {
            get
            {
                // Name, DeclaredName and QualifiedName are three separate fields, and none is
                // worked out from another. Setting DeclaredName leaves Name as it was, so a reader
                // can see any pairing the sender supplied.
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>String /// </summary>
        public string QualifiedName
        {
            get
            {
                // The qualified name is stored as given, not built from OwningNamespace and Name.
                // Moving the element to another owner here does not change this string.
                return this.qualifiedName;
            }
            set
            {
                this.qualifiedName = value;
            }
        }

        /// <summary>Boolean /// </summary>
        public bool IsImpliedIncluded
        {
            get
            {
                // IsImpliedIncluded and IsLibraryElement are plain stored flags. Nothing here sets
                // them from the element's owner or relationships.
                return this.isImpliedIncluded;
            }
            set
            {
                this.isImpliedIncluded = value;
            }
        }

        /// <summary>Boolean /// </summary>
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

        /// <summary>RelatedIdentity /// </summary>
        public Identity Predicate
        {
            get
            {
                // Predicate and Function are separate fields, and neither is set from the other.
                return this.predicate;
            }
            set
            {
                this.predicate = value;
            }
        }
    }
}
