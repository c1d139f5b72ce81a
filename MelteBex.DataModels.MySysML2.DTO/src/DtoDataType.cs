/*
 * Holds one data type record as a flat set of independent properties, each reading and writing a
 * private field declared after all the properties. Most values are IEnumerable<Identity> sequences
 * that start empty. The rest are a few single Identity references (OwnedConjugator, Multiplicity,
 * Owner and the owning references), strings and boolean flags. No property derives from or updates
 * another, so paired values such as Feature and OwnedFeature, or Membership and OwnedMembership,
 * hold only what a caller assigns. The members from OwningMembership through IsLibraryElement
 * match those of DtoCrossSubsetting in name, type and default.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and shares no base class with DtoCrossSubsetting, so the common members
    /// are declared again here and a change to one class's copy does not reach the other.
    /// </summary>
    public class DtoDataType : IDtoBase
    {
        /// <summary>
        /// OwnedSubclassification and OwnedSpecialization are kept apart; filling one with two
        /// entries leaves the other's Count() at 0.
        /// </summary>
        public IEnumerable<Identity> OwnedSubclassification
        {
            get => _OwnedSubclassification;
            set
            {
                _OwnedSubclassification = value;
            }
        }
        
        public IEnumerable<Identity> OwnedSpecialization
        {
            get => _OwnedSpecialization;
            set
            {
                _OwnedSpecialization = value;
            }
        }
        
        /// <summary>
        /// OwnedFeatureMembership, FeatureMembership (further down) and OwnedFeature are each
        /// separate stores, so whichever of them a caller fills is the only one that returns those
        /// entries.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get => _OwnedFeatureMembership;
            set
            {
                _OwnedFeatureMembership = value;
            }
        }
        
        /// <summary>
        /// Feature is not computed from OwnedFeature, InheritedFeature or EndFeature; for example,
        /// new DtoDataType { OwnedFeature = new[] { f } } still returns an empty Feature, because
        /// only OwnedFeature's field was replaced after the initializers ran.
        /// </summary>
        public IEnumerable<Identity> Feature
        {
            get => _Feature;
            set
            {
                _Feature = value;
            }
        }
        
        public IEnumerable<Identity> OwnedFeature
        {
            get => _OwnedFeature;
            set
            {
                _OwnedFeature = value;
            }
        }
        
        /// <summary>
        /// Input and Output are independent of DirectedFeature and of each other; nothing checks
        /// that an entry appears in only one of them.
        /// </summary>
        public IEnumerable<Identity> Input
        {
            get => _Input;
            set
            {
                _Input = value;
            }
        }
        
        public IEnumerable<Identity> Output
        {
            get => _Output;
            set
            {
                _Output = value;
            }
        }
        
        /// <summary>
        /// IsAbstract, IsSufficient and IsConjugated start false, so an unfilled instance reads as
        /// concrete, not sufficient and not conjugated.
        /// </summary>
        public bool IsAbstract
        {
            get => _IsAbstract;
            set
            {
                _IsAbstract = value;
            }
        }
        
        /// <summary>
        /// InheritedMembership is stored, not worked out from OwnedSpecialization; it stays empty
        /// unless assigned.
        /// </summary>
        public IEnumerable<Identity> InheritedMembership
        {
            get => _InheritedMembership;
            set
            {
                _InheritedMembership = value;
            }
        }
        
        /// <summary>
        /// EndFeature and OwnedEndFeature follow the same rule as Feature and OwnedFeature: two
        /// unlinked sequences.
        /// </summary>
        public IEnumerable<Identity> EndFeature
        {
            get => _EndFeature;
            set
            {
                _EndFeature = value;
            }
        }
        
        public IEnumerable<Identity> OwnedEndFeature
        {
            get => _OwnedEndFeature;
            set
            {
                _OwnedEndFeature = value;
            }
        }
        
        public bool IsSufficient
        {
            get => _IsSufficient;
            set
            {
                _IsSufficient = value;
            }
        }
        
        /// <summary>
        /// OwnedConjugator and IsConjugated are not tied together: setting OwnedConjugator leaves
        /// IsConjugated false until it is set too, and setting IsConjugated true leaves
        /// OwnedConjugator at its default.
        /// </summary>
        public Identity OwnedConjugator
        {
            get => _OwnedConjugator;
            set
            {
                _OwnedConjugator = value;
            }
        }
        
        public bool IsConjugated
        {
            get => _IsConjugated;
            set
            {
                _IsConjugated = value;
            }
        }
        
        public IEnumerable<Identity> InheritedFeature
        {
            get => _InheritedFeature;
            set
            {
                _InheritedFeature = value;
            }
        }
        
        /// <summary>
        /// Multiplicity is a single reference, not a sequence, so unlike most members here it has
        /// no empty starting value and reads as its default until assigned.
        /// </summary>
        public Identity Multiplicity
        {
            get => _Multiplicity;
            set
            {
                _Multiplicity = value;
            }
        }
        
        /// <summary>
        /// UnioningType/OwnedUnioning, IntersectingType/OwnedIntersecting and
        /// DifferencingType/OwnedDifferencing are three pairs of unlinked sequences; the setters
        /// store the given reference without copying, so a List passed in and later changed shows
        /// those changes here.
        /// </summary>
        public IEnumerable<Identity> UnioningType
        {
            get => _UnioningType;
            set
            {
                _UnioningType = value;
            }
        }
        
        public IEnumerable<Identity> OwnedIntersecting
        {
            get => _OwnedIntersecting;
            set
            {
                _OwnedIntersecting = value;
            }
        }
        
        public IEnumerable<Identity> IntersectingType
        {
            get => _IntersectingType;
            set
            {
                _IntersectingType = value;
            }
        }
        
        public IEnumerable<Identity> OwnedUnioning
        {
            get => _OwnedUnioning;
            set
            {
                _OwnedUnioning = value;
            }
        }
        
        /// <summary>
        /// OwnedDisjoining has no non-owned counterpart in this class and starts empty.
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining
        {
            get => _OwnedDisjoining;
            set
            {
                _OwnedDisjoining = value;
            }
        }
        
        public IEnumerable<Identity> FeatureMembership
        {
            get => _FeatureMembership;
            set
            {
                _FeatureMembership = value;
            }
        }
        
        public IEnumerable<Identity> DifferencingType
        {
            get => _DifferencingType;
            set
            {
                _DifferencingType = value;
            }
        }
        
        public IEnumerable<Identity> OwnedDifferencing
        {
            get => _OwnedDifferencing;
            set
            {
                _OwnedDifferencing = value;
            }
        }
        
        /// <summary>
        /// DirectedFeature is stored as given; it is not the union of Input and Output.
        /// </summary>
        public IEnumerable<Identity> DirectedFeature
        {
            get => _DirectedFeature;
            set
            {
                _DirectedFeature = value;
            }
        }
        
        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are five
        /// unrelated fields; for instance, assigning OwnedMembership two entries and
        /// ImportedMembership one still leaves Membership empty, not three entries long.
        /// </summary>
        public IEnumerable<Identity> Membership
        {
            get => _Membership;
            set
            {
                _Membership = value;
            }
        }
        
        /// <summary>
        /// OwnedImport entries are not turned into ImportedMembership; that list only changes
        /// through its own setter.
        /// </summary>
        public IEnumerable<Identity> OwnedImport
        {
            get => _OwnedImport;
            set
            {
                _OwnedImport = value;
            }
        }
        
        public IEnumerable<Identity> Member
        {
            get => _Member;
            set
            {
                _Member = value;
            }
        }
        
        public IEnumerable<Identity> OwnedMember
        {
            get => _OwnedMember;
            set
            {
                _OwnedMember = value;
            }
        }
        
        public IEnumerable<Identity> OwnedMembership
        {
            get => _OwnedMembership;
            set
            {
                _OwnedMembership = value;
            }
        }
        
        public IEnumerable<Identity> ImportedMembership
        {
            get => _ImportedMembership;
            set
            {
                _ImportedMembership = value;
            }
        }
        
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate
        /// references; Owner is not taken from any of the others.
        /// </summary>
        public Identity OwningMembership
        {
            get => _OwningMembership;
            set
            {
                _OwningMembership = value;
            }
        }
        
        public Identity OwningRelationship
        {
            get => _OwningRelationship;
            set
            {
                _OwningRelationship = value;
            }
        }
        
        public Identity OwningNamespace
        {
            get => _OwningNamespace;
            set
            {
                _OwningNamespace = value;
            }
        }
        
        /// <summary>
        /// ElementId is only stored; nothing here generates one, so a new instance has no ElementId
        /// until a caller assigns it.
        /// </summary>
        public string ElementId
        {
            get => _ElementId;
            set
            {
                _ElementId = value;
            }
        }
        
        public IEnumerable<Identity> OwnedRelationship
        {
            get => _OwnedRelationship;
            set
            {
                _OwnedRelationship = value;
            }
        }
        
        public Identity Owner
        {
            get => _Owner;
            set
            {
                _Owner = value;
            }
        }
        
        public IEnumerable<Identity> OwnedElement
        {
            get => _OwnedElement;
            set
            {
                _OwnedElement = value;
            }
        }
        
        public IEnumerable<Identity> Documentation
        {
            get => _Documentation;
            set
            {
                _Documentation = value;
            }
        }
        
        public IEnumerable<Identity> OwnedAnnotation
        {
            get => _OwnedAnnotation;
            set
            {
                _OwnedAnnotation = value;
            }
        }
        
        public IEnumerable<Identity> TextualRepresentation
        {
            get => _TextualRepresentation;
            set
            {
                _TextualRepresentation = value;
            }
        }
        
        /// <summary>
        /// AliasIds holds plain strings rather than Identity values and, like the Identity
        /// sequences, starts empty.
        /// </summary>
        public IEnumerable<string> AliasIds
        {
            get => _AliasIds;
            set
            {
                _AliasIds = value;
            }
        }
        
        public string DeclaredShortName
        {
            get => _DeclaredShortName;
            set
            {
                _DeclaredShortName = value;
            }
        }
        
        public string DeclaredName
        {
            get => _DeclaredName;
            set
            {
                _DeclaredName = value;
            }
        }
        
        public string ShortName
        {
            get => _ShortName;
            set
            {
                _ShortName = value;
            }
        }
        
        /// <summary>
        /// Name and ShortName are not fallbacks to DeclaredName and DeclaredShortName; each getter
        /// returns only its own field.
        /// </summary>
        public string Name
        {
            get => _Name;
            set
            {
                _Name = value;
            }
        }
        
        public string QualifiedName
        {
            get => _QualifiedName;
            set
            {
                _QualifiedName = value;
            }
        }
        
        public bool IsImpliedIncluded
        {
            get => _IsImpliedIncluded;
            set
            {
                _IsImpliedIncluded = value;
            }
        }
        
        public bool IsLibraryElement
        {
            get => _IsLibraryElement;
            set
            {
                _IsLibraryElement = value;
            }
        }
        
        /// <summary>
        /// Sequence fields are initialised to Enumerable.Empty so callers can enumerate or call
        /// Count() on a new instance without a null check; assigning null through a setter removes
        /// that guarantee, because the setters store the value unchanged.
        /// </summary>
        private IEnumerable<Identity> _OwnedSubclassification = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedSpecialization = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedFeatureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Feature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Input = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Output = Enumerable.Empty<Identity>();
        private bool _IsAbstract;
        private IEnumerable<Identity> _InheritedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _EndFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedEndFeature = Enumerable.Empty<Identity>();
        private bool _IsSufficient;
        /// <summary>
        /// OwnedConjugator and Multiplicity are the only single references before the shared block,
        /// and have no initializer.
        /// </summary>
        private Identity? _OwnedConjugator;
        private bool _IsConjugated;
        private IEnumerable<Identity> _InheritedFeature = Enumerable.Empty<Identity>();
        private Identity? _Multiplicity;
        private IEnumerable<Identity> _UnioningType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedIntersecting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _IntersectingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedUnioning = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedDisjoining = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _FeatureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _DifferencingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedDifferencing = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _DirectedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Membership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedImport = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Member = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedMember = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ImportedMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// Shared element members: references and strings take their default, sequences start
        /// empty, flags start false.
        /// </summary>
        private Identity? _OwningMembership;
        private Identity? _OwningRelationship;
        private Identity? _OwningNamespace;
        private string? _ElementId;
        private IEnumerable<Identity> _OwnedRelationship = Enumerable.Empty<Identity>();
        private Identity? _Owner;
        private IEnumerable<Identity> _OwnedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _TextualRepresentation = Enumerable.Empty<Identity>();
        private IEnumerable<string> _AliasIds = Enumerable.Empty<string>();
        private string? _DeclaredShortName;
        private string? _DeclaredName;
        private string? _ShortName;
        private string? _Name;
        private string? _QualifiedName;
        private bool _IsImpliedIncluded;
        private bool _IsLibraryElement;
    }
}
