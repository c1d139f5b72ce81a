/*
 * Holds one element's data as plain get/set properties: booleans, strings and two enum values sit
 * beside properties typed Identity, which carry either one Identity value or a sequence of them.
 * No property reads or writes another property's storage, so there is no shared state, no derived
 * value and no required order of assignment. A caller fills whichever properties it has, and
 * everything else reads back at its initial value. Every sequence field starts as an empty
 * sequence, while single Identity, string, bool and enum storage starts at its type's default.
 * Setters store the given value unchanged, without copying, validating or checking it against
 * related properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// No constructor is declared, so only the implicit parameterless one exists and a new instance
    /// holds exactly the field initializers below. Nothing here takes a lock, so threads that share
    /// an instance and write to it must coordinate outside this class.
    /// </summary>
    public class DtoForLoopActionUsage :  IDtoBase
    {
        /// <summary>
        /// No initializer, so this holds default(Identity) until BodyAction is assigned; unlike the
        /// sequence fields that follow, it gets no placeholder value.
        /// </summary>
        private Identity _bodyAction;
        /// <summary>
        /// Sequence fields start as Enumerable.Empty rather than null, so enumerating a property
        /// that was never assigned is harmless: for example, ActionDefinition.Count() on a fresh
        /// instance returns 0. This lasts only until a caller assigns null, because the setters
        /// store whatever they receive.
        /// </summary>
        private IEnumerable<Identity> _actionDefinition=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _behavior=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _parameter=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _occurrenceDefinition=Enumerable.Empty<Identity>();
        /// <summary>
        /// Single-valued Identity storage such as this stays at default(Identity) until set, and
        /// nothing here checks it against the related sequence fields.
        /// </summary>
        private Identity _individualDefinition;
        /// <summary>
        /// Bool fields start false, so an instance can't tell an unset flag from one explicitly set
        /// to false; both read back as false.
        /// </summary>
        private bool _isIndividual;
        /// <summary>
        /// Left uninitialized, so it reads as default(PortionKind), the enum's zero value, until
        /// PortionKind is assigned.
        /// </summary>
        private PortionKind _portionKind;
        private Identity _owningType;
        private bool _isUnique;
        private bool _isOrdered;
        /// <summary>
        /// Same empty-sequence start as the others; Type and OwnedTyping each keep their own
        /// storage, so setting one leaves the other unchanged.
        /// </summary>
        private IEnumerable<Identity> _type=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedRedefinition=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedSubsetting=Enumerable.Empty<Identity>();
        private Identity _owningFeatureMembership;
        private bool _isComposite;
        private bool _isEnd;
        private Identity _endOwningType;
        private IEnumerable<Identity> _ownedTyping=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _featuringType=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedTypeFeaturing=Enumerable.Empty<Identity>();
        private bool _isDerived;
        private IEnumerable<Identity> _chainingFeature=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureInverting=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureChaining=Enumerable.Empty<Identity>();
        /// <summary>
        /// IsPortion and PortionKind are stored apart, so setting IsPortion to true leaves
        /// PortionKind at its default unless that is set too.
        /// </summary>
        private bool _isPortion;
        /// <summary>
        /// _isVariable and _isConstant are independent flags, and any of the four combinations,
        /// including both true, can be stored.
        /// </summary>
        private bool _isVariable;
        private bool _isConstant;
        private Identity _ownedReferenceSubsetting;
        private Identity _featureTarget;
        private Identity _crossFeature;
        /// <summary>
        /// Reads as default(FeatureDirectionKind), the enum's zero value, until Direction is set;
        /// no bool tracks whether it was ever assigned.
        /// </summary>
        private FeatureDirectionKind _direction;
        private Identity _ownedCrossSubsetting;
        private IEnumerable<Identity> _ownedSpecialization=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureMembership=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _feature=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeature=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _input=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _output=Enumerable.Empty<Identity>();
        private bool _isAbstract;
        private IEnumerable<Identity> _inheritedMembership=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _endFeature=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedEndFeature=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _inheritedFeature=Enumerable.Empty<Identity>();
        private bool _isSufficient;
        private Identity _ownedConjugator;
        private bool _isConjugated;
        private IEnumerable<Identity> _unioningType=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedIntersecting=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _intersectingType=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedUnioning=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedDisjoining=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _featureMembership=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _differencingType=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedDifferencing=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _directedFeature=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _membership=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedImport=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _member=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedMember=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedMembership=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _importedMembership=Enumerable.Empty<Identity>();
        private Identity _owningMembership;
        private Identity _owningRelationship;
        private Identity _owningNamespace;
        /// <summary>
        /// String fields start as null, not as an empty string, so callers that must treat "unset"
        /// and "blank" alike need string.IsNullOrEmpty rather than a comparison with "".
        /// </summary>
        private string _elementId;
        private IEnumerable<Identity> _ownedRelationship=Enumerable.Empty<Identity>();
        private Identity _owner;
        private IEnumerable<Identity> _ownedElement=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _documentation=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedAnnotation=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _textualRepresentation=Enumerable.Empty<Identity>();
        /// <summary>
        /// The only sequence of strings rather than Identity values; it starts empty like the other
        /// sequences and keeps whatever order and duplicates the assigned sequence has.
        /// </summary>
        private IEnumerable<string> _aliasIds=Enumerable.Empty<string>();
        /// <summary>
        /// The five name strings are stored separately; nothing here derives ShortName from
        /// DeclaredShortName, Name from DeclaredName, or QualifiedName from the owner chain, so
        /// each must be set on its own.
        /// </summary>
        private string _declaredShortName;
        private string _declaredName;
        private string _shortName;
        private string _name;
        private string _qualifiedName;
        /// <summary>
        /// Like the other bool flags, false until set, and not tied to any of the sequence fields.
        /// </summary>
        private bool _isImpliedIncluded;
        private bool _isLibraryElement;
        private IEnumerable<Identity> _variant=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _variantMembership=Enumerable.Empty<Identity>();
        /// <summary>
        /// False until set; no other field reads it.
        /// </summary>
        private bool _mayTimeVary;
        private bool _isReference;
        /// <summary>
        /// OwningDefinition and OwningUsage are independent, so both, either or neither may hold a
        /// value, and Owner isn't updated when either changes.
        /// </summary>
        private Identity _owningDefinition;
        private Identity _owningUsage;
        private IEnumerable<Identity> _definition=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _usage=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _directedUsage=Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedUsage field and the more specific Nested* fields below it each hold their own
        /// sequence; assigning an action to NestedAction doesn't add it to NestedUsage, and no code
        /// checks that one is contained in the other.
        /// </summary>
        private IEnumerable<Identity> _nestedUsage=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedReference=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedAttribute=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedEnumeration=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedOccurrence=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedItem=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedPart=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedPort=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedConnection=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedFlow=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedInterface=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedAllocation=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedAction=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedState=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedTransition=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedCalculation=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedConstraint=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedRequirement=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedConcern=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedCase=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedAnalysisCase=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedVerificationCase=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedUseCase=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedView=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedViewpoint=Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _nestedRendering=Enumerable.Empty<Identity>();
        /// <summary>
        /// Last explicit backing field; Multiplicity, IsVariation, SeqArgument and LoopVariable use
        /// compiler-generated storage instead, with the same type-default starting values.
        /// </summary>
        private IEnumerable<Identity> _nestedMetadata=Enumerable.Empty<Identity>();
        /// <summary>
        /// Getter and setter go straight to _bodyAction with no side effects, so reading it any
        /// number of times returns the same stored value.
        /// </summary>
        public Identity BodyAction
        {
            get
            {
                return _bodyAction;
            }

            set
            {
                // Stores the value as given; assigning the same value twice leaves the instance as
                // if it had been assigned once.
                _bodyAction = value;
                
            }
        }

        /// <summary>
        /// Returns the stored sequence object itself, not a copy, so a caller that casts it back to
        /// a mutable collection and changes it changes what every later reader sees.
        /// </summary>
        public IEnumerable<Identity> ActionDefinition
        {
            get
            {
                return _actionDefinition;
            }

            set
            {
                // Keeps the caller's reference: after ActionDefinition = list, adding a third item
                // to list makes ActionDefinition enumerate three items, with no further
                // assignment.
                _actionDefinition = value;
                
            }
        }

        /// <summary>
        /// Independent of ActionDefinition; nothing here keeps the two sequences in step.
        /// </summary>
        public IEnumerable<Identity> Behavior
        {
            get
            {
                return _behavior;
            }

            set
            {
                // If a lazy LINQ query is assigned here, such as source.Where(...), each
                // enumeration of Behavior runs that query again against the current state of its
                // source.
                _behavior = value;
                
            }
        }

        /// <summary>
        /// Sequences aren't deduplicated, so assigning { a, a } makes Parameter enumerate a twice
        /// and Count() return 2.
        /// </summary>
        public IEnumerable<Identity> Parameter
        {
            get
            {
                return _parameter;
            }

            set
            {
                // Assigning null is accepted, after which Parameter.Count() throws
                // ArgumentNullException instead of returning 0 as it does before any assignment.
                _parameter = value;
                
            }
        }

        public IEnumerable<Identity> OccurrenceDefinition
        {
            get
            {
                return _occurrenceDefinition;
            }

            set
            {
                _occurrenceDefinition = value;
                
            }
        }

        /// <summary>
        /// A single Identity, separate from OccurrenceDefinition; setting one doesn't touch the
        /// other.
        /// </summary>
        public Identity IndividualDefinition
        {
            get
            {
                return _individualDefinition;
            }

            set
            {
                _individualDefinition = value;
                
            }
        }

        /// <summary>
        /// Separate from IndividualDefinition, so IsIndividual can be true while
        /// IndividualDefinition still holds default(Identity).
        /// </summary>
        public bool IsIndividual
        {
            get
            {
                return _isIndividual;
            }

            set
            {
                _isIndividual = value;
                
            }
        }

        /// <summary>
        /// Reads default(PortionKind) until set, even when IsPortion is true.
        /// </summary>
        public PortionKind PortionKind
        {
            get
            {
                return _portionKind;
            }

            set
            {
                _portionKind = value;
                
            }
        }

        /// <summary>
        /// OwningType, OwningFeatureMembership and EndOwningType are stored independently; setting
        /// one leaves the other two unchanged.
        /// </summary>
        public Identity OwningType
        {
            get
            {
                return _owningType;
            }

            set
            {
                _owningType = value;
                
            }
        }

        /// <summary>
        /// Defaults to false like every bool here; callers that need another default must assign it
        /// after construction.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                return _isUnique;
            }

            set
            {
                _isUnique = value;
                
            }
        }

        public bool IsOrdered
        {
            get
            {
                return _isOrdered;
            }

            set
            {
                _isOrdered = value;
                
            }
        }

        /// <summary>
        /// Element order is whatever the assigned sequence yields: assigning a list of b then a
        /// makes Type enumerate b first, since nothing sorts it.
        /// </summary>
        public IEnumerable<Identity> Type
        {
            get
            {
                return _type;
            }

            // A setter with no checks; an empty sequence and null are both accepted and stored as
            // given.
            set
            {
                _type = value;
                
            }
        }

        /// <summary>
        /// Independent of OwnedSubsetting and OwnedSpecialization; nothing here derives one of
        /// these sequences from another.
        /// </summary>
        public IEnumerable<Identity> OwnedRedefinition
        {
            get
            {
                return _ownedRedefinition;
            }

            set
            {
                _ownedRedefinition = value;
                
            }
        }

        public IEnumerable<Identity> OwnedSubsetting
        {
            get
            {
                return _ownedSubsetting;
            }

            set
            {
                _ownedSubsetting = value;
                
            }
        }

        /// <summary>
        /// Holds default(Identity) until set; reading it never fails, but the value carries no sign
        /// of whether it was assigned.
        /// </summary>
        public Identity OwningFeatureMembership
        {
            get
            {
                return _owningFeatureMembership;
            }

            set
            {
                _owningFeatureMembership = value;
                
            }
        }

        public bool IsComposite
        {
            get
            {
                return _isComposite;
            }

            set
            {
                _isComposite = value;
                
            }
        }

        /// <summary>
        /// IsEnd and EndOwningType are independent, so IsEnd can be true while EndOwningType is
        /// still at default(Identity).
        /// </summary>
        public bool IsEnd
        {
            get
            {
                return _isEnd;
            }

            set
            {
                _isEnd = value;
                
            }
        }

        public Identity EndOwningType
        {
            get
            {
                return _endOwningType;
            }

            set
            {
                _endOwningType = value;
                
            }
        }

        public IEnumerable<Identity> OwnedTyping
        {
            get
            {
                return _ownedTyping;
            }

            set
            {
                _ownedTyping = value;
                
            }
        }

        public IEnumerable<Identity> FeaturingType
        {
            get
            {
                return _featuringType;
            }

            set
            {
                _featuringType = value;
                
            }
        }

        public IEnumerable<Identity> OwnedTypeFeaturing
        {
            get
            {
                return _ownedTypeFeaturing;
            }

            set
            {
                _ownedTypeFeaturing = value;
                
            }
        }

        /// <summary>
        /// False until set; no code computes it from the other properties.
        /// </summary>
        public bool IsDerived
        {
            get
            {
                return _isDerived;
            }

            set
            {
                _isDerived = value;
                
            }
        }

        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are set separately, so their lengths can
        /// differ; for example, three chaining features beside an empty OwnedFeatureChaining is
        /// storable.
        /// </summary>
        public IEnumerable<Identity> ChainingFeature
        {
            get
            {
                return _chainingFeature;
            }

            set
            {
                _chainingFeature = value;
                
            }
        }

        public IEnumerable<Identity> OwnedFeatureInverting
        {
            get
            {
                return _ownedFeatureInverting;
            }

            set
            {
                _ownedFeatureInverting = value;
                
            }
        }

        public IEnumerable<Identity> OwnedFeatureChaining
        {
            get
            {
                return _ownedFeatureChaining;
            }

            set
            {
                _ownedFeatureChaining = value;
                
            }
        }

        public bool IsPortion
        {
            get
            {
                return _isPortion;
            }

            set
            {
                _isPortion = value;
                
            }
        }

        public bool IsVariable
        {
            get
            {
                return _isVariable;
            }

            set
            {
                _isVariable = value;
                
            }
        }

        /// <summary>
        /// Not compared against IsVariable; setting both to true is stored without complaint.
        /// </summary>
        public bool IsConstant
        {
            get
            {
                return _isConstant;
            }

            set
            {
                _isConstant = value;
                
            }
        }

        /// <summary>
        /// Holds a single Identity, while the related OwnedSubsetting is a sequence, so a caller
        /// keeping both must update each itself.
        /// </summary>
        public Identity OwnedReferenceSubsetting
        {
            get
            {
                return _ownedReferenceSubsetting;
            }

            set
            {
                _ownedReferenceSubsetting = value;
                
            }
        }

        public Identity FeatureTarget
        {
            get
            {
                return _featureTarget;
            }

            set
            {
                _featureTarget = value;
                
            }
        }

        public Identity CrossFeature
        {
            get
            {
                return _crossFeature;
            }

            set
            {
                _crossFeature = value;
                
            }
        }

        /// <summary>
        /// Direction is not linked to Input, Output or DirectedFeature; setting it leaves those
        /// sequences as they were.
        /// </summary>
        public FeatureDirectionKind Direction
        {
            get
            {
                return _direction;
            }

            set
            {
                _direction = value;
                
            }
        }

        public Identity OwnedCrossSubsetting
        {
            get
            {
                return _ownedCrossSubsetting;
            }

            set
            {
                _ownedCrossSubsetting = value;
                
            }
        }

        public IEnumerable<Identity> OwnedSpecialization
        {
            get
            {
                return _ownedSpecialization;
            }

            set
            {
                _ownedSpecialization = value;
                
            }
        }

        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get
            {
                return _ownedFeatureMembership;
            }

            set
            {
                _ownedFeatureMembership = value;
                
            }
        }

        /// <summary>
        /// Feature and OwnedFeature are stored apart, so OwnedFeature may contain items missing
        /// from Feature; nothing here enforces containment.
        /// </summary>
        public IEnumerable<Identity> Feature
        {
            get
            {
                return _feature;
            }

            set
            {
                _feature = value;
                
            }
        }

        public IEnumerable<Identity> OwnedFeature
        {
            get
            {
                return _ownedFeature;
            }

            set
            {
                _ownedFeature = value;
                
            }
        }

        /// <summary>
        /// Input and Output are set independently, and the same Identity can appear in both.
        /// </summary>
        public IEnumerable<Identity> Input
        {
            get
            {
                return _input;
            }

            set
            {
                _input = value;
                
            }
        }

        public IEnumerable<Identity> Output
        {
            get
            {
                return _output;
            }

            set
            {
                _output = value;
                
            }
        }

        /// <summary>
        /// False until set, like every other flag here.
        /// </summary>
        public bool IsAbstract
        {
            get
            {
                return _isAbstract;
            }

            set
            {
                _isAbstract = value;
                
            }
        }

        /// <summary>
        /// InheritedMembership isn't computed from any other property; it stays empty until a
        /// caller fills it.
        /// </summary>
        public IEnumerable<Identity> InheritedMembership
        {
            get
            {
                return _inheritedMembership;
            }

            set
            {
                _inheritedMembership = value;
                
            }
        }

        public IEnumerable<Identity> EndFeature
        {
            get
            {
                return _endFeature;
            }

            set
            {
                _endFeature = value;
                
            }
        }

        public IEnumerable<Identity> OwnedEndFeature
        {
            get
            {
                return _ownedEndFeature;
            }

            set
            {
                _ownedEndFeature = value;
                
            }
        }

        /// <summary>
        /// False until set; no other property reads it.
        /// </summary>
        public bool IsSufficient
        {
            get
            {
                return _isSufficient;
            }

            set
            {
                _isSufficient = value;
                
            }
        }

        /// <summary>
        /// A single Identity; IsConjugated is a separate flag, so either can be set without the
        /// other.
        /// </summary>
        public Identity OwnedConjugator
        {
            get
            {
                return _ownedConjugator;
            }

            set
            {
                _ownedConjugator = value;
                
            }
        }

        public bool IsConjugated
        {
            get
            {
                return _isConjugated;
            }

            set
            {
                _isConjugated = value;
                
            }
        }

        /// <summary>
        /// InheritedFeature, like InheritedMembership, starts empty and is filled only by direct
        /// assignment.
        /// </summary>
        public IEnumerable<Identity> InheritedFeature
        {
            get
            {
                return _inheritedFeature;
            }

            set
            {
                _inheritedFeature = value;
                
            }
        }

        /// <summary>
        /// An auto-property with compiler-generated storage, so it starts at default(Identity) like
        /// the single Identity fields, and its setter likewise stores the value unchanged.
        /// </summary>
        public Identity Multiplicity
        {
            get;
            set;
        }

        /// <summary>
        /// UnioningType and OwnedUnioning start empty and are filled only by direct assignment; no
        /// code builds one from the other.
        /// </summary>
        public IEnumerable<Identity> UnioningType
        {
            get
            {
                return _unioningType;
            }

            set
            {
                _unioningType = value;
                
            }
        }

        public IEnumerable<Identity> OwnedIntersecting
        {
            get
            {
                return _ownedIntersecting;
            }

            set
            {
                _ownedIntersecting = value;
                
            }
        }

        public IEnumerable<Identity> IntersectingType
        {
            get
            {
                return _intersectingType;
            }

            set
            {
                _intersectingType = value;
                
            }
        }

        public IEnumerable<Identity> OwnedUnioning
        {
            get
            {
                return _ownedUnioning;
            }

            set
            {
                _ownedUnioning = value;
                
            }
        }

        public IEnumerable<Identity> OwnedDisjoining
        {
            get
            {
                return _ownedDisjoining;
            }

            set
            {
                _ownedDisjoining = value;
                
            }
        }

        /// <summary>
        /// FeatureMembership is stored independently of OwnedFeatureMembership and Membership, so a
        /// Count() on one says nothing about the others.
        /// </summary>
        public IEnumerable<Identity> FeatureMembership
        {
            get
            {
                return _featureMembership;
            }

            set
            {
                _featureMembership = value;
                
            }
        }

        public IEnumerable<Identity> DifferencingType
        {
            get
            {
                return _differencingType;
            }

            set
            {
                _differencingType = value;
                
            }
        }

        public IEnumerable<Identity> OwnedDifferencing
        {
            get
            {
                return _ownedDifferencing;
            }

            set
            {
                _ownedDifferencing = value;
                
            }
        }

        /// <summary>
        /// Not filtered from Feature by Direction; DirectedFeature holds only what a caller assigns
        /// to it.
        /// </summary>
        public IEnumerable<Identity> DirectedFeature
        {
            get
            {
                return _directedFeature;
            }

            set
            {
                _directedFeature = value;
                
            }
        }

        /// <summary>
        /// Membership isn't the union of OwnedMembership, ImportedMembership and
        /// InheritedMembership here; each keeps its own stored sequence.
        /// </summary>
        public IEnumerable<Identity> Membership
        {
            get
            {
                return _membership;
            }

            set
            {
                _membership = value;
                
            }
        }

        public IEnumerable<Identity> OwnedImport
        {
            get
            {
                return _ownedImport;
            }

            set
            {
                _ownedImport = value;
                
            }
        }

        /// <summary>
        /// Member and OwnedMember are separate sequences; adding to one leaves the other unchanged.
        /// </summary>
        public IEnumerable<Identity> Member
        {
            get
            {
                return _member;
            }

            set
            {
                _member = value;
                
            }
        }

        public IEnumerable<Identity> OwnedMember
        {
            get
            {
                return _ownedMember;
            }

            set
            {
                _ownedMember = value;
                
            }
        }

        public IEnumerable<Identity> OwnedMembership
        {
            get
            {
                return _ownedMembership;
            }

            set
            {
                _ownedMembership = value;
                
            }
        }

        public IEnumerable<Identity> ImportedMembership
        {
            get
            {
                return _importedMembership;
            }

            set
            {
                _importedMembership = value;
                
            }
        }

        /// <summary>
        /// OwningMembership, OwningRelationship and OwningNamespace are independent single values;
        /// setting one doesn't fill in the others.
        /// </summary>
        public Identity OwningMembership
        {
            get
            {
                return _owningMembership;
            }

            set
            {
                _owningMembership = value;
                
            }
        }

        public Identity OwningRelationship
        {
            get
            {
                return _owningRelationship;
            }

            set
            {
                _owningRelationship = value;
                
            }
        }

        public Identity OwningNamespace
        {
            get
            {
                return _owningNamespace;
            }

            set
            {
                _owningNamespace = value;
                
            }
        }
 
        /// <summary>
        /// Null until assigned, and no uniqueness or format check is made, so two instances can
        /// carry the same ElementId.
        /// </summary>
        public string ElementId
        {
            get
            {
                return _elementId;
            }

            set
            {
                _elementId = value;
                
            }
        }

        public IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return _ownedRelationship;
            }

            set
            {
                _ownedRelationship = value;
                
            }
        }

        /// <summary>
        /// Owner isn't derived from OwningRelationship or OwningNamespace; it reads
        /// default(Identity) until it is set directly.
        /// </summary>
        public Identity Owner
        {
            get
            {
                return _owner;
            }

            set
            {
                _owner = value;
                
            }
        }

        /// <summary>
        /// OwnedElement is stored separately from OwnedRelationship, so the two sequences may hold
        /// different counts.
        /// </summary>
        public IEnumerable<Identity> OwnedElement
        {
            get
            {
                return _ownedElement;
            }

            set
            {
                _ownedElement = value;
                
            }
        }

        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation each start empty and are never
        /// filled from one another.
        /// </summary>
        public IEnumerable<Identity> Documentation
        {
            get
            {
                return _documentation;
            }

            set
            {
                _documentation = value;
                
            }
        }

        public IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return _ownedAnnotation;
            }

            set
            {
                _ownedAnnotation = value;
                
            }
        }

        public IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return _textualRepresentation;
            }

            set
            {
                _textualRepresentation = value;
                
            }
        }

        /// <summary>
        /// A sequence of strings rather than Identity values; duplicates such as { "x", "x" } are
        /// kept and both enumerate.
        /// </summary>
        public IEnumerable<string> AliasIds
        {
            get
            {
                return _aliasIds;
            }

            set
            {
                _aliasIds = value;
                
            }
        }

        /// <summary>
        /// Null until set; ShortName is not updated when this changes.
        /// </summary>
        public string DeclaredShortName
        {
            get
            {
                return _declaredShortName;
            }

            set
            {
                _declaredShortName = value;
                
            }
        }

        /// <summary>
        /// Null until set; assigning DeclaredName leaves Name untouched, so after DeclaredName =
        /// "a" alone, Name still reads null.
        /// </summary>
        public string DeclaredName
        {
            get
            {
                return _declaredName;
            }

            set
            {
                _declaredName = value;
                
            }
        }

        public string ShortName
        {
            get
            {
                return _shortName;
            }

            set
            {
                _shortName = value;
                
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
                
            }
        }

        /// <summary>
        /// Not built from Name and the owner chain; QualifiedName holds exactly what a caller
        /// assigned, or null.
        /// </summary>
        public string QualifiedName
        {
            get
            {
                return _qualifiedName;
            }

            set
            {
                _qualifiedName = value;
                
            }
        }

        public bool IsImpliedIncluded
        {
            get
            {
                return _isImpliedIncluded;
            }

            set
            {
                _isImpliedIncluded = value;
                
            }
        }

        /// <summary>
        /// False until set; nothing links it to IsImpliedIncluded.
        /// </summary>
        public bool IsLibraryElement
        {
            get
            {
                return _isLibraryElement;
            }

            set
            {
                _isLibraryElement = value;
                
            }
        }

        /// <summary>
        /// Variant and VariantMembership are independent sequences; IsVariation isn't derived from
        /// either being non-empty.
        /// </summary>
        public IEnumerable<Identity> Variant
        {
            get
            {
                return _variant;
            }

            set
            {
                _variant = value;
                
            }
        }

        public IEnumerable<Identity> VariantMembership
        {
            get
            {
                return _variantMembership;
            }

            set
            {
                _variantMembership = value;
                
            }
        }

        /// <summary>
        /// False until set, like the other flags here.
        /// </summary>
        public bool MayTimeVary
        {
            get
            {
                return _mayTimeVary;
            }

            set
            {
                _mayTimeVary = value;
                
            }
        }

        /// <summary>
        /// IsReference and IsComposite are stored separately, so both can read true at once.
        /// </summary>
        public bool IsReference
        {
            get
            {
                return _isReference;
            }

            set
            {
                _isReference = value;
                
            }
        }

        public Identity OwningDefinition
        {
            get
            {
                return _owningDefinition;
            }

            set
            {
                _owningDefinition = value;
                
            }
        }

        public Identity OwningUsage
        {
            get
            {
                return _owningUsage;
            }

            set
            {
                _owningUsage = value;
                
            }
        }

        /// <summary>
        /// Definition and Usage start empty and are filled only by assignment; no code gathers them
        /// from the Nested* sequences.
        /// </summary>
        public IEnumerable<Identity> Definition
        {
            get
            {
                return _definition;
            }

            set
            {
                _definition = value;
                
            }
        }

        public IEnumerable<Identity> Usage
        {
            get
            {
                return _usage;
            }

            set
            {
                _usage = value;
                
            }
        }

        public IEnumerable<Identity> DirectedUsage
        {
            get
            {
                return _directedUsage;
            }

            set
            {
                _directedUsage = value;
                
            }
        }

        /// <summary>
        /// Independent of every more specific Nested* property; for example, NestedAction.Count()
        /// can be 2 while NestedUsage.Count() is 0.
        /// </summary>
        public IEnumerable<Identity> NestedUsage
        {
            get
            {
                return _nestedUsage;
            }

            set
            {
                _nestedUsage = value;
                
            }
        }

        public IEnumerable<Identity> NestedReference
        {
            get
            {
                return _nestedReference;
            }

            set
            {
                _nestedReference = value;
                
            }
        }

        public IEnumerable<Identity> NestedAttribute
        {
            get
            {
                return _nestedAttribute;
            }

            set
            {
                _nestedAttribute = value;
                
            }
        }

        public IEnumerable<Identity> NestedEnumeration
        {
            get
            {
                return _nestedEnumeration;
            }

            set
            {
                _nestedEnumeration = value;
                
            }
        }

        public IEnumerable<Identity> NestedOccurrence
        {
            get
            {
                return _nestedOccurrence;
            }

            set
            {
                _nestedOccurrence = value;
                
            }
        }

        public IEnumerable<Identity> NestedItem
        {
            get
            {
                return _nestedItem;
            }

            set
            {
                _nestedItem = value;
                
            }
        }

        public IEnumerable<Identity> NestedPart
        {
            get
            {
                return _nestedPart;
            }

            set
            {
                _nestedPart = value;
                
            }
        }

        public IEnumerable<Identity> NestedPort
        {
            get
            {
                return _nestedPort;
            }

            set
            {
                _nestedPort = value;
                
            }
        }

        public IEnumerable<Identity> NestedConnection
        {
            get
            {
                return _nestedConnection;
            }

            set
            {
                _nestedConnection = value;
                
            }
        }

        public IEnumerable<Identity> NestedFlow
        {
            get
            {
                return _nestedFlow;
            }

            set
            {
                _nestedFlow = value;
                
            }
        }

        public IEnumerable<Identity> NestedInterface
        {
            get
            {
                return _nestedInterface;
            }

            set
            {
                _nestedInterface = value;
                
            }
        }

        public IEnumerable<Identity> NestedAllocation
        {
            get
            {
                return _nestedAllocation;
            }

            set
            {
                _nestedAllocation = value;
                
            }
        }

        /// <summary>
        /// Not filtered from NestedUsage; it holds only what a caller assigns.
        /// </summary>
        public IEnumerable<Identity> NestedAction
        {
            get
            {
                return _nestedAction;
            }

            set
            {
                _nestedAction = value;
                
            }
        }

        public IEnumerable<Identity> NestedState
        {
            get
            {
                return _nestedState;
            }

            set
            {
                _nestedState = value;
                
            }
        }

        public IEnumerable<Identity> NestedTransition
        {
            get
            {
                return _nestedTransition;
            }

            set
            {
                _nestedTransition = value;
                
            }
        }

        /// <summary>
        /// NestedCalculation, NestedConstraint and NestedRequirement are separate sequences, so one
        /// Identity assigned to all three appears in each.
        /// </summary>
        public IEnumerable<Identity> NestedCalculation
        {
            get
            {
                return _nestedCalculation;
            }

            set
            {
                _nestedCalculation = value;
                
            }
        }

        public IEnumerable<Identity> NestedConstraint
        {
            get
            {
                return _nestedConstraint;
            }

            set
            {
                _nestedConstraint = value;
                
            }
        }

        public IEnumerable<Identity> NestedRequirement
        {
            get
            {
                return _nestedRequirement;
            }

            set
            {
                _nestedRequirement = value;
                
            }
        }

        public IEnumerable<Identity> NestedConcern
        {
            get
            {
                return _nestedConcern;
            }

            set
            {
                _nestedConcern = value;
                
            }
        }

        /// <summary>
        /// NestedCase and the NestedAnalysisCase, NestedVerificationCase and NestedUseCase
        /// sequences are stored independently, with no containment check between them.
        /// </summary>
        public IEnumerable<Identity> NestedCase
        {
            get
            {
                return _nestedCase;
            }

            set
            {
                _nestedCase = value;
                
            }
        }

        public IEnumerable<Identity> NestedAnalysisCase
        {
            get
            {
                return _nestedAnalysisCase;
            }

            set
            {
                _nestedAnalysisCase = value;
                
            }
        }

        public IEnumerable<Identity> NestedVerificationCase
        {
            get
            {
                return _nestedVerificationCase;
            }

            set
            {
                _nestedVerificationCase = value;
                
            }
        }

        public IEnumerable<Identity> NestedUseCase
        {
            get
            {
                return _nestedUseCase;
            }

            set
            {
                _nestedUseCase = value;
                
            }
        }

        /// <summary>
        /// NestedView, NestedViewpoint and NestedRendering start empty and change only through
        /// their own setters.
        /// </summary>
        public IEnumerable<Identity> NestedView
        {
            get
            {
                return _nestedView;
            }

            set
            {
                _nestedView = value;
                
            }
        }

        public IEnumerable<Identity> NestedViewpoint
        {
            get
            {
                return _nestedViewpoint;
            }

            set
            {
                _nestedViewpoint = value;
                
            }
        }

        public IEnumerable<Identity> NestedRendering
        {
            get
            {
                return _nestedRendering;
            }

            set
            {
                _nestedRendering = value;
                
            }
        }

        /// <summary>
        /// Last sequence-typed property; like the others, it returns the stored reference and
        /// accepts null.
        /// </summary>
        public IEnumerable<Identity> NestedMetadata
        {
            get
            {
                return _nestedMetadata;
            }

            set
            {
                _nestedMetadata = value;
                
            }
        }

        /// <summary>
        /// Compiler-generated storage, so IsVariation starts false and isn't derived from Variant
        /// or VariantMembership.
        /// </summary>
        public bool IsVariation { get; set; }
        /// <summary>
        /// An auto-property starting at default(Identity); it is set independently of LoopVariable
        /// and BodyAction.
        /// </summary>
        public Identity SeqArgument { get; set; }
        /// <summary>
        /// Also starts at default(Identity); nothing here checks that it, SeqArgument and
        /// BodyAction are set together.
        /// </summary>
        public Identity LoopVariable { get; set; }
    }
}
