/*
 * Holds one record as a mutable set of getter and setter pairs over private fields, with no logic
 * beyond storing and returning what is assigned. Links to other records are Identity values,
 * either single or in IEnumerable sequences, so related records are referred to rather than
 * nested. Sequence fields start as empty enumerables, strings start null, bools start false, and
 * Identity fields start at the Identity default. A fresh instance can therefore be enumerated
 * without null checks until a caller assigns null. No call order is required, and any property can
 * be set or read at any time.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Declares IDtoBase, as do the other two classes in this namespace, so code written against
    /// that interface can hold an instance of any of them.
    /// </summary>
    public class DtoDependency:IDtoBase
    {
        /// <summary>
        /// AliasIds is the only sequence of plain strings rather than Identity. The setter keeps
        /// the reference it is given, so a lazily evaluated query assigned here runs again on each
        /// enumeration, and later changes to a list passed in show through.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds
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
        /// Client and Supplier are separate Identity sequences. Nothing here links their lengths or
        /// checks for overlap, so any pairing between them is left to the code that fills them.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Client
        {
            get
            {
                return _client;
            }
            set
            {
                _client = value;
            }
        }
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
        /// Documentation, OwnedAnnotation and TextualRepresentation are independent sequences, and
        /// an Identity put in one is not added to any other by this class.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Documentation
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
        /// <summary>
        /// ElementId is a plain string with no format check. It is null on a new instance, so code
        /// that keys records by it must set it first.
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
        /// <summary>
        /// IsImplied, IsImpliedIncluded and IsLibraryElement are independent bools that default to
        /// false, and none is derived from another.
        /// </summary>
        public bool IsImplied
        {
            get
            {
                return _isImplied;
            }
            set
            {
                _isImplied = value;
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
        /// Name, ShortName and QualifiedName are stored apart from DeclaredName and
        /// DeclaredShortName. None is computed from the others, so each must be assigned on its own
        /// if it is wanted.
        /// </summary>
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
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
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
        /// <summary>
        /// OwnedElement, OwnedRelatedElement and OwnedRelationship are kept side by side with no
        /// cross-check, so one Identity may appear in several of them or in none.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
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
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement
        {
            get
            {
                return _ownedRelatedElement;
            }
            set
            {
                _ownedRelatedElement = value;
            }
        }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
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
        /// Owner and the four Owning references each hold one Identity rather than a sequence. If
        /// never set, they keep the Identity default.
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
        public Identity OwningRelatedElement
        {
            get
            {
                return _owningRelatedElement;
            }
            set
            {
                _owningRelatedElement = value;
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
        /// <summary>
        /// RelatedElement, Source and Target are filled independently, and no code here keeps
        /// Source and Target consistent with RelatedElement.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> RelatedElement
        {
            get
            {
                return _relatedElement;
            }
            set
            {
                _relatedElement = value;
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
        public System.Collections.Generic.IEnumerable<Identity> Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }
        public System.Collections.Generic.IEnumerable<Identity> Supplier
        {
            get
            {
                return _supplier;
            }
            set
            {
                _supplier = value;
            }
        }
        public System.Collections.Generic.IEnumerable<Identity> Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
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
        /// The bool and string fields have no initializer and rely on the language defaults, false
        /// and null.
        /// </summary>
        private bool _isImplied;
        private bool _isImpliedIncluded;
        private bool _isLibraryElement;
        private string _elementId;
        private string _declaredName;
        private string _declaredShortName;
        private string _shortName;
        private string _name;
        private string _qualifiedName;
        /// <summary>
        /// Each sequence field starts as Enumerable.Empty, so reading it before any set yields zero
        /// items instead of a null reference. Assigning null through a setter replaces that empty
        /// value, and readers then get null.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _relatedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _target = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _source = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _documentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<string> _aliasIds = System.Linq.Enumerable.Empty<string>();
        private System.Collections.Generic.IEnumerable<Identity> _client = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _supplier = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The Identity fields have no initializer and hold default(Identity) until a setter runs.
        /// </summary>
        private Identity _owningRelatedElement;
        private Identity _owningMembership;
        private Identity _owningRelationship;
        private Identity _owningNamespace;
        private Identity _owner;
    }
}
