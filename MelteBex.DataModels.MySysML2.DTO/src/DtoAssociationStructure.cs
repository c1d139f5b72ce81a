/*
 * Holds the data for one association-structure element as plain fields, each paired with a public
 * property whose getter returns the field and whose setter overwrites it, with no validation,
 * events or computed values. Links to other elements are held only as values of type Identity,
 * either a single value or a sequence of them, while names and identifiers are strings and the
 * remaining attributes are flags. Sequence members start as empty sequences, single Identity
 * members and strings start as null, and flags start as false, so a new instance can be enumerated
 * without null checks until a caller assigns something else. No member reads or updates another,
 * so fields may be assigned in any order and the class keeps no consistency between related
 * members.
 */
using MelteBex.DataModels.MySysML2.DTO;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and declares no constructor, so the default parameterless constructor
    /// runs the field initializers below and does nothing more.
    /// </summary>
    public class DtoAssociationStructure : IDtoBase
    {
				// An empty (but never to NULL set) which will be returned from empty properties instead of NULL
        private System.Collections.Generic.IEnumerable<Identity> _relatedType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Single-valued references such as this one have no initializer and stay null until
        /// assigned; unlike the sequence fields, readers must check them for null before use.
        /// </summary>
        private Identity _sourceType; 
        /// <summary>
        /// Enumerable.Empty returns one shared empty instance per element type, so every unassigned
        /// Identity sequence in this class refers to the same object; compare these members by
        /// content, not by reference, and add items by assigning a new sequence through the
        /// property.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _targetType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _associationEnd = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedSubclassification = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _relatedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _target = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _source = System.Linq.Enumerable.Empty<Identity>();
        private Identity _owningRelatedElement; 
        private System.Collections.Generic.IEnumerable<Identity> _ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Flags rely on the bool default of false and have no separate unset state, so reading
        /// false cannot tell an explicit false from a value that was never assigned.
        /// </summary>
        private bool _isImplied;  
        private System.Collections.Generic.IEnumerable<Identity> _ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _feature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _input = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _output = System.Linq.Enumerable.Empty<Identity>();
        private bool _isAbstract;  
        private System.Collections.Generic.IEnumerable<Identity> _inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _endFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        private bool _isSufficient;  
        private Identity _ownedConjugator; 
        private bool _isConjugated;  
        private System.Collections.Generic.IEnumerable<Identity> _inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        private Identity _multiplicity; 
        private System.Collections.Generic.IEnumerable<Identity> _unioningType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _intersectingType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _featureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _differencingType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _directedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _membership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedImport = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _member = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedMember = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _importedMembership = System.Linq.Enumerable.Empty<Identity>();
        private Identity _owningMembership; 
        private Identity _owningRelationship; 
        private Identity _owningNamespace; 
        /// <summary>
        /// ElementId has no initializer and is null on a new instance; nothing in this class
        /// creates, formats or checks it.
        /// </summary>
        private string _elementId;  
        private System.Collections.Generic.IEnumerable<Identity> _ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        private Identity _owner; 
        private System.Collections.Generic.IEnumerable<Identity> _ownedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _documentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the one sequence of strings rather than Identity values, and it follows the
        /// same empty-by-default rule as the other sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> _aliasIds = System.Linq.Enumerable.Empty<string>(); 
        /// <summary>
        /// The name strings are independent fields: setting DeclaredName or DeclaredShortName does
        /// not update Name, ShortName or QualifiedName, and none of them is derived from another
        /// here.
        /// </summary>
        private string _declaredShortName;  
        private string _declaredName;  
        private string _shortName;  
        private string _name;  
        private string _qualifiedName;  
        private bool _isImpliedIncluded;  
        private bool _isLibraryElement;  

        /// <summary>
        /// Returns the stored sequence itself, not a copy, so if a caller assigned a list and later
        /// changes that list, the changes show through this getter; an unassigned property yields
        /// the shared empty sequence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> RelatedType { 
            get {
                return _relatedType;
            }
            
            // Stores the assigned reference as is; assigning null replaces the empty default,
            // after which the getter returns null and enumerating the result throws.
            set {
                _relatedType = value;
            } 
        }


        /// <summary>
        /// SourceType is a single Identity while TargetType below is a sequence, so the two ends
        /// differ in shape and code that handles both has to treat them separately.
        /// </summary>
        public Identity SourceType { 
            get {
                return _sourceType;
            }
            
            // Overwrites any earlier value; nothing checks it against the contents of Source,
            // RelatedType or RelatedElement.
            set {
                _sourceType = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> TargetType { 
            get {
                return _targetType;
            }
            
            set {
                _targetType = value;
            } 
        }


        /// <summary>
        /// AssociationEnd is stored independently of EndFeature and OwnedEndFeature; setting one
        /// leaves the others as they were.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> AssociationEnd { 
            get {
                return _associationEnd;
            }
            
            set {
                _associationEnd = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedSubclassification { 
            get {
                return _ownedSubclassification;
            }
            
            set {
                _ownedSubclassification = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> RelatedElement { 
            get {
                return _relatedElement;
            }
            
            set {
                _relatedElement = value;
            } 
        }


        /// <summary>
        /// Target and Source are stored apart from TargetType, SourceType, RelatedType and
        /// RelatedElement; the class keeps no agreement between them, so whoever fills the object
        /// decides whether they match.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Target { 
            get {
                return _target;
            }
            
            set {
                _target = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> Source { 
            get {
                return _source;
            }
            
            set {
                _source = value;
            } 
        }


        /// <summary>
        /// OwningRelatedElement and OwnedRelatedElement are separate fields with no back-link
        /// upkeep: setting one side never changes the other, either here or on the element the
        /// Identity refers to.
        /// </summary>
        public Identity OwningRelatedElement { 
            get {
                return _owningRelatedElement;
            }
            
            set {
                _owningRelatedElement = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement { 
            get {
                return _ownedRelatedElement;
            }
            
            set {
                _ownedRelatedElement = value;
            } 
        }


        /// <summary>
        /// Getter and setter only read and write the backing flag, so the default of false holds
        /// until a value is assigned.
        /// </summary>
        public bool IsImplied { 
            get {
                return _isImplied;
            }
            
            set {
                _isImplied = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { 
            get {
                return _ownedSpecialization;
            }
            
            set {
                _ownedSpecialization = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { 
            get {
                return _ownedFeatureMembership;
            }
            
            set {
                _ownedFeatureMembership = value;
            } 
        }


        /// <summary>
        /// Feature and OwnedFeature are kept separately; nothing here ensures that an entry in
        /// OwnedFeature also appears in Feature, or that InheritedFeature and DirectedFeature
        /// relate to either.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Feature { 
            get {
                return _feature;
            }
            
            set {
                _feature = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { 
            get {
                return _ownedFeature;
            }
            
            set {
                _ownedFeature = value;
            } 
        }


        /// <summary>
        /// Input and Output are independent sequences; an Identity may appear in both, in neither,
        /// or more than once, since sequences are stored without duplicate checks.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Input { 
            get {
                return _input;
            }
            
            set {
                _input = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> Output { 
            get {
                return _output;
            }
            
            set {
                _output = value;
            } 
        }


        public bool IsAbstract { 
            get {
                return _isAbstract;
            }
            
            set {
                _isAbstract = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { 
            get {
                return _inheritedMembership;
            }
            
            set {
                _inheritedMembership = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> EndFeature { 
            get {
                return _endFeature;
            }
            
            set {
                _endFeature = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { 
            get {
                return _ownedEndFeature;
            }
            
            set {
                _ownedEndFeature = value;
            } 
        }


        public bool IsSufficient { 
            get {
                return _isSufficient;
            }
            
            set {
                _isSufficient = value;
            } 
        }


        /// <summary>
        /// OwnedConjugator is single-valued and independent of IsConjugated below: setting one
        /// neither sets nor clears the other.
        /// </summary>
        public Identity OwnedConjugator { 
            get {
                return _ownedConjugator;
            }
            
            set {
                _ownedConjugator = value;
            } 
        }


        public bool IsConjugated { 
            get {
                return _isConjugated;
            }
            
            set {
                _isConjugated = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { 
            get {
                return _inheritedFeature;
            }
            
            set {
                _inheritedFeature = value;
            } 
        }


        /// <summary>
        /// Multiplicity holds at most one Identity and is null when none has been assigned.
        /// </summary>
        public Identity Multiplicity { 
            get {
                return _multiplicity;
            }
            
            set {
                _multiplicity = value;
            } 
        }


        /// <summary>
        /// The unioning, intersecting and differencing members each pair an owned sequence with a
        /// type sequence; both halves are stored and returned separately with no link between them.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> UnioningType { 
            get {
                return _unioningType;
            }
            
            set {
                _unioningType = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { 
            get {
                return _ownedIntersecting;
            }
            
            set {
                _ownedIntersecting = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> IntersectingType { 
            get {
                return _intersectingType;
            }
            
            set {
                _intersectingType = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { 
            get {
                return _ownedUnioning;
            }
            
            set {
                _ownedUnioning = value;
            } 
        }


        /// <summary>
        /// OwnedDisjoining is a plain stored sequence and has no counterpart member in this class.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { 
            get {
                return _ownedDisjoining;
            }
            
            set {
                _ownedDisjoining = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { 
            get {
                return _featureMembership;
            }
            
            set {
                _featureMembership = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> DifferencingType { 
            get {
                return _differencingType;
            }
            
            set {
                _differencingType = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { 
            get {
                return _ownedDifferencing;
            }
            
            set {
                _ownedDifferencing = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { 
            get {
                return _directedFeature;
            }
            
            set {
                _directedFeature = value;
            } 
        }


        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership, InheritedMembership and
        /// FeatureMembership are all separate stored sequences; none is computed from the others,
        /// so a consumer wanting a combined view has to merge them itself.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership { 
            get {
                return _membership;
            }
            
            set {
                _membership = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedImport { 
            get {
                return _ownedImport;
            }
            
            set {
                _ownedImport = value;
            } 
        }


        /// <summary>
        /// Member and OwnedMember are stored apart from the membership sequences, so they can
        /// disagree with those if filled inconsistently.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Member { 
            get {
                return _member;
            }
            
            set {
                _member = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedMember { 
            get {
                return _ownedMember;
            }
            
            set {
                _ownedMember = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { 
            get {
                return _ownedMembership;
            }
            
            set {
                _ownedMembership = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { 
            get {
                return _importedMembership;
            }
            
            set {
                _importedMembership = value;
            } 
        }


        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are independent single
        /// references; assigning one never fills in the others, and each stays null until set.
        /// </summary>
        public Identity OwningMembership { 
            get {
                return _owningMembership;
            }
            
            set {
                _owningMembership = value;
            } 
        }


        public Identity OwningRelationship { 
            get {
                return _owningRelationship;
            }
            
            set {
                _owningRelationship = value;
            } 
        }


        public Identity OwningNamespace { 
            get {
                return _owningNamespace;
            }
            
            set {
                _owningNamespace = value;
            } 
        }


        /// <summary>
        /// Returns whatever string was last assigned, including null or an empty string, without
        /// trimming or checking.
        /// </summary>
        public string ElementId { 
            get {
                return _elementId;
            }
            
            set {
                _elementId = value;
            } 
        }


        /// <summary>
        /// Stored as given; nothing here derives OwnedElement from OwnedRelationship or the
        /// reverse.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { 
            get {
                return _ownedRelationship;
            }
            
            set {
                _ownedRelationship = value;
            } 
        }


        public Identity Owner { 
            get {
                return _owner;
            }
            
            set {
                _owner = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedElement { 
            get {
                return _ownedElement;
            }
            
            set {
                _ownedElement = value;
            } 
        }


        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation hold Identity values only; no
        /// text body is kept in this class.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Documentation { 
            get {
                return _documentation;
            }
            
            set {
                _documentation = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { 
            get {
                return _ownedAnnotation;
            }
            
            set {
                _ownedAnnotation = value;
            } 
        }


        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { 
            get {
                return _textualRepresentation;
            }
            
            set {
                _textualRepresentation = value;
            } 
        }


        /// <summary>
        /// Typed as IEnumerable&lt;string&gt;, so callers cannot add an alias through this property
        /// and must assign a whole new sequence instead.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds { 
            get {
                return _aliasIds;
            }
            
            // Like the Identity sequence setters, this keeps the reference it receives, so
            // assigning null makes the getter return null.
            set {
                _aliasIds = value;
            } 
        }


        /// <summary>
        /// DeclaredShortName is kept apart from ShortName; reading ShortName never falls back to
        /// this value.
        /// </summary>
        public string DeclaredShortName { 
            get {
                return _declaredShortName;
            }
            
            set {
                _declaredShortName = value;
            } 
        }


        public string DeclaredName { 
            get {
                return _declaredName;
            }
            
            set {
                _declaredName = value;
            } 
        }


        public string ShortName { 
            get {
                return _shortName;
            }
            
            set {
                _shortName = value;
            } 
        }


        /// <summary>
        /// Name is not computed from DeclaredName here; if both should be equal, the caller has to
        /// set both.
        /// </summary>
        public string Name { 
            get {
                return _name;
            }
            
            set {
                _name = value;
            } 
        }


        /// <summary>
        /// Stored verbatim; the class neither builds it from OwningNamespace and Name nor checks
        /// its format.
        /// </summary>
        public string QualifiedName { 
            get {
                return _qualifiedName;
            }
            
            set {
                _qualifiedName = value;
            } 
        }


        /// <summary>
        /// A stored flag with the false default; no other member of this class reads it or changes
        /// because of it.
        /// </summary>
        public bool IsImpliedIncluded { 
            get {
                return _isImpliedIncluded;
            }
            
            set {
                _isImpliedIncluded = value;
            } 
        }


        /// <summary>
        /// A plain stored flag; nothing in this class looks at ownership or QualifiedName to decide
        /// it, so it stays false unless a caller sets it.
        /// </summary>
        public bool IsLibraryElement { 
            get {
                return _isLibraryElement;
            }
            
            // Overwrites the flag with no side effects, matching every other setter in this class.
            set {
                _isLibraryElement = value;
            } 
        }
     
    }
}
