/*
 * Stores one record's values as a flat set of independent properties. Each property reads and
 * writes a private field declared at the end of the class, with no validation, events or computed
 * members. Single references are held as Identity values and lists of references as
 * IEnumerable<Identity>, alongside strings and booleans. Sequence fields start as empty sequences,
 * so a new instance can be enumerated at once. Single-reference and string fields hold their
 * default until assigned. Because nothing links one property to another, the caller filling an
 * instance decides whether related values agree.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// With no constructor declared, new DtoCrossSubsetting() runs only the field initializers, and
    /// an object initializer then overwrites whichever properties it names.
    /// </summary>
    public class DtoCrossSubsetting : IDtoBase
    {
        /// <summary>
        /// SubsettedFeature and SubsettingFeature are separate slots; setting one never fills the
        /// other or CrossedFeature/CrossingFeature below, so a reader must not expect them to
        /// mirror each other.
        /// </summary>
        public Identity SubsettedFeature
        {
            get => _SubsettedFeature;
            set
            {
                _SubsettedFeature = value;
            }
        }
        
        public Identity SubsettingFeature
        {
            get => _SubsettingFeature;
            set
            {
                _SubsettingFeature = value;
            }
        }
        
        public Identity OwningFeature
        {
            get => _OwningFeature;
            set
            {
                _OwningFeature = value;
            }
        }
        
        public Identity OwningType
        {
            get => _OwningType;
            set
            {
                _OwningType = value;
            }
        }
        
        /// <summary>
        /// General and Specific are also stored independently of SubsettedFeature and
        /// SubsettingFeature; for example, after SubsettedFeature = a, General still returns
        /// whatever it held before (its default on a new instance).
        /// </summary>
        public Identity General
        {
            get => _General;
            set
            {
                _General = value;
            }
        }
        
        public Identity Specific
        {
            get => _Specific;
            set
            {
                _Specific = value;
            }
        }
        
        /// <summary>
        /// The setter keeps the given reference as is, with no copy or null check: a List passed in
        /// stays shared, so later Add calls on that list show up here, and a deferred LINQ query is
        /// re-run each time the sequence is enumerated.
        /// </summary>
        public IEnumerable<Identity> RelatedElement
        {
            get => _RelatedElement;
            set
            {
                _RelatedElement = value;
            }
        }
        
        public IEnumerable<Identity> Target
        {
            get => _Target;
            set
            {
                _Target = value;
            }
        }
        
        /// <summary>
        /// Source and Target are not merged into RelatedElement; each of the three returns only
        /// what was assigned to it.
        /// </summary>
        public IEnumerable<Identity> Source
        {
            get => _Source;
            set
            {
                _Source = value;
            }
        }
        
        public Identity OwningRelatedElement
        {
            get => _OwningRelatedElement;
            set
            {
                _OwningRelatedElement = value;
            }
        }
        
        public IEnumerable<Identity> OwnedRelatedElement
        {
            get => _OwnedRelatedElement;
            set
            {
                _OwnedRelatedElement = value;
            }
        }
        
        /// <summary>
        /// Boolean flags start false, so an instance never filled in reads as not implied.
        /// </summary>
        public bool IsImplied
        {
            get => _IsImplied;
            set
            {
                _IsImplied = value;
            }
        }
        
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
        /// ElementId is stored as any string given, including empty; no format or uniqueness check
        /// happens here.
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
        
        public IEnumerable<string> AliasIds
        {
            get => _AliasIds;
            set
            {
                _AliasIds = value;
            }
        }
        
        /// <summary>
        /// Declared and plain name forms are four separate strings; Name is not derived from
        /// DeclaredName, nor ShortName from DeclaredShortName, so each must be set explicitly.
        /// </summary>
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
        
        public string Name
        {
            get => _Name;
            set
            {
                _Name = value;
            }
        }
        
        /// <summary>
        /// QualifiedName is likewise stored as given, not built from Name or OwningNamespace.
        /// </summary>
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
        
        public Identity CrossedFeature
        {
            get => _CrossedFeature;
            set
            {
                _CrossedFeature = value;
            }
        }
        
        public Identity CrossingFeature
        {
            get => _CrossingFeature;
            set
            {
                _CrossingFeature = value;
            }
        }
        
        /// <summary>
        /// Single-reference fields have no initializer, so a new instance returns each one's
        /// default until its setter runs.
        /// </summary>
        private Identity? _SubsettedFeature;
        private Identity? _SubsettingFeature;
        private Identity? _OwningFeature;
        private Identity? _OwningType;
        private Identity? _General;
        private Identity? _Specific;
        /// <summary>
        /// Sequence fields start as Enumerable.Empty, which is why a fresh instance's
        /// RelatedElement.Count() is 0 instead of failing on a missing sequence.
        /// </summary>
        private IEnumerable<Identity> _RelatedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Target = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Source = Enumerable.Empty<Identity>();
        private Identity? _OwningRelatedElement;
        private IEnumerable<Identity> _OwnedRelatedElement = Enumerable.Empty<Identity>();
        private bool _IsImplied;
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
        /// <summary>
        /// AliasIds is the only sequence of strings rather than Identity values, and it starts
        /// empty as well.
        /// </summary>
        private IEnumerable<string> _AliasIds = Enumerable.Empty<string>();
        private string? _DeclaredShortName;
        private string? _DeclaredName;
        private string? _ShortName;
        private string? _Name;
        private string? _QualifiedName;
        private bool _IsImpliedIncluded;
        private bool _IsLibraryElement;
        private Identity? _CrossedFeature;
        private Identity? _CrossingFeature;
    }
}
