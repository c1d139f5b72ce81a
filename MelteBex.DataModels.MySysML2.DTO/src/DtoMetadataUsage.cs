/*
 * Holds the state of one metadata usage element as a flat data-transfer object. Each value sits in
 * a private field and is exposed through a get/set property that only reads or writes that field.
 * References to other elements are carried as Identity values, either singly or as
 * IEnumerable<Identity> sequences. Names and ids are strings, flags are bools, and two values use
 * the PortionKind and FeatureDirectionKind enums. No property reads or writes any field but its
 * own, so the object keeps no cross-field rules, and callers may set properties in any order and
 * read back exactly what they stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Has only the implicit parameterless constructor. A new instance therefore starts with every
    /// sequence empty, every bool false, both enums at their zero value, every string null, and
    /// each single Identity field at the default of the Identity type. The fields are plain and use
    /// no locking, so concurrent writers on a shared instance need outside synchronization.
    /// </summary>
    public class DtoMetadataUsage :  IDtoBase
    {
        /// <summary>
        /// Starts as the shared empty sequence from Enumerable.Empty, so a reader of a freshly
        /// created object can enumerate it and get zero items without a null check. Every
        /// IEnumerable field in this class has the same initializer, AliasIds included, so the same
        /// holds for all of them until a setter replaces the value.
        /// </summary>
        private IEnumerable<Identity> itemDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ItemDefinition
        {
            get
            {
                // Returns the stored object itself. If a caller assigned a mutable collection such
                // as a List and a reader casts the result back to that type, the reader can change
                // this object's contents without going through the setter.
                return itemDefinition;
            }
            set
            {
                // Stores the caller's sequence object, not a copy. Later changes to a passed List
                // show through here, and a lazy LINQ query passed in runs again on each
                // enumeration. Nothing checks the value, so assigning null replaces the empty
                // default with null, and every later reader must then handle null.
                itemDefinition = value;
            }
        }
        /// <summary>
        /// A single-valued reference with no initializer, unlike the sequence fields, so until it
        /// is set it holds the default of the Identity type. It is kept apart from
        /// MetadataDefinition near the end of the class, and neither field is filled from the
        /// other.
        /// </summary>
        private Identity metaclass;
        public Identity Metaclass
        {
            get
            {
                return metaclass;
            }
            set
            {
                metaclass = value;
            }
        }
        /// <summary>
        /// Kept separately from ItemDefinition and Definition. None of these three sequences is
        /// computed from another, so a producer that wants them to agree must assign each one
        /// itself.
        /// </summary>
        private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OccurrenceDefinition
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
        /// IndividualDefinition and the IsIndividual flag below are independent. Setting the
        /// reference does not raise the flag, and clearing the flag does not clear the reference. A
        /// consumer sees whatever combination the producer stored.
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
        /// Starts at PortionKind's zero value, which may or may not be a named member. The setter
        /// does no range check, so an integer cast to PortionKind outside the declared members is
        /// stored and returned unchanged. IsPortion further down is a separate bool and is not
        /// derived from this value.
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
        /// MayTimeVary, IsVariable and IsConstant are three separate flags. No property derives one
        /// from another, and every combination of the three is accepted and read back as stored.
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
        /// <summary>
        /// IsReference and IsComposite, which appears further down, are stored as independent
        /// bools. The class does not keep them opposite, so a consumer that relies on a relation
        /// between them must check it itself.
        /// </summary>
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
        /// Variant, VariantMembership and the IsVariation flag are not linked. Assigning variants
        /// does not set IsVariation, and neither sequence is built from the other. Both keep the
        /// order and duplicates of whatever sequence was passed in.
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant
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
        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership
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
        /// OwningDefinition, OwningUsage and OwningType are three separate single references. The
        /// class accepts all of them being set, none of them, or any mix, and none is copied into
        /// another.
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
        /// Definition is kept alongside ItemDefinition, OccurrenceDefinition and Type, and no
        /// getter merges or filters those sequences. Each returns exactly what was last assigned to
        /// it.
        /// </summary>
        private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Definition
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
        /// Usage, DirectedUsage and NestedUsage are stored independently. Assigning one leaves the
        /// others as they were, including the empty default.
        /// </summary>
        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage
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
        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage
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
        /// NestedUsage is not split into the NestedReference through NestedMetadata sequences that
        /// follow, and it is not rebuilt from them. Each of those category sequences holds only
        /// what was assigned to it directly, so a producer that fills NestedUsage alone leaves
        /// every category empty.
        /// </summary>
        private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUsage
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
        /// First of the per-category nested sequences. Like the rest, its getter returns the
        /// assigned object with no type filtering, so an Identity listed here is not checked
        /// against the category the property name suggests.
        /// </summary>
        private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedReference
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
        private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAttribute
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
        private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedEnumeration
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
        private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedOccurrence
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
        private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedItem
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
        private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPart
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
        private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPort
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
        private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConnection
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
        private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedFlow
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
        private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedInterface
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
        private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAllocation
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
        private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAction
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
        private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedState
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
        private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedTransition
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
        private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCalculation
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
        private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConstraint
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
        private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRequirement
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
        private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConcern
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
        private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCase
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
        private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAnalysisCase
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
        private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedVerificationCase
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
        private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUseCase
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
        private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedView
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
        private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedViewpoint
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
        private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRendering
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
        /// Last of the per-category nested sequences. It is independent of both NestedUsage and the
        /// metadata-related single references later in the class.
        /// </summary>
        private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedMetadata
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
        /// IsUnique and IsOrdered are plain flags and do not affect how any sequence here is
        /// stored. Every sequence keeps the order and duplicates the caller passed, whatever these
        /// flags say.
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
        /// Type and OwnedTyping are separate sequences. Type is not computed from OwnedTyping, and
        /// neither is deduplicated, so an Identity can appear in one, both or neither.
        /// </summary>
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type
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
        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition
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
        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting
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
        /// A single reference kept apart from OwningMembership and OwningRelationship further down.
        /// None of the three is filled from another when one is set.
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
        /// IsEnd, EndOwningType, EndFeature and OwnedEndFeature are four independent values.
        /// Marking this object as an end does not fill EndOwningType, and the end sequences are not
        /// derived from Feature or OwnedFeature.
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
        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping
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
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType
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
        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing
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
        /// A stored flag only: nothing in the class computes any other property from it or checks
        /// it.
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
        /// ChainingFeature and OwnedFeatureChaining are separate sequences. Because each setter
        /// keeps the passed sequence as is, the element order a producer supplies is the order a
        /// consumer enumerates.
        /// </summary>
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature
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
        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting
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
        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining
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
        /// <summary>
        /// OwnedReferenceSubsetting and OwnedCrossSubsetting are single references stored apart
        /// from the OwnedSubsetting sequence. They are not added to that sequence when set.
        /// </summary>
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
        /// Starts at FeatureDirectionKind's zero value and is not range-checked on set. The Input,
        /// Output and DirectedFeature sequences are not derived from it, so they may disagree with
        /// it if the producer sets them inconsistently.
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
        /// <summary>
        /// OwnedSpecialization is independent of OwnedRedefinition, OwnedSubsetting and
        /// OwnedTyping. None of these is a view over another, so changing one sequence leaves the
        /// rest untouched.
        /// </summary>
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization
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
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership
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
        /// Feature is not computed as OwnedFeature plus InheritedFeature. Each of the three holds
        /// only its own assigned sequence, so a consumer wanting the union must combine them.
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature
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
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature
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
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input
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
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output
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
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership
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
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature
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
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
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
        /// IsSufficient, IsAbstract and IsConjugated are stored flags with no effect on any other
        /// field. For example, setting IsConjugated does not require or fill OwnedConjugator.
        /// </summary>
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
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature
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
        /// A single Identity with no initializer. It is not derived from IsUnique, IsOrdered or any
        /// sequence count, so its value is only what the producer assigned.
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
        /// UnioningType, IntersectingType and DifferencingType each sit apart from their Owned
        /// counterparts: OwnedUnioning, OwnedIntersecting and OwnedDifferencing. No pair is kept in
        /// step by this class.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType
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
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting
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
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType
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
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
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
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining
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
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership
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
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType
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
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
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
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature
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
        /// Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
        /// separate sequences. Membership is not assembled from the others, and an Identity may be
        /// repeated across them.
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership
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
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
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
        /// Member and OwnedMember are stored independently of the membership sequences above. A
        /// consumer cannot assume each Member entry has a matching Membership entry unless the
        /// producer ensured it.
        /// </summary>
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member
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
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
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
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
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
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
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
        /// A plain string with no initializer, so null until assigned. Nothing here checks its
        /// format, emptiness or uniqueness, and an instance can be created and passed around
        /// without one.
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
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship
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
        /// Owner, OwningNamespace, OwningRelationship and OwningMembership are separate single
        /// references. Setting Owner does not fill the others, and OwnedElement is not updated on
        /// any other object.
        /// </summary>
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
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement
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
        /// Documentation, OwnedAnnotation and TextualRepresentation are independent sequences, none
        /// of them drawn from OwnedElement or OwnedRelationship.
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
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
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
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
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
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
        /// The only sequence here that holds strings instead of Identity values. It also starts
        /// empty and keeps any duplicates or empty strings passed in.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds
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
        /// DeclaredShortName and ShortName are separate strings. ShortName does not fall back to
        /// DeclaredShortName when null, so a consumer reading only ShortName gets null if just the
        /// declared form was set.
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
        /// Name does not fall back to DeclaredName, and QualifiedName is not built from Name or any
        /// owner. All three are stored exactly as assigned, including null or empty.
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
        /// IsImpliedIncluded and IsLibraryElement are plain flags that nothing in this class reads,
        /// so their meaning rests with the code that sets and consumes them.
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
        /// AnnotatedElement, OwnedAnnotatingRelationship, Annotation and
        /// OwningAnnotatingRelationship are stored independently, and none is derived from another.
        /// </summary>
        private IEnumerable<Identity> annotatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> AnnotatedElement
        {
            get
            {
                return annotatedElement;
            }
            set
            {
                annotatedElement = value;
            }
        }
        private IEnumerable<Identity> ownedAnnotatingRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotatingRelationship
        {
            get
            {
                return ownedAnnotatingRelationship;
            }
            set
            {
                ownedAnnotatingRelationship = value;
            }
        }
        private Identity owningAnnotatingRelationship;
        public Identity OwningAnnotatingRelationship
        {
            get
            {
                return owningAnnotatingRelationship;
            }
            set
            {
                owningAnnotatingRelationship = value;
            }
        }
        private IEnumerable<Identity> annotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Annotation
        {
            get
            {
                return annotation;
            }
            set
            {
                annotation = value;
            }
        }
        /// <summary>
        /// The last field. It is a single Identity independent of Metaclass and of every nested
        /// sequence, so a consumer gets only what the producer assigned here, or the Identity
        /// default if nothing was.
        /// </summary>
        private Identity metadataDefinition;
        public Identity MetadataDefinition
        {
            get
            {
                return metadataDefinition;
            }
            set
            {
                metadataDefinition = value;
            }
        }
    }
}
