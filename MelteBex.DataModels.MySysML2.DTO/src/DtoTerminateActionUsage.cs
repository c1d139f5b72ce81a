/*
 * Holds one record's data as a flat set of get/set properties, each backed by a private field,
 * with no logic beyond storing and returning values. References to other records are kept as
 * single Identity values or as IEnumerable<Identity> sequences. Flags, names, the two enums and
 * the alias strings are kept as plain values. Sequences start empty, single references and strings
 * start null, flags start false and the enums start at their zero value, so collections can be
 * enumerated on a new instance without null checks. No property reads or updates another, so pairs
 * such as Feature and OwnedFeature stay consistent only if the filling code keeps them so.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Represents a TerminateActionUsage structure.
    /// </summary>
    public class DtoTerminateActionUsage : IDtoBase
    {
        /// <summary>
        /// Starts as an empty sequence rather than null, so a consumer that never assigns it can
        /// still enumerate it and get zero items; every IEnumerable field in the class follows this
        /// same default.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> actionDefinition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ActionDefinition
        {
            // Returns the stored sequence itself, not a copy, so each caller enumerates the same
            // source object that was last assigned.
            get
            {
                return actionDefinition;
            }
            // No null check is made, so assigning null replaces the empty default, and any later
            // enumeration of ActionDefinition would throw instead of yielding nothing.
            set
            {
                // The reference is kept as given. If the caller passes a List and later changes
                // it, this property shows those changes, and a deferred LINQ query passed here is
                // rerun on every enumeration.
                actionDefinition = value;
            }
        }
        /// <summary>
        /// Empty until assigned; Behavior is stored apart from ActionDefinition, so filling one
        /// leaves the other at zero items.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Parameter holds its own sequence; it is not built from Input, Output or DirectedFeature,
        /// which are separate fields.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Empty by default; OccurrenceDefinition, Definition and ActionDefinition are three
        /// independent fields, so the code that fills the record decides whether they overlap.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> occurrenceDefinition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// A single reference rather than a sequence, so its unset state is null and readers must
        /// check for null before using it.
        /// </summary>
        private Identity individualDefinition = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// IsIndividual and IndividualDefinition are not linked: setting this flag true leaves
        /// IndividualDefinition null unless it is assigned as well.
        /// </summary>
        private bool isIndividual = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// Has no initializer, so it holds default(PortionKind), the zero value of the enum, from
        /// construction; that value cannot be told apart from a deliberate assignment of the same
        /// member.
        /// </summary>
        private PortionKind portionKind;
        /// <summary>
        ///  Property
        /// </summary>
        public PortionKind PortionKind
        {
            // Returns the zero-valued member until set; nothing here consults IsPortion, so a
            // reader must check that flag separately if it matters.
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
        /// Null until assigned; OwningType, Owner, OwningNamespace and OwningDefinition are
        /// separate fields, and none is derived from another.
        /// </summary>
        private Identity owningType = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Explicitly false, the same as the C# default for bool; no collection in the class is
        /// checked for duplicates based on this flag.
        /// </summary>
        private bool isUnique = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// False by default; no sequence here is sorted or checked against IsOrdered, so order is
        /// whatever the assigned sequence yields.
        /// </summary>
        private bool isOrdered = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// Empty by default; Type is kept apart from OwnedTyping, so assigning typing entries does
        /// not change what Type returns.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// A fresh instance reports zero redefinitions. The property exposes only IEnumerable, so
        /// to change the contents a caller assigns a whole new sequence.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// OwnedSubsetting is a sequence separate from OwnedReferenceSubsetting and
        /// OwnedCrossSubsetting, which are single references, so each must be set on its own.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Null until set; it is a single Identity, while OwnedFeatureMembership and
        /// FeatureMembership further down are sequences.
        /// </summary>
        private Identity owningFeatureMembership = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// IsComposite and IsReference are independent bools with no check between them, so both
        /// can be true, or both false, at once.
        /// </summary>
        private bool isComposite = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// IsEnd does not update EndFeature, OwnedEndFeature or EndOwningType; each keeps the value
        /// last assigned to it.
        /// </summary>
        private bool isEnd = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// Null by default and stored apart from OwningType, so a record with only EndOwningType
        /// set still reads OwningType as null.
        /// </summary>
        private Identity endOwningType = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Empty until assigned; it does not feed the Type sequence, which must be filled
        /// separately.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// FeaturingType and OwnedTypeFeaturing are kept separately; an empty FeaturingType says
        /// only that nothing was assigned to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Starts with zero items and is not filled from FeaturingType.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// False by default and stored only as a flag; the class computes no derived values of its
        /// own.
        /// </summary>
        private bool isDerived = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// ChainingFeature and OwnedFeatureChaining are independent sequences, so a reader cannot
        /// assume their counts match.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Starts with zero items; as with every collection property here, assigning null is
        /// accepted and would make later enumeration throw.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Empty until assigned; it stays empty even when ChainingFeature holds items.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// IsPortion is only stored; PortionKind keeps its zero value whether this flag is true or
        /// false.
        /// </summary>
        private bool isPortion = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// IsVariable and IsConstant are separate flags with no check between them; both default
        /// false.
        /// </summary>
        private bool isVariable = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// False by default; it can be true alongside IsVariable false or true, since neither
        /// setter looks at the other.
        /// </summary>
        private bool isConstant = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// A single reference that defaults to null; it is separate from the OwnedSubsetting
        /// sequence.
        /// </summary>
        private Identity ownedReferenceSubsetting = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Null until set; FeatureTarget is not worked out from ChainingFeature or any other field.
        /// </summary>
        private Identity featureTarget = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Null by default and stored apart from OwnedCrossSubsetting.
        /// </summary>
        private Identity crossFeature = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Holds default(FeatureDirectionKind), the enum's zero value, until assigned, so a
        /// never-set direction reads the same as one set to that member.
        /// </summary>
        private FeatureDirectionKind direction;
        /// <summary>
        ///  Property
        /// </summary>
        public FeatureDirectionKind Direction
        {
            // Returns the stored value only; Input, Output and DirectedFeature are not filtered by
            // it.
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }
        /// <summary>
        /// Null until assigned; CrossFeature is not filled in when this is set.
        /// </summary>
        private Identity ownedCrossSubsetting = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty by default; OwnedSpecialization is not merged with OwnedSubsetting,
        /// OwnedRedefinition or OwnedTyping.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Empty by default and independent of FeatureMembership and OwnedMembership.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Feature is stored apart from OwnedFeature and InheritedFeature. It is not their union,
        /// so a reader gets only what was assigned to Feature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Zero items until assigned; setting it leaves Feature unchanged.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Input and Output are independent sequences; an item may appear in both or neither, since
        /// nothing here checks Direction.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty by default; it is not derived from Direction or DirectedFeature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// False by default; the flag does not affect any other member.
        /// </summary>
        private bool isAbstract = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// InheritedMembership is stored, not computed from OwnedSpecialization or any other field.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// EndFeature and OwnedEndFeature are separate; neither is filled from the other or from
        /// IsEnd.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Zero items until assigned, whatever IsEnd holds.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Stored flag, false until set.
        /// </summary>
        private bool isSufficient = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// Null until assigned; IsConjugated below is a separate flag and is not set when this
        /// reference is.
        /// </summary>
        private Identity ownedConjugator = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Can be true while OwnedConjugator is null, because the two are assigned independently.
        /// </summary>
        private bool isConjugated = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// Empty by default. Feature does not include these items unless the caller puts them there
        /// too.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// A single reference, null when unset, rather than a sequence.
        /// </summary>
        private Identity multiplicity = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// UnioningType, IntersectingType and DifferencingType each start empty and are filled
        /// separately from their Owned counterparts.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty by default and not linked to IntersectingType.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Starts empty; assigning OwnedIntersecting does not change it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Zero items until assigned; independent of UnioningType.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Zero items until assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// FeatureMembership is separate from OwnedFeatureMembership; assigning one leaves the
        /// other at its own value.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Starts empty; not filled from OwnedDifferencing.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty until assigned, like the other Owned sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// DirectedFeature is not derived from Input, Output or Direction.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Membership is not the union of OwnedMembership, ImportedMembership and
        /// InheritedMembership; each is its own stored sequence.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Empty by default.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Member and OwnedMember are stored separately, so a record can list owned members here
        /// without repeating them in Member.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Zero items until assigned; setting it leaves Member unchanged.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Starts empty and is not filled from Membership.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Null by default; OwningMembership, OwningRelationship and OwningFeatureMembership are
        /// three separate single references.
        /// </summary>
        private Identity owningMembership = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Null until assigned; not derived from OwningMembership.
        /// </summary>
        private Identity owningRelationship = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Null until set; not worked out from OwningMembership.
        /// </summary>
        private Identity owningNamespace = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Null until assigned. The class generates no value for it, so any identifier must be
        /// supplied by the code that fills the record.
        /// </summary>
        private string elementId = null;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// OwnedRelationship and OwnedElement are independent sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Null by default; Owner is not derived from OwningRelationship or OwningNamespace.
        /// </summary>
        private Identity owner = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty by default; it stays empty even when OwnedRelationship holds items.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Documentation and OwnedAnnotation start empty and are separate from each other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Zero items until assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty by default.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// The only sequence of strings in the class; it starts empty rather than null, like the
        /// Identity sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        ///  Property
        /// </summary>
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
        /// Null until set. DeclaredShortName and ShortName are separate fields, so ShortName does
        /// not fall back to this value.
        /// </summary>
        private string declaredShortName = null;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// Setting DeclaredName leaves Name null unless Name is assigned as well; the class has no
        /// fallback between them.
        /// </summary>
        private string declaredName = null;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// Null by default and read back only as stored.
        /// </summary>
        private string shortName = null;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// Null by default; Name is a stored string, not a getter that reads DeclaredName.
        /// </summary>
        private string name = null;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// QualifiedName is stored as given and is not built from Name and OwningNamespace, so it
        /// changes only when assigned.
        /// </summary>
        private string qualifiedName = null;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// False by default.
        /// </summary>
        private bool isImpliedIncluded = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// Stored flag; no other member reads it.
        /// </summary>
        private bool isLibraryElement = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// MayTimeVary is not tied to IsVariable or IsConstant.
        /// </summary>
        private bool mayTimeVary = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// <summary>
        /// False by default; IsComposite can hold any value alongside this one.
        /// </summary>
        private bool isReference = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// Empty by default. IsVariation below does not fill it, and it can hold items while
        /// IsVariation is false.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Variant and VariantMembership are independent sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Null until set. OwningDefinition and OwningUsage are separate single references, so
        /// both, one or neither can be set.
        /// </summary>
        private Identity owningDefinition = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Null by default; not checked against OwningDefinition.
        /// </summary>
        private Identity owningUsage = null;
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Definition starts empty and is separate from ActionDefinition and OccurrenceDefinition.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> definition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Usage is not the union of the Nested sequences that follow; each is stored on its own.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Empty until assigned; not derived from DirectedFeature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// NestedUsage, like every Nested sequence below, starts empty and is not derived from
        /// Usage or OwnedFeature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedUsage = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Zero items until assigned, regardless of IsReference.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedReference = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty by default.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedAttribute = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Zero items until assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedPart = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty by default and independent of the other Nested sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedPort = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// NestedAction is independent of Usage and NestedUsage.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedAction = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        /// Empty until assigned; NestedConcern is a separate field.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedRequirement = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// NestedCase is separate from NestedAnalysisCase, NestedVerificationCase and
        /// NestedUseCase.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedCase = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// Empty by default; NestedViewpoint and NestedRendering are filled separately.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedView = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// <summary>
        ///  Element
        /// </summary>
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
        /// The last of the Nested sequences; like the others it starts empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedMetadata = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        ///  Element
        /// </summary>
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
        /// False by default and stored only; it does not check Variant.
        /// </summary>
        private bool isVariation = false;
        /// <summary>
        ///  Property
        /// </summary>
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
        /// The last property and a single reference, so it reads null until assigned.
        /// </summary>
        private Identity terminatedOccurrenceArgument = null;
        /// <summary>
        ///  Element
        /// </summary>
        public Identity TerminatedOccurrenceArgument
        {
            // Returns null for a new instance, so callers must check before dereferencing.
            get
            {
                return terminatedOccurrenceArgument;
            }
            set
            {
                // Stores the given reference, including null, with no validation.
                terminatedOccurrenceArgument = value;
            }
        }
    }
}
