/*
 * Stores one record as a flat set of getter and setter pairs over private fields, with no
 * computation, validation or events. Its members match DtoDependency above, except that Client and
 * Supplier are absent and DifferencingType and TypeDifferenced are added as single Identity
 * references. Sequences default to empty enumerables, while strings, bools and Identity values
 * take the language defaults. Callers may set and read properties in any order, and a setter
 * replaces the stored value outright.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase, so it can be passed where that interface is expected, like the two
    /// sibling classes here.
    /// </summary>
    public class DtoDifferencing:IDtoBase
    {
        /// <summary>
        /// The setter stores the caller's sequence reference as is. A List assigned here and
        /// changed later is seen changed through this getter, and a deferred LINQ query is
        /// evaluated again on each enumeration.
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
        /// ElementId carries no default and no format rule. It is null until assigned.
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
        /// DifferencingType and TypeDifferenced are two independent Identity values. The setters do
        /// not compare them or require either to be set.
        /// </summary>
        public Identity DifferencingType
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
        /// <summary>
        /// The three flags default to false and are set only by callers, with nothing here keeping
        /// them in step.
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
        /// Name is not derived from DeclaredName, and QualifiedName is not built from either. Each
        /// string holds only what was last assigned, or null.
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
        /// <summary>
        /// The owned sequences are stored without checks, so duplicates and overlaps between
        /// OwnedElement, OwnedRelatedElement and OwnedRelationship are kept as given.
        /// </summary>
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
        /// The single ownership references are stored independently. Setting Owner does not update
        /// OwningNamespace or the others.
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
        /// <summary>
        /// Source, Target and RelatedElement are each replaced wholesale by their setters, and no
        /// element-level add or remove exists on this class.
        /// </summary>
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
        /// TypeDifferenced is declared last among the properties, but its field sits with the other
        /// Identity fields at the end of the class.
        /// </summary>
        public Identity TypeDifferenced
        {
            get
            {
                return _typeDifferenced;
            }
            set
            {
                _typeDifferenced = value;
            }
        }
        /// <summary>
        /// Value-type and string fields use the language defaults because they have no initializer.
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
        /// Every sequence field begins as Enumerable.Empty of its element type, so a fresh instance
        /// gives zero items on enumeration. This holds only until a setter assigns null.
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
        /// <summary>
        /// The Identity fields, including _typeDifferenced and _differencingType, have no
        /// initializer and hold default(Identity) until assigned.
        /// </summary>
        private Identity _owningRelatedElement;
        private Identity _owningMembership;
        private Identity _owningRelationship;
        private Identity _owningNamespace;
        private Identity _owner;
        private Identity _typeDifferenced;
        private Identity _differencingType;
    }
}
