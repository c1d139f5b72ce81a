/*
 * Holds one classifier element's state as independent get/set properties. Strings and flags
 * describe the element itself, while each link to another element is an Identity or a sequence of
 * Identity values rather than a nested object. No property reads, derives or checks another, so
 * they can be set in any order and may disagree, for example Name against DeclaredName. Every
 * sequence starts as an empty enumerable, every flag starts false, and setters store whatever
 * reference they are given.
 */
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// There is no constructor, so instances come from the implicit parameterless one. That suits
    /// object initializers or a deserializer that assigns each property after construction.
    /// </summary>
    public class DtoClassifier : IDtoBase
    {
        /// <summary>
        /// Field initializers run on every construction, so a new instance reads as an empty
        /// sequence rather than null. Enumerable.Empty returns a shared cached instance, so these
        /// defaults allocate nothing per object.
        /// </summary>
        private IEnumerable<Identity> _OwnedSpecialization = Enumerable.Empty<Identity>();
        /// <summary>
        /// The setter does no null check. Assigning null makes the getter return null, and a later
        /// foreach or LINQ call on it then throws.
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization
        {
            get => _OwnedSpecialization;
            set => _OwnedSpecialization = value;
        }
        /// <summary>
        /// The setter keeps the reference, not a copy. A caller's list that is changed later shows
        /// through here, and a deferred LINQ query is re-run on every enumeration.
        /// </summary>
        private IEnumerable<Identity> _OwnedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get => _OwnedFeatureMembership;
            set => _OwnedFeatureMembership = value;
        }
        /// <summary>
        /// Feature and OwnedFeature are stored separately; nothing here makes one contain the
        /// other.
        /// </summary>
        private IEnumerable<Identity> _Feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature
        {
            get => _Feature;
            set => _Feature = value;
        }
        private IEnumerable<Identity> _OwnedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature
        {
            get => _OwnedFeature;
            set => _OwnedFeature = value;
        }
        /// <summary>
        /// Input and Output are independent sequences. An Identity in both, or repeated in one, is
        /// kept exactly as given, because IEnumerable imposes no uniqueness.
        /// </summary>
        private IEnumerable<Identity> _Input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input
        {
            get => _Input;
            set => _Input = value;
        }
        private IEnumerable<Identity> _Output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output
        {
            get => _Output;
            set => _Output = value;
        }
        /// <summary>
        /// Left unset, this reads false, which cannot be told apart from an explicit false. The
        /// same holds for IsSufficient, IsConjugated, IsImpliedIncluded and IsLibraryElement.
        /// </summary>
        private bool _IsAbstract;
        public bool IsAbstract
        {
            get => _IsAbstract;
            set => _IsAbstract = value;
        }
        /// <summary>
        /// Inherited sequences are stored values, not computed from specializations. They change
        /// only when a caller assigns them.
        /// </summary>
        private IEnumerable<Identity> _InheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership
        {
            get => _InheritedMembership;
            set => _InheritedMembership = value;
        }
        private IEnumerable<Identity> _EndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature
        {
            get => _EndFeature;
            set => _EndFeature = value;
        }
        private IEnumerable<Identity> _OwnedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
        {
            get => _OwnedEndFeature;
            set => _OwnedEndFeature = value;
        }
        private bool _IsSufficient;
        public bool IsSufficient
        {
            get => _IsSufficient;
            set => _IsSufficient = value;
        }
        /// <summary>
        /// A single reference without a collection default. Left unset, it holds the default value
        /// of Identity, and IsConjugated is not tied to whether it is set.
        /// </summary>
        private Identity _OwnedConjugator;
        public Identity OwnedConjugator
        {
            get => _OwnedConjugator;
            set => _OwnedConjugator = value;
        }
        private bool _IsConjugated;
        public bool IsConjugated
        {
            get => _IsConjugated;
            set => _IsConjugated = value;
        }
        private IEnumerable<Identity> _InheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature
        {
            get => _InheritedFeature;
            set => _InheritedFeature = value;
        }
        /// <summary>
        /// Multiplicity is one Identity reference; its bounds, if any, are not held in this class.
        /// </summary>
        private Identity _Multiplicity;
        public Identity Multiplicity
        {
            get => _Multiplicity;
            set => _Multiplicity = value;
        }
        /// <summary>
        /// The union, intersection and differencing pairs each keep the Type and Owned sequences
        /// apart. Setting OwnedUnioning does not fill UnioningType.
        /// </summary>
        private IEnumerable<Identity> _UnioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType
        {
            get => _UnioningType;
            set => _UnioningType = value;
        }
        private IEnumerable<Identity> _OwnedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting
        {
            get => _OwnedIntersecting;
            set => _OwnedIntersecting = value;
        }
        private IEnumerable<Identity> _IntersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType
        {
            get => _IntersectingType;
            set => _IntersectingType = value;
        }
        private IEnumerable<Identity> _OwnedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
        {
            get => _OwnedUnioning;
            set => _OwnedUnioning = value;
        }
        private IEnumerable<Identity> _OwnedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining
        {
            get => _OwnedDisjoining;
            set => _OwnedDisjoining = value;
        }
        /// <summary>
        /// Kept separately from OwnedFeatureMembership. An entry present in only one of them is
        /// stored without complaint.
        /// </summary>
        private IEnumerable<Identity> _FeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership
        {
            get => _FeatureMembership;
            set => _FeatureMembership = value;
        }
        private IEnumerable<Identity> _DifferencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType
        {
            get => _DifferencingType;
            set => _DifferencingType = value;
        }
        private IEnumerable<Identity> _OwnedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
        {
            get => _OwnedDifferencing;
            set => _OwnedDifferencing = value;
        }
        private IEnumerable<Identity> _DirectedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature
        {
            get => _DirectedFeature;
            set => _DirectedFeature = value;
        }
        /// <summary>
        /// Membership is not assembled from OwnedMembership and ImportedMembership. Each of the
        /// three sequences holds only what was assigned to it.
        /// </summary>
        private IEnumerable<Identity> _Membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership
        {
            get => _Membership;
            set => _Membership = value;
        }
        private IEnumerable<Identity> _OwnedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
        {
            get => _OwnedImport;
            set => _OwnedImport = value;
        }
        private IEnumerable<Identity> _Member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member
        {
            get => _Member;
            set => _Member = value;
        }
        private IEnumerable<Identity> _OwnedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
        {
            get => _OwnedMember;
            set => _OwnedMember = value;
        }
        private IEnumerable<Identity> _OwnedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
        {
            get => _OwnedMembership;
            set => _OwnedMembership = value;
        }
        private IEnumerable<Identity> _ImportedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
        {
            get => _ImportedMembership;
            set => _ImportedMembership = value;
        }
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate
        /// values. If only Owner is set, the other three stay at their defaults.
        /// </summary>
        private Identity _OwningMembership;
        public Identity OwningMembership
        {
            get => _OwningMembership;
            set => _OwningMembership = value;
        }
        private Identity _OwningRelationship;
        public Identity OwningRelationship
        {
            get => _OwningRelationship;
            set => _OwningRelationship = value;
        }
        private Identity _OwningNamespace;
        public Identity OwningNamespace
        {
            get => _OwningNamespace;
            set => _OwningNamespace = value;
        }
        /// <summary>
        /// ElementId is a plain string that defaults to null. The class does not override Equals,
        /// so two instances with the same ElementId are still unequal objects.
        /// </summary>
        private string _ElementId;
        public string ElementId
        {
            get => _ElementId;
            set => _ElementId = value;
        }
        /// <summary>
        /// OwnedRelationship and OwnedElement are independent sequences; assigning one leaves the
        /// other as it was.
        /// </summary>
        private IEnumerable<Identity> _OwnedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship
        {
            get => _OwnedRelationship;
            set => _OwnedRelationship = value;
        }
        private Identity _Owner;
        public Identity Owner
        {
            get => _Owner;
            set => _Owner = value;
        }
        private IEnumerable<Identity> _OwnedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement
        {
            get => _OwnedElement;
            set => _OwnedElement = value;
        }
        /// <summary>
        /// Documentation and OwnedAnnotation are separate sequences; an annotation added to one is
        /// not reflected in the other.
        /// </summary>
        private IEnumerable<Identity> _Documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
        {
            get => _Documentation;
            set => _Documentation = value;
        }
        private IEnumerable<Identity> _OwnedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
        {
            get => _OwnedAnnotation;
            set => _OwnedAnnotation = value;
        }
        private IEnumerable<Identity> _TextualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
        {
            get => _TextualRepresentation;
            set => _TextualRepresentation = value;
        }
        /// <summary>
        /// Unlike the other sequences, AliasIds holds raw strings rather than Identity values, so
        /// aliases are not resolved to elements here.
        /// </summary>
        private IEnumerable<string> _AliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds
        {
            get => _AliasIds;
            set => _AliasIds = value;
        }
        /// <summary>
        /// DeclaredShortName and ShortName are stored separately; setting one does not fill the
        /// other.
        /// </summary>
        private string _DeclaredShortName;
        public string DeclaredShortName
        {
            get => _DeclaredShortName;
            set => _DeclaredShortName = value;
        }
        /// <summary>
        /// DeclaredName and Name are independent. A DTO with only DeclaredName set still reads Name
        /// as null.
        /// </summary>
        private string _DeclaredName;
        public string DeclaredName
        {
            get => _DeclaredName;
            set => _DeclaredName = value;
        }
        private string _ShortName;
        public string ShortName
        {
            get => _ShortName;
            set => _ShortName = value;
        }
        private string _Name;
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }
        /// <summary>
        /// QualifiedName is not built from Name and the owner. It stays null unless a caller
        /// assigns it, even when both of those are set.
        /// </summary>
        private string _QualifiedName;
        public string QualifiedName
        {
            get => _QualifiedName;
            set => _QualifiedName = value;
        }
        private bool _IsImpliedIncluded;
        public bool IsImpliedIncluded
        {
            get => _IsImpliedIncluded;
            set => _IsImpliedIncluded = value;
        }
        private bool _IsLibraryElement;
        public bool IsLibraryElement
        {
            get => _IsLibraryElement;
            set => _IsLibraryElement = value;
        }
        /// <summary>
        /// OwnedSubclassification is held apart from OwnedSpecialization, so the same Identity can
        /// appear in both or in only one.
        /// </summary>
        private IEnumerable<Identity> _OwnedSubclassification = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubclassification
        {
            get => _OwnedSubclassification;
            set => _OwnedSubclassification = value;
        }
    }
}
