/*
 * Holds the data of one part definition as a flat set of settable properties, each backed by a
 * private field, with links to other model elements carried as Identity values rather than object
 * references. Nothing here reads, checks or derives anything: each getter returns exactly what its
 * setter last stored, so the type shares no state beyond its own fields and needs no particular
 * call order. Sequence properties start as empty sequences, flags start false, and single Identity
 * and string properties keep their default until assigned. Keeping related properties consistent
 * with one another is left entirely to whoever fills the object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// No constructor is declared, so the implicit parameterless one creates an instance with only
    /// the field initializers below applied. Every property has a public getter and setter and no
    /// logic, so any behaviour expected through IDtoBase rests on these stored values alone.
    /// </summary>
    public class DtoPartDefinition : IDtoBase
    {
        #region declared properties 
        /// <summary>
        /// Starts false by the C# default for bool, so a flag that was never set cannot be told
        /// apart from one explicitly set to false.
        /// </summary>
        private bool _isIndividual;
        public bool IsIndividual
        {
            get => _isIndividual;
            set => _isIndividual = value;
        }
        /// <summary>
        /// Initialized to Enumerable.Empty so a new instance can be enumerated with foreach or LINQ
        /// at once, yielding zero items instead of failing on a missing sequence.
        /// </summary>
        private IEnumerable<Identity> _ownedSubclassification = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubclassification
        {
            get => _ownedSubclassification;
            // The setter stores the given sequence reference as is. Assigning null replaces the
            // empty default with null. Assigning a lazy LINQ query means the query runs again each
            // time this property is enumerated.
            set => _ownedSubclassification = value;
        }
        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization
        {
            get => _ownedSpecialization;
            set => _ownedSpecialization = value;
        }
        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get => _ownedFeatureMembership;
            set => _ownedFeatureMembership = value;
        }
        /// <summary>
        /// Feature and OwnedFeature below are separate fields, and nothing here ties one list to
        /// the other, so a caller who changes one must update the other itself.
        /// </summary>
        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature
        {
            get => _feature;
            set => _feature = value;
        }
        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature
        {
            get => _ownedFeature;
            set => _ownedFeature = value;
        }
        /// <summary>
        /// Input and Output are independent lists, so an Identity may appear in both, in either, or
        /// in neither. Duplicates within one list are also kept, since nothing here enforces
        /// uniqueness.
        /// </summary>
        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input
        {
            get => _input;
            set => _input = value;
        }
        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output
        {
            get => _output;
            set => _output = value;
        }
        /// <summary>
        /// The flags in this class are stored independently, so any combination is accepted, for
        /// example IsAbstract and IsIndividual both true.
        /// </summary>
        private bool _isAbstract;
        public bool IsAbstract
        {
            get => _isAbstract;
            set => _isAbstract = value;
        }
        /// <summary>
        /// Inherited lists such as this one and InheritedFeature are stored like every other list.
        /// The class does not compute them from the specialization lists, so they stay empty unless
        /// a caller fills them.
        /// </summary>
        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership
        {
            get => _inheritedMembership;
            set => _inheritedMembership = value;
        }
        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature
        {
            get => _endFeature;
            set => _endFeature = value;
        }
        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
        {
            get => _ownedEndFeature;
            set => _ownedEndFeature = value;
        }
        private bool _isSufficient;
        public bool IsSufficient
        {
            get => _isSufficient;
            set => _isSufficient = value;
        }
        /// <summary>
        /// Single-valued links such as this one have no initializer, so they hold default(Identity)
        /// until set. Code that reads them must be ready for that default, unlike the list
        /// properties, which start as empty sequences.
        /// </summary>
        private Identity _ownedConjugator;
        public Identity OwnedConjugator
        {
            get => _ownedConjugator;
            set => _ownedConjugator = value;
        }
        /// <summary>
        /// IsConjugated is stored separately from OwnedConjugator above, so setting one does not
        /// change the other.
        /// </summary>
        private bool _isConjugated;
        public bool IsConjugated
        {
            get => _isConjugated;
            set => _isConjugated = value;
        }
        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature
        {
            get => _inheritedFeature;
            set => _inheritedFeature = value;
        }
        /// <summary>
        /// Held as one Identity rather than a sequence, so only one multiplicity link can be
        /// recorded, and a second assignment overwrites the first.
        /// </summary>
        private Identity _multiplicity;
        public Identity Multiplicity
        {
            get => _multiplicity;
            set => _multiplicity = value;
        }
        /// <summary>
        /// The unioning, intersecting and differencing lists that follow each come in an owned form
        /// and a wider form. All of them are stored independently and keep whatever order the
        /// caller supplies.
        /// </summary>
        private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType
        {
            get => _unioningType;
            set => _unioningType = value;
        }
        private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting
        {
            get => _ownedIntersecting;
            set => _ownedIntersecting = value;
        }
        private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType
        {
            get => _intersectingType;
            set => _intersectingType = value;
        }
        private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
        {
            get => _ownedUnioning;
            set => _ownedUnioning = value;
        }
        private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining
        {
            get => _ownedDisjoining;
            set => _ownedDisjoining = value;
        }
        private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership
        {
            get => _featureMembership;
            set => _featureMembership = value;
        }
        private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType
        {
            get => _differencingType;
            set => _differencingType = value;
        }
        private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
        {
            get => _ownedDifferencing;
            set => _ownedDifferencing = value;
        }
        private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature
        {
            get => _directedFeature;
            set => _directedFeature = value;
        }
        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership, ImportedMembership and OwnedImport are
        /// separate sequences with no link between them, so a count taken from one says nothing
        /// about another.
        /// </summary>
        private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership
        {
            get => _membership;
            set => _membership = value;
        }
        private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
        {
            get => _ownedImport;
            set => _ownedImport = value;
        }
        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member
        {
            get => _member;
            set => _member = value;
        }
        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
        {
            get => _ownedMember;
            set => _ownedMember = value;
        }
        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
        {
            get => _ownedMembership;
            set => _ownedMembership = value;
        }
        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
        {
            get => _importedMembership;
            set => _importedMembership = value;
        }
        /// <summary>
        /// The three owning links and Owner further down are plain stored values. None is computed
        /// from another, so for example Owner is not filled in when OwningRelationship is set.
        /// </summary>
        private Identity _owningMembership;
        public Identity OwningMembership
        {
            get => _owningMembership;
            set => _owningMembership = value;
        }
        private Identity _owningRelationship;
        public Identity OwningRelationship
        {
            get => _owningRelationship;
            set => _owningRelationship = value;
        }
        private Identity _owningNamespace;
        public Identity OwningNamespace
        {
            get => _owningNamespace;
            set => _owningNamespace = value;
        }
        /// <summary>
        /// A plain string with no initializer, so it stays null until assigned. Nothing here checks
        /// its format or emptiness, or whether it is unique across instances.
        /// </summary>
        private string _elementId;
        public string ElementId
        {
            get => _elementId;
            set => _elementId = value;
        }
        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship
        {
            get => _ownedRelationship;
            set => _ownedRelationship = value;
        }
        private Identity _owner;
        public Identity Owner
        {
            get => _owner;
            set => _owner = value;
        }
        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement
        {
            get => _ownedElement;
            set => _ownedElement = value;
        }
        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation hold only Identity values, so
        /// any text they point to must be found elsewhere by whoever resolves those identities.
        /// </summary>
        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
        {
            get => _documentation;
            set => _documentation = value;
        }
        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
        {
            get => _ownedAnnotation;
            set => _ownedAnnotation = value;
        }
        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
        {
            get => _textualRepresentation;
            set => _textualRepresentation = value;
        }
        /// <summary>
        /// Unlike the other sequences, this one holds strings rather than Identity values, so
        /// aliases are kept as bare text. It also starts empty.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds
        {
            get => _aliasIds;
            set => _aliasIds = value;
        }
        /// <summary>
        /// DeclaredShortName and ShortName, like DeclaredName and Name, are stored separately. Name
        /// does not fall back to DeclaredName, so a reader gets null from Name when only
        /// DeclaredName was set.
        /// </summary>
        private string _declaredShortName;
        public string DeclaredShortName
        {
            get => _declaredShortName;
            set => _declaredShortName = value;
        }
        private string _declaredName;
        public string DeclaredName
        {
            get => _declaredName;
            set => _declaredName = value;
        }
        private string _shortName;
        public string ShortName
        {
            get => _shortName;
            set => _shortName = value;
        }
        private string _name;
        public string Name
        {
            get => _name;
            set => _name = value;
        }
        /// <summary>
        /// QualifiedName is taken as given rather than built from OwningNamespace or Name, so it
        /// can disagree with them if only some of them are updated.
        /// </summary>
        private string _qualifiedName;
        public string QualifiedName
        {
            get => _qualifiedName;
            set => _qualifiedName = value;
        }
        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement are stored like the other flags, start false, and
        /// have no effect on any other property.
        /// </summary>
        private bool _isImpliedIncluded;
        public bool IsImpliedIncluded
        {
            get => _isImpliedIncluded;
            set => _isImpliedIncluded = value;
        }
        private bool _isLibraryElement;
        public bool IsLibraryElement
        {
            get => _isLibraryElement;
            set => _isLibraryElement = value;
        }
        /// <summary>
        /// IsVariation is stored apart from Variant and VariantMembership. A true flag with empty
        /// lists, or filled lists while the flag is false, is accepted as is.
        /// </summary>
        private bool _isVariation;
        public bool IsVariation
        {
            get => _isVariation;
            set => _isVariation = value;
        }
        private IEnumerable<Identity> _variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant
        {
            get => _variant;
            set => _variant = value;
        }
        private IEnumerable<Identity> _variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership
        {
            get => _variantMembership;
            set => _variantMembership = value;
        }
        /// <summary>
        /// Usage, DirectedUsage and OwnedUsage are three independent sequences. The same Identity
        /// may be put in several of them, and removing it from one leaves the others untouched.
        /// </summary>
        private IEnumerable<Identity> _usage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage
        {
            get => _usage;
            set => _usage = value;
        }
        private IEnumerable<Identity> _directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage
        {
            get => _directedUsage;
            set => _directedUsage = value;
        }
        private IEnumerable<Identity> _ownedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUsage
        {
            get => _ownedUsage;
            set => _ownedUsage = value;
        }
        private IEnumerable<Identity> _ownedReference = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedReference
        {
            get => _ownedReference;
            set => _ownedReference = value;
        }
        private IEnumerable<Identity> _ownedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAttribute
        {
            get => _ownedAttribute;
            set => _ownedAttribute = value;
        }
        private IEnumerable<Identity> _ownedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEnumeration
        {
            get => _ownedEnumeration;
            set => _ownedEnumeration = value;
        }
        private IEnumerable<Identity> _ownedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedOccurrence
        {
            get => _ownedOccurrence;
            set => _ownedOccurrence = value;
        }
        private IEnumerable<Identity> _ownedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedItem
        {
            get => _ownedItem;
            set => _ownedItem = value;
        }
        /// <summary>
        /// Every Owned list from here to the end of the class follows the same pattern. Each starts
        /// empty and is replaced as a whole on set. None is checked against OwnedUsage,
        /// OwnedFeature or any other list.
        /// </summary>
        private IEnumerable<Identity> _ownedPart = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedPart
        {
            get => _ownedPart;
            set => _ownedPart = value;
        }
        private IEnumerable<Identity> _ownedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedPort
        {
            get => _ownedPort;
            set => _ownedPort = value;
        }
        private IEnumerable<Identity> _ownedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConnection
        {
            get => _ownedConnection;
            set => _ownedConnection = value;
        }
        private IEnumerable<Identity> _ownedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFlow
        {
            get => _ownedFlow;
            set => _ownedFlow = value;
        }
        private IEnumerable<Identity> _ownedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedInterface
        {
            get => _ownedInterface;
            set => _ownedInterface = value;
        }
        private IEnumerable<Identity> _ownedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAllocation
        {
            get => _ownedAllocation;
            set => _ownedAllocation = value;
        }
        private IEnumerable<Identity> _ownedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAction
        {
            get => _ownedAction;
            set => _ownedAction = value;
        }
        /// <summary>
        /// OwnedState and OwnedTransition are kept apart, so a transition listed here needs no
        /// matching state in OwnedState for the object to accept it.
        /// </summary>
        private IEnumerable<Identity> _ownedState = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedState
        {
            get => _ownedState;
            set => _ownedState = value;
        }
        private IEnumerable<Identity> _ownedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTransition
        {
            get => _ownedTransition;
            set => _ownedTransition = value;
        }
        private IEnumerable<Identity> _ownedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedCalculation
        {
            get => _ownedCalculation;
            set => _ownedCalculation = value;
        }
        private IEnumerable<Identity> _ownedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConstraint
        {
            get => _ownedConstraint;
            set => _ownedConstraint = value;
        }
        /// <summary>
        /// Requirement, concern and the case lists that follow are each a separate field, so
        /// putting an Identity into OwnedRequirement does not add it to OwnedConcern or OwnedCase.
        /// </summary>
        private IEnumerable<Identity> _ownedRequirement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRequirement
        {
            get => _ownedRequirement;
            set => _ownedRequirement = value;
        }
        private IEnumerable<Identity> _ownedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConcern
        {
            get => _ownedConcern;
            set => _ownedConcern = value;
        }
        private IEnumerable<Identity> _ownedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedCase
        {
            get => _ownedCase;
            set => _ownedCase = value;
        }
        private IEnumerable<Identity> _ownedAnalysisCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnalysisCase
        {
            get => _ownedAnalysisCase;
            set => _ownedAnalysisCase = value;
        }
        private IEnumerable<Identity> _ownedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedVerificationCase
        {
            get => _ownedVerificationCase;
            set => _ownedVerificationCase = value;
        }
        private IEnumerable<Identity> _ownedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUseCase
        {
            get => _ownedUseCase;
            set => _ownedUseCase = value;
        }
        /// <summary>
        /// OwnedView, OwnedViewpoint and OwnedRendering are independent lists, with no check that a
        /// view listed here has a matching viewpoint or rendering.
        /// </summary>
        private IEnumerable<Identity> _ownedView = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedView
        {
            get => _ownedView;
            set => _ownedView = value;
        }
        private IEnumerable<Identity> _ownedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedViewpoint
        {
            get => _ownedViewpoint;
            set => _ownedViewpoint = value;
        }
        private IEnumerable<Identity> _ownedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRendering
        {
            get => _ownedRendering;
            set => _ownedRendering = value;
        }
        /// <summary>
        /// Last of the owned lists. Like every sequence here, it can be enumerated without a null
        /// check only as long as nobody has assigned null to it.
        /// </summary>
        private IEnumerable<Identity> _ownedMetadata = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMetadata
        {
            get => _ownedMetadata;
            set => _ownedMetadata = value;
        }
        #endregion
    }
}
