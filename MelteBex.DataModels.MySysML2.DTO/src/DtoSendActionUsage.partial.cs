/*
 * Holds the complete state of one model element as a set of independent, settable values, with
 * every link to another element stored as an Identity value rather than as an object reference.
 * Each public property reads and writes exactly one private backing field, and no getter or setter
 * reads, checks or changes any other field. Because of that, the properties can be filled in any
 * order, and nothing here keeps related values consistent with each other. Sequence properties
 * start as empty sequences, string properties start as null, flags start false, and enum and
 * single Identity properties start at their type's default value. Each getter hands back whatever
 * was last given to its setter.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// No constructor is declared, so C# provides a public parameterless one. An instance is made
    /// with new and then filled through the setters. The field initializers below run at that point
    /// and give every sequence property an empty starting value.
    /// </summary>
    public class DtoSendActionUsage : IDtoBase
    {
        /// <summary>
        /// Starting from Enumerable.Empty lets a reader enumerate ActionDefinition on a fresh
        /// instance without a null check. The setter has no guard, though, so assigning null
        /// replaces the empty sequence, and a later foreach over the getter would throw
        /// NullReferenceException.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> actionDefinition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The setter keeps the exact reference it is given and takes no copy. If a
        /// List&lt;Identity&gt; is assigned and its owner later adds to it, the added item shows up
        /// through this getter too.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ActionDefinition
        {
            get
            {
                return actionDefinition;
            }

            set
            {
                actionDefinition = value;
            }
        }

        /// <summary>
        /// Behavior is held apart from ActionDefinition, and setting one leaves the other as it
        /// was. For example, assigning two identities to ActionDefinition leaves Behavior an empty
        /// sequence.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Behavior
        {
            get
            {
                return behavior;
            }

            set
            {
                behavior = value;
            }
        }

        /// <summary>
        /// A deferred LINQ query assigned here is not run on assignment. Each enumeration of
        /// Parameter runs the query again against its source as it stands at that moment, so two
        /// reads can yield different items.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Parameter
        {
            get
            {
                return parameter;
            }

            set
            {
                parameter = value;
            }
        }

        /// <summary>
        /// OccurrenceDefinition, ActionDefinition and Definition are three separate fields and
        /// nothing merges them. A reader who needs all of them must read each property.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> occurrenceDefinition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition
        {
            get
            {
                return occurrenceDefinition;
            }

            set
            {
                occurrenceDefinition = value;
            }
        }

        /// <summary>
        /// Unlike the sequence fields, this single reference has no initializer, so it holds
        /// default(Identity) until something assigns it.
        /// </summary>
        private Identity individualDefinition;
        public Identity IndividualDefinition
        {
            get
            {
                return individualDefinition;
            }

            set
            {
                individualDefinition = value;
            }
        }

        /// <summary>
        /// IsIndividual is a plain flag stored apart from IndividualDefinition. Setting it true
        /// does not fill IndividualDefinition, and assigning an IndividualDefinition leaves the
        /// flag false.
        /// </summary>
        private bool isIndividual;
        public bool IsIndividual
        {
            get
            {
                return isIndividual;
            }

            set
            {
                isIndividual = value;
            }
        }

        /// <summary>
        /// With no initializer, PortionKind starts at the enum's zero value, whichever member that
        /// is. It is not tied to IsPortion, so either one can be set without the other changing.
        /// </summary>
        private PortionKind portionKind;
        public PortionKind PortionKind
        {
            get
            {
                return portionKind;
            }

            set
            {
                portionKind = value;
            }
        }

        /// <summary>
        /// OwningType is one of several separate owner references in this class, alongside
        /// OwningNamespace, Owner, OwningDefinition, OwningUsage and EndOwningType. Setting one of
        /// them does not set any of the others.
        /// </summary>
        private Identity owningType;
        public Identity OwningType
        {
            get
            {
                return owningType;
            }

            set
            {
                owningType = value;
            }
        }

        /// <summary>
        /// IsUnique and IsOrdered both start false and are independent of each other and of
        /// Multiplicity, so all four combinations of the two flags can be stored.
        /// </summary>
        private bool isUnique;
        public bool IsUnique
        {
            get
            {
                return isUnique;
            }

            set
            {
                isUnique = value;
            }
        }

        private bool isOrdered;
        public bool IsOrdered
        {
            get
            {
                return isOrdered;
            }

            set
            {
                isOrdered = value;
            }
        }

        /// <summary>
        /// Type is not derived from OwnedTyping. If OwnedTyping is given two identities and Type is
        /// never set, Type still returns an empty sequence.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// OwnedRedefinition and OwnedSubsetting are sequences, while OwnedReferenceSubsetting and
        /// OwnedCrossSubsetting are single Identity values. A reader gets a list from the first two
        /// and one value from the last two, and none of the four is filled from another.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get
            {
                return ownedRedefinition;
            }

            set
            {
                ownedRedefinition = value;
            }
        }

        /// <summary>
        /// Entries assigned to OwnedSubsetting are not copied into OwnedSpecialization, which keeps
        /// whatever it last held, empty by default.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get
            {
                return ownedSubsetting;
            }

            set
            {
                ownedSubsetting = value;
            }
        }

        /// <summary>
        /// OwningFeatureMembership and OwningMembership are separate fields. Assigning one leaves
        /// the other at default(Identity).
        /// </summary>
        private Identity owningFeatureMembership;
        public Identity OwningFeatureMembership
        {
            get
            {
                return owningFeatureMembership;
            }

            set
            {
                owningFeatureMembership = value;
            }
        }

        /// <summary>
        /// IsComposite and IsReference both start false, and neither setter looks at the other, so
        /// both can be true at once.
        /// </summary>
        private bool isComposite;
        public bool IsComposite
        {
            get
            {
                return isComposite;
            }

            set
            {
                isComposite = value;
            }
        }

        /// <summary>
        /// Setting IsEnd touches nothing else. EndOwningType, EndFeature and OwnedEndFeature each
        /// keep their own value until they are assigned directly.
        /// </summary>
        private bool isEnd;
        public bool IsEnd
        {
            get
            {
                return isEnd;
            }

            set
            {
                isEnd = value;
            }
        }

        private Identity endOwningType;
        public Identity EndOwningType
        {
            get
            {
                return endOwningType;
            }

            set
            {
                endOwningType = value;
            }
        }

        /// <summary>
        /// There is no add method, so replacing OwnedTyping swaps the whole sequence. To append an
        /// identity, a caller builds a new sequence, for example OwnedTyping.Append(id), and
        /// assigns it back; that result is deferred and reads the old sequence each time it is
        /// enumerated.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get
            {
                return ownedTyping;
            }

            set
            {
                ownedTyping = value;
            }
        }

        /// <summary>
        /// FeaturingType and OwnedTypeFeaturing are stored separately, and nothing fills one from
        /// the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get
            {
                return featuringType;
            }

            set
            {
                featuringType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get
            {
                return ownedTypeFeaturing;
            }

            set
            {
                ownedTypeFeaturing = value;
            }
        }

        /// <summary>
        /// IsDerived is stored like the other flags. Setting it true does not make any property
        /// here computed, and every getter still returns its own field.
        /// </summary>
        private bool isDerived;
        public bool IsDerived
        {
            get
            {
                return isDerived;
            }

            set
            {
                isDerived = value;
            }
        }

        /// <summary>
        /// ChainingFeature yields identities in whatever order the assigned sequence yields them.
        /// The class neither sorts nor removes duplicates, so an identity assigned twice is
        /// returned twice.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get
            {
                return chainingFeature;
            }

            set
            {
                chainingFeature = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get
            {
                return ownedFeatureInverting;
            }

            set
            {
                ownedFeatureInverting = value;
            }
        }

        /// <summary>
        /// OwnedFeatureChaining and ChainingFeature are independent. Assigning three entries to
        /// OwnedFeatureChaining leaves ChainingFeature at whatever it last held.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get
            {
                return ownedFeatureChaining;
            }

            set
            {
                ownedFeatureChaining = value;
            }
        }

        private bool isPortion;
        public bool IsPortion
        {
            get
            {
                return isPortion;
            }

            set
            {
                isPortion = value;
            }
        }

        /// <summary>
        /// IsVariable and IsConstant both start false, and each setter writes only its own field,
        /// so any pair of values can be stored.
        /// </summary>
        private bool isVariable;
        public bool IsVariable
        {
            get
            {
                return isVariable;
            }

            set
            {
                isVariable = value;
            }
        }

        private bool isConstant;
        public bool IsConstant
        {
            get
            {
                return isConstant;
            }

            set
            {
                isConstant = value;
            }
        }

        private Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting
        {
            get
            {
                return ownedReferenceSubsetting;
            }

            set
            {
                ownedReferenceSubsetting = value;
            }
        }

        /// <summary>
        /// FeatureTarget is a single Identity separate from the ChainingFeature sequence. It stays
        /// at default(Identity) even when ChainingFeature has entries, unless it is assigned
        /// itself.
        /// </summary>
        private Identity featureTarget;
        public Identity FeatureTarget
        {
            get
            {
                return featureTarget;
            }

            set
            {
                featureTarget = value;
            }
        }

        /// <summary>
        /// CrossFeature and OwnedCrossSubsetting are separate single references, and assigning one
        /// does not assign the other.
        /// </summary>
        private Identity crossFeature;
        public Identity CrossFeature
        {
            get
            {
                return crossFeature;
            }

            set
            {
                crossFeature = value;
            }
        }

        /// <summary>
        /// Direction starts at FeatureDirectionKind's zero value and has no effect on Input, Output
        /// or DirectedFeature. Those sequences are read back exactly as they were assigned.
        /// </summary>
        private FeatureDirectionKind direction;
        public FeatureDirectionKind Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }

        private Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting
        {
            get
            {
                return ownedCrossSubsetting;
            }

            set
            {
                ownedCrossSubsetting = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get
            {
                return ownedSpecialization;
            }

            set
            {
                ownedSpecialization = value;
            }
        }

        /// <summary>
        /// FeatureMembership is not built from OwnedFeatureMembership and InheritedMembership. All
        /// three are separate sequences, each empty until set.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get
            {
                return ownedFeatureMembership;
            }

            set
            {
                ownedFeatureMembership = value;
            }
        }

        /// <summary>
        /// Feature is not computed. With two identities in OwnedFeature and one in
        /// InheritedFeature, Feature still returns its own field, an empty sequence until assigned,
        /// not the three combined.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get
            {
                return feature;
            }

            set
            {
                feature = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get
            {
                return ownedFeature;
            }

            set
            {
                ownedFeature = value;
            }
        }

        /// <summary>
        /// Input and Output do not filter each other, so an identity placed in both is returned by
        /// both getters.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get
            {
                return input;
            }

            set
            {
                input = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get
            {
                return output;
            }

            set
            {
                output = value;
            }
        }

        /// <summary>
        /// IsAbstract and IsSufficient start false and are kept in separate fields, so setting one
        /// has no effect on the other.
        /// </summary>
        private bool isAbstract;
        public bool IsAbstract
        {
            get
            {
                return isAbstract;
            }

            set
            {
                isAbstract = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get
            {
                return inheritedMembership;
            }

            set
            {
                inheritedMembership = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get
            {
                return endFeature;
            }

            set
            {
                endFeature = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get
            {
                return ownedEndFeature;
            }

            set
            {
                ownedEndFeature = value;
            }
        }

        private bool isSufficient;
        public bool IsSufficient
        {
            get
            {
                return isSufficient;
            }

            set
            {
                isSufficient = value;
            }
        }

        /// <summary>
        /// OwnedConjugator is a single Identity held apart from the IsConjugated flag. Assigning a
        /// conjugator leaves IsConjugated false until the flag is set too.
        /// </summary>
        private Identity ownedConjugator;
        public Identity OwnedConjugator
        {
            get
            {
                return ownedConjugator;
            }

            set
            {
                ownedConjugator = value;
            }
        }

        private bool isConjugated;
        public bool IsConjugated
        {
            get
            {
                return isConjugated;
            }

            set
            {
                isConjugated = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get
            {
                return inheritedFeature;
            }

            set
            {
                inheritedFeature = value;
            }
        }

        /// <summary>
        /// Multiplicity is one Identity reference that stays at default(Identity) until set. No
        /// other property here reads it.
        /// </summary>
        private Identity multiplicity;
        public Identity Multiplicity
        {
            get
            {
                return multiplicity;
            }

            set
            {
                multiplicity = value;
            }
        }

        /// <summary>
        /// The unioning, intersecting and differencing properties come as pairs of independent
        /// fields. For example, two entries in OwnedUnioning leave UnioningType empty, and the same
        /// holds for OwnedIntersecting with IntersectingType and OwnedDifferencing with
        /// DifferencingType.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get
            {
                return unioningType;
            }

            set
            {
                unioningType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get
            {
                return ownedIntersecting;
            }

            set
            {
                ownedIntersecting = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get
            {
                return intersectingType;
            }

            set
            {
                intersectingType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get
            {
                return ownedUnioning;
            }

            set
            {
                ownedUnioning = value;
            }
        }

        /// <summary>
        /// OwnedDisjoining has no companion sequence in this class; it holds only what is assigned
        /// to it, empty by default.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get
            {
                return ownedDisjoining;
            }

            set
            {
                ownedDisjoining = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get
            {
                return featureMembership;
            }

            set
            {
                featureMembership = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get
            {
                return differencingType;
            }

            set
            {
                differencingType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get
            {
                return ownedDifferencing;
            }

            set
            {
                ownedDifferencing = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get
            {
                return directedFeature;
            }

            set
            {
                directedFeature = value;
            }
        }

        /// <summary>
        /// Membership is not gathered from OwnedMembership, ImportedMembership and
        /// InheritedMembership. With one entry in each of those, Membership still returns its own
        /// field, an empty sequence until it is set.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get
            {
                return membership;
            }

            set
            {
                membership = value;
            }
        }

        /// <summary>
        /// OwnedImport and ImportedMembership are separate fields. Adding imports here does not add
        /// anything to ImportedMembership.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get
            {
                return ownedImport;
            }

            set
            {
                ownedImport = value;
            }
        }

        /// <summary>
        /// Member and OwnedMember are independent sequences. An identity placed only in OwnedMember
        /// does not appear when Member is read.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get
            {
                return member;
            }

            set
            {
                member = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get
            {
                return ownedMember;
            }

            set
            {
                ownedMember = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get
            {
                return ownedMembership;
            }

            set
            {
                ownedMembership = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get
            {
                return importedMembership;
            }

            set
            {
                importedMembership = value;
            }
        }

        private Identity owningMembership;
        public Identity OwningMembership
        {
            get
            {
                return owningMembership;
            }

            set
            {
                owningMembership = value;
            }
        }

        /// <summary>
        /// OwningRelationship and Owner are separate single references, each at default(Identity)
        /// until assigned. One does not follow the other.
        /// </summary>
        private Identity owningRelationship;
        public Identity OwningRelationship
        {
            get
            {
                return owningRelationship;
            }

            set
            {
                owningRelationship = value;
            }
        }

        private Identity owningNamespace;
        public Identity OwningNamespace
        {
            get
            {
                return owningNamespace;
            }

            set
            {
                owningNamespace = value;
            }
        }

        /// <summary>
        /// ElementId is a plain string with no initializer, so it is null on a new instance. The
        /// setter accepts any value, including null or the same id used by another instance,
        /// without checking.
        /// </summary>
        private string elementId;
        public string ElementId
        {
            get
            {
                return elementId;
            }

            set
            {
                elementId = value;
            }
        }

        /// <summary>
        /// OwnedRelationship and OwnedElement are kept apart. Filling OwnedRelationship leaves
        /// OwnedElement empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return ownedRelationship;
            }

            set
            {
                ownedRelationship = value;
            }
        }

        private Identity owner;
        public Identity Owner
        {
            get
            {
                return owner;
            }

            set
            {
                owner = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get
            {
                return ownedElement;
            }

            set
            {
                ownedElement = value;
            }
        }

        /// <summary>
        /// Documentation is not drawn from OwnedAnnotation, and TextualRepresentation is not drawn
        /// from either. Each of the three sequences reports only what was assigned to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get
            {
                return documentation;
            }

            set
            {
                documentation = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return ownedAnnotation;
            }

            set
            {
                ownedAnnotation = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return textualRepresentation;
            }

            set
            {
                textualRepresentation = value;
            }
        }

        /// <summary>
        /// AliasIds is the only sequence here that holds strings rather than Identity values. It
        /// starts empty and keeps the assigned strings in their given order, with no trimming or
        /// duplicate removal.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get
            {
                return aliasIds;
            }

            set
            {
                aliasIds = value;
            }
        }

        /// <summary>
        /// ShortName does not fall back to DeclaredShortName when it is unset, so on a fresh
        /// instance both return null, and setting only DeclaredShortName leaves ShortName null.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName
        {
            get
            {
                return declaredShortName;
            }

            set
            {
                declaredShortName = value;
            }
        }

        /// <summary>
        /// Name likewise does not fall back to DeclaredName. Setting DeclaredName to a value leaves
        /// Name null until Name is assigned as well.
        /// </summary>
        private string declaredName;
        public string DeclaredName
        {
            get
            {
                return declaredName;
            }

            set
            {
                declaredName = value;
            }
        }

        private string shortName;
        public string ShortName
        {
            get
            {
                return shortName;
            }

            set
            {
                shortName = value;
            }
        }

        private string name;
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// QualifiedName is not assembled from Name and OwningNamespace. It returns only the string
        /// last assigned, null by default.
        /// </summary>
        private string qualifiedName;
        public string QualifiedName
        {
            get
            {
                return qualifiedName;
            }

            set
            {
                qualifiedName = value;
            }
        }

        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement both start false and change only through their
        /// own setters.
        /// </summary>
        private bool isImpliedIncluded;
        public bool IsImpliedIncluded
        {
            get
            {
                return isImpliedIncluded;
            }

            set
            {
                isImpliedIncluded = value;
            }
        }

        private bool isLibraryElement;
        public bool IsLibraryElement
        {
            get
            {
                return isLibraryElement;
            }

            set
            {
                isLibraryElement = value;
            }
        }

        /// <summary>
        /// MayTimeVary is stored on its own and does not follow IsConstant or IsVariable.
        /// </summary>
        private bool mayTimeVary;
        public bool MayTimeVary
        {
            get
            {
                return mayTimeVary;
            }

            set
            {
                mayTimeVary = value;
            }
        }

        private bool isReference;
        public bool IsReference
        {
            get
            {
                return isReference;
            }

            set
            {
                isReference = value;
            }
        }

        /// <summary>
        /// Variant, VariantMembership and IsVariation are three independent fields. Adding
        /// identities to Variant neither fills VariantMembership nor sets IsVariation to true.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Variant
        {
            get
            {
                return variant;
            }

            set
            {
                variant = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership
        {
            get
            {
                return variantMembership;
            }

            set
            {
                variantMembership = value;
            }
        }

        /// <summary>
        /// OwningDefinition and OwningUsage are two single references, and neither setter clears
        /// the other, so both can be set at the same time.
        /// </summary>
        private Identity owningDefinition;
        public Identity OwningDefinition
        {
            get
            {
                return owningDefinition;
            }

            set
            {
                owningDefinition = value;
            }
        }

        private Identity owningUsage;
        public Identity OwningUsage
        {
            get
            {
                return owningUsage;
            }

            set
            {
                owningUsage = value;
            }
        }

        /// <summary>
        /// Definition and Usage are separate sequences. Usage is not the same field as NestedUsage
        /// or DirectedUsage below.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> definition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Definition
        {
            get
            {
                return definition;
            }

            set
            {
                definition = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Usage
        {
            get
            {
                return usage;
            }

            set
            {
                usage = value;
            }
        }

        /// <summary>
        /// DirectedUsage is held apart from DirectedFeature, Input and Output. Identities assigned
        /// to those do not appear here.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage
        {
            get
            {
                return directedUsage;
            }

            set
            {
                directedUsage = value;
            }
        }

        /// <summary>
        /// NestedUsage is not the union of the Nested sequences that follow. With one identity in
        /// NestedPart and one in NestedPort, NestedUsage stays empty unless it is set itself.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedUsage = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUsage
        {
            get
            {
                return nestedUsage;
            }

            set
            {
                nestedUsage = value;
            }
        }

        /// <summary>
        /// NestedReference and NestedAttribute each start empty and are filled only by their own
        /// setters.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedReference = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedReference
        {
            get
            {
                return nestedReference;
            }

            set
            {
                nestedReference = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedAttribute = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAttribute
        {
            get
            {
                return nestedAttribute;
            }

            set
            {
                nestedAttribute = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration
        {
            get
            {
                return nestedEnumeration;
            }

            set
            {
                nestedEnumeration = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence
        {
            get
            {
                return nestedOccurrence;
            }

            set
            {
                nestedOccurrence = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedItem = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedItem
        {
            get
            {
                return nestedItem;
            }

            set
            {
                nestedItem = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedPart = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPart
        {
            get
            {
                return nestedPart;
            }

            set
            {
                nestedPart = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedPort = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPort
        {
            get
            {
                return nestedPort;
            }

            set
            {
                nestedPort = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedConnection = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConnection
        {
            get
            {
                return nestedConnection;
            }

            set
            {
                nestedConnection = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedFlow = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedFlow
        {
            get
            {
                return nestedFlow;
            }

            set
            {
                nestedFlow = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedInterface = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedInterface
        {
            get
            {
                return nestedInterface;
            }

            set
            {
                nestedInterface = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedAllocation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAllocation
        {
            get
            {
                return nestedAllocation;
            }

            set
            {
                nestedAllocation = value;
            }
        }

        /// <summary>
        /// NestedAction is independent of NestedState, NestedTransition and NestedCalculation. An
        /// identity assigned to one of them appears only there.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedAction = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAction
        {
            get
            {
                return nestedAction;
            }

            set
            {
                nestedAction = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedState = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedState
        {
            get
            {
                return nestedState;
            }

            set
            {
                nestedState = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedTransition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedTransition
        {
            get
            {
                return nestedTransition;
            }

            set
            {
                nestedTransition = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedCalculation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCalculation
        {
            get
            {
                return nestedCalculation;
            }

            set
            {
                nestedCalculation = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedConstraint = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConstraint
        {
            get
            {
                return nestedConstraint;
            }

            set
            {
                nestedConstraint = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedRequirement = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRequirement
        {
            get
            {
                return nestedRequirement;
            }

            set
            {
                nestedRequirement = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedConcern = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConcern
        {
            get
            {
                return nestedConcern;
            }

            set
            {
                nestedConcern = value;
            }
        }

        /// <summary>
        /// None of the case-related sequences filters against another. The same identity can be
        /// placed in NestedCase, NestedAnalysisCase and NestedVerificationCase, and each getter
        /// returns it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCase
        {
            get
            {
                return nestedCase;
            }

            set
            {
                nestedCase = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase
        {
            get
            {
                return nestedAnalysisCase;
            }

            set
            {
                nestedAnalysisCase = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase
        {
            get
            {
                return nestedVerificationCase;
            }

            set
            {
                nestedVerificationCase = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedUseCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUseCase
        {
            get
            {
                return nestedUseCase;
            }

            set
            {
                nestedUseCase = value;
            }
        }

        /// <summary>
        /// NestedView and NestedViewpoint are separate fields. Filling one leaves the other as it
        /// was.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedView = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedView
        {
            get
            {
                return nestedView;
            }

            set
            {
                nestedView = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint
        {
            get
            {
                return nestedViewpoint;
            }

            set
            {
                nestedViewpoint = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedRendering = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRendering
        {
            get
            {
                return nestedRendering;
            }

            set
            {
                nestedRendering = value;
            }
        }

        /// <summary>
        /// NestedMetadata has its own field, initialized to an empty sequence like every sequence
        /// in this class.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedMetadata = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedMetadata
        {
            get
            {
                return nestedMetadata;
            }

            set
            {
                nestedMetadata = value;
            }
        }

        /// <summary>
        /// IsVariation starts false and is not set by assigning Variant or VariantMembership.
        /// </summary>
        private bool isVariation;
        public bool IsVariation
        {
            get
            {
                return isVariation;
            }

            set
            {
                isVariation = value;
            }
        }

        /// <summary>
        /// ReceiverArgument holds default(Identity) until assigned. It is independent of
        /// PayloadArgument and SenderArgument, and no check stops the same identity from being
        /// given to more than one of them.
        /// </summary>
        private Identity receiverArgument;
        public Identity ReceiverArgument
        {
            get
            {
                return receiverArgument;
            }

            set
            {
                receiverArgument = value;
            }
        }

        /// <summary>
        /// Assigning PayloadArgument leaves the other two argument references untouched, so they
        /// keep their prior values.
        /// </summary>
        private Identity payloadArgument;
        public Identity PayloadArgument
        {
            get
            {
                return payloadArgument;
            }

            set
            {
                payloadArgument = value;
            }
        }

        /// <summary>
        /// SenderArgument is the last of the three single argument references. It changes only
        /// through its own setter.
        /// </summary>
        private Identity senderArgument;
        public Identity SenderArgument
        {
            get
            {
                return senderArgument;
            }

            set
            {
                senderArgument = value;
            }
        }
    }
}
