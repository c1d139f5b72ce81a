using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Every member here is a plain stored value. Getters compute nothing, and setters neither
    /// check, copy nor convert, so an instance holds exactly what its last writer assigned. No
    /// member is derived from another, so keeping related fields consistent is left to whoever
    /// fills the object. Reflection-based serializers see these public property names, so renaming
    /// one changes the name used in exchanged data unless a naming policy or attribute maps it.
    /// </summary>
    public class DtoPortDefinition : IDtoBase
    {
        /// <summary>
        /// Boolean fields start false, so a flag that was never assigned reads the same as one set
        /// to false on purpose.
        /// </summary>
        private bool isIndividual;

        private bool isVariation;

        /// <summary>
        /// Each collection field starts as an empty sequence, so a new instance can be enumerated,
        /// counted or passed to LINQ without a null check. Enumerable.Empty hands back one shared
        /// read-only instance that cannot be added to. A caller that needs entries builds its own
        /// sequence and assigns it through the setter.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Variant and VariantMembership are stored independently of IsVariation, so a false flag
        /// can sit beside non-empty variant sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedUsage = System.Linq.Enumerable.Empty<Identity>();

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

        private System.Collections.Generic.IEnumerable<Identity> ownedAction = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedState = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedTransition = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedCalculation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedConstraint = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedRequirement = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedConcern = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedVerificationCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedUseCase = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedView = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedViewpoint = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedRendering = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMetadata = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedSubclassification = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Feature and OwnedFeature are independent sequences, so an entry placed in OwnedFeature
        /// does not appear in Feature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Input and Output are kept apart from DirectedFeature and DirectedUsage, and none is
        /// filled from the others.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();

        private bool isAbstract;

        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();

        private bool isSufficient;

        /// <summary>
        /// Single references start null, meaning no related element is recorded, and readers test
        /// for null before using them.
        /// </summary>
        private Identity ownedConjugator = null;

        /// <summary>
        /// This flag is stored apart from OwnedConjugator and ConjugatedPortDefinition. Setting any
        /// one of them never updates the others, so nothing here keeps them in step.
        /// </summary>
        private bool isConjugated;

        /// <summary>
        /// Inherited features are stored as supplied, not computed from OwnedSpecialization,
        /// OwnedSubclassification or any other field here.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Null when no multiplicity element is referenced.
        /// </summary>
        private Identity multiplicity = null;

        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership, InheritedMembership, FeatureMembership
        /// and OwnedFeatureMembership are separate sequences. Overlap between them, or the same
        /// Identity twice within one, is carried as supplied, since nothing here removes
        /// duplicates.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Owning membership, owning relationship, owning namespace and owner are four separate
        /// references. Each defaults to null, and none is filled from another.
        /// </summary>
        private Identity owningMembership = null;

        private Identity owningRelationship = null;

        private Identity owningNamespace = null;

        /// <summary>
        /// Null until assigned. Nothing here checks its format or that it is unique, so two
        /// instances can carry the same id.
        /// </summary>
        private string elementId = null;

        /// <summary>
        /// OwnedRelationship and OwnedElement are independent sequences. An entry in one is not
        /// mirrored into the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();

        private Identity owner = null;

        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Documentation entries are not added to OwnedAnnotation or OwnedElement here, and each
        /// sequence holds only what was assigned to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();

        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// Unlike the other collections, this one holds plain strings rather than Identity values.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// Declared and effective names are stored separately. Name is not derived from
        /// DeclaredName, nor ShortName from DeclaredShortName, so each pair keeps what the sender
        /// wrote even when the two differ.
        /// </summary>
        private string declaredShortName = null;

        private string declaredName = null;

        private string shortName = null;

        private string name = null;

        /// <summary>
        /// Stored text, not built from Name and the owning namespace, so changing Name leaves it as
        /// it was.
        /// </summary>
        private string qualifiedName = null;

        private bool isImpliedIncluded;

        private bool isLibraryElement;

        /// <summary>
        /// Null when no conjugated counterpart is referenced. It is not filled from
        /// OwnedConjugator.
        /// </summary>
        private Identity conjugatedPortDefinition = null;

        /// <summary>
        /// Gets or sets the value of IsIndividual.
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
        /// Gets or sets the value of IsVariation.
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
        /// Gets or sets the value of Variant.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Variant
        {
            // Returns the same reference that was assigned, so two reads give the same sequence
            // object. If that sequence is mutable, changes made through it are also seen by every
            // other holder of it.
            get
            {
                return variant;
            }

            // The setter stores the reference as given, without copying it. A list the caller
            // keeps changing shows those changes here, and a deferred LINQ query runs again on
            // every enumeration. Assigning null replaces the empty default, and a foreach over the
            // property then throws.
            set
            {
                variant = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of VariantMembership.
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
        /// Gets or sets the value of Usage.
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
        /// Gets or sets the value of DirectedUsage.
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
        /// Gets or sets the value of OwnedUsage.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedUsage
        {
            get
            {
                return ownedUsage;
            }

            set
            {
                ownedUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedReference.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedReference
        {
            get
            {
                return ownedReference;
            }

            set
            {
                ownedReference = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedAttribute.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedAttribute
        {
            get
            {
                return ownedAttribute;
            }

            set
            {
                ownedAttribute = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedEnumeration.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedEnumeration
        {
            get
            {
                return ownedEnumeration;
            }

            set
            {
                ownedEnumeration = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedOccurrence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedOccurrence
        {
            get
            {
                return ownedOccurrence;
            }

            set
            {
                ownedOccurrence = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedItem.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedItem
        {
            get
            {
                return ownedItem;
            }

            set
            {
                ownedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedPart.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedPart
        {
            get
            {
                return ownedPart;
            }

            set
            {
                ownedPart = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedPort.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedPort
        {
            get
            {
                return ownedPort;
            }

            set
            {
                ownedPort = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedConnection.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedConnection
        {
            get
            {
                return ownedConnection;
            }

            set
            {
                ownedConnection = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedFlow.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedFlow
        {
            get
            {
                return ownedFlow;
            }

            set
            {
                ownedFlow = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedInterface.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedInterface
        {
            get
            {
                return ownedInterface;
            }

            set
            {
                ownedInterface = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedAllocation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedAllocation
        {
            get
            {
                return ownedAllocation;
            }

            set
            {
                ownedAllocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedAction.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedAction
        {
            get
            {
                return ownedAction;
            }

            set
            {
                ownedAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedState.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedState
        {
            get
            {
                return ownedState;
            }

            set
            {
                ownedState = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedTransition.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedTransition
        {
            get
            {
                return ownedTransition;
            }

            set
            {
                ownedTransition = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedCalculation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedCalculation
        {
            get
            {
                return ownedCalculation;
            }

            set
            {
                ownedCalculation = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedConstraint.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedConstraint
        {
            get
            {
                return ownedConstraint;
            }

            set
            {
                ownedConstraint = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedRequirement.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRequirement
        {
            get
            {
                return ownedRequirement;
            }

            set
            {
                ownedRequirement = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedConcern.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedConcern
        {
            get
            {
                return ownedConcern;
            }

            set
            {
                ownedConcern = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedCase
        {
            get
            {
                return ownedCase;
            }

            set
            {
                ownedCase = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedAnalysisCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnalysisCase
        {
            get
            {
                return ownedAnalysisCase;
            }

            set
            {
                ownedAnalysisCase = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedVerificationCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedVerificationCase
        {
            get
            {
                return ownedVerificationCase;
            }

            set
            {
                ownedVerificationCase = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedUseCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedUseCase
        {
            get
            {
                return ownedUseCase;
            }

            set
            {
                ownedUseCase = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedView.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedView
        {
            get
            {
                return ownedView;
            }

            set
            {
                ownedView = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedViewpoint.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedViewpoint
        {
            get
            {
                return ownedViewpoint;
            }

            set
            {
                ownedViewpoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedRendering.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRendering
        {
            get
            {
                return ownedRendering;
            }

            set
            {
                ownedRendering = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedMetadata.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedMetadata
        {
            get
            {
                return ownedMetadata;
            }

            set
            {
                ownedMetadata = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedSubclassification.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubclassification
        {
            get
            {
                return ownedSubclassification;
            }

            set
            {
                ownedSubclassification = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OwnedSpecialization.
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
        /// Gets or sets the value of OwnedFeatureMembership.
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
        /// Gets or sets the value of Feature.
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
        /// Gets or sets the value of OwnedFeature.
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
        /// Gets or sets the value of Input.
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
        /// Gets or sets the value of Output.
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
        /// Gets or sets the value of IsAbstract.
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
        /// Gets or sets the value of InheritedMembership.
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
        /// Gets or sets the value of EndFeature.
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
        /// Gets or sets the value of OwnedEndFeature.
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
        /// Gets or sets the value of IsSufficient.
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
        /// Gets or sets the value of OwnedConjugator.
        /// </summary>
        public Identity OwnedConjugator
        {
            get
            {
                return ownedConjugator;
            }

            set
            {
                // Assigning or clearing the conjugator leaves IsConjugated and
                // ConjugatedPortDefinition as they were.
                ownedConjugator = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of IsConjugated.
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
        /// Gets or sets the value of InheritedFeature.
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
        /// Gets or sets the value of Multiplicity.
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
        /// Gets or sets the value of UnioningType.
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
        /// Gets or sets the value of OwnedIntersecting.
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
        /// Gets or sets the value of IntersectingType.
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
        /// Gets or sets the value of OwnedUnioning.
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
        /// Gets or sets the value of OwnedDisjoining.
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
        /// Gets or sets the value of FeatureMembership.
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
        /// Gets or sets the value of DifferencingType.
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
        /// Gets or sets the value of OwnedDifferencing.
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
        /// Gets or sets the value of DirectedFeature.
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
        /// Gets or sets the value of Membership.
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
        /// Gets or sets the value of OwnedImport.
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
        /// Gets or sets the value of Member.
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
        /// Gets or sets the value of OwnedMember.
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
        /// Gets or sets the value of OwnedMembership.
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
        /// Gets or sets the value of ImportedMembership.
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
        /// Gets or sets the value of OwningMembership.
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
        /// Gets or sets the value of OwningRelationship.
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
        /// Gets or sets the value of OwningNamespace.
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
        /// Gets or sets the value of ElementId.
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
        /// Gets or sets the value of OwnedRelationship.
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
        /// Gets or sets the value of Owner.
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
        /// Gets or sets the value of OwnedElement.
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
        /// Gets or sets the value of Documentation.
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
        /// Gets or sets the value of OwnedAnnotation.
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
        /// Gets or sets the value of TextualRepresentation.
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
        /// Gets or sets the value of AliasIds.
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
        /// Gets or sets the value of DeclaredShortName.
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
        /// Gets or sets the value of DeclaredName.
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
        /// Gets or sets the value of ShortName.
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
        /// Gets or sets the value of Name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            // Changing Name updates only this field. QualifiedName, DeclaredName and
            // DeclaredShortName keep their previous values.
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of QualifiedName.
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
        /// Gets or sets the value of IsImpliedIncluded.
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
        /// Gets or sets the value of IsLibraryElement.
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
        /// Gets or sets the value of ConjugatedPortDefinition.
        /// </summary>
        public Identity ConjugatedPortDefinition
        {
            get
            {
                return conjugatedPortDefinition;
            }

            set
            {
                // Stores only this reference. It sets no flag here and changes no field on the
                // referenced element.
                conjugatedPortDefinition = value;
            }
        }
    }
}
