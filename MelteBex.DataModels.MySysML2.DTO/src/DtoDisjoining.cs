/*
 * Keeps one record in memory as plain properties backed by private fields, with each getter
 * returning and each setter overwriting a single field. Its shape matches DtoDifferencing above,
 * but DifferencingType and TypeDifferenced are replaced by DisjoiningType and TypeDisjoined, and
 * OwningType is added. All three of these are single Identity references. Sequence properties
 * start as empty enumerables, and strings, bools and Identity values start at the language
 * defaults. Nothing ties one property to another, so any subset may be filled in any order.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// The IDtoBase declaration lets this class be handled through the same interface as the two
    /// classes above.
    /// </summary>
    public class DtoDisjoining:IDtoBase
    {
        /// <summary>
        /// AliasIds holds strings, while the other sequences here hold Identity. The stored
        /// reference is the caller's own, so later changes to a mutable collection passed in are
        /// visible through the getter.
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
        /// ElementId is an unchecked string, and a new instance returns null for it until it is
        /// set.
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
        /// DisjoiningType, TypeDisjoined and OwningType are three separate Identity fields.
        /// Assigning one leaves the others unchanged, and none is required.
        /// </summary>
        public Identity DisjoiningType
        {
            get
            {
                return _disjoiningType;
            }
            set
            {
                _disjoiningType = value;
            }
        }
        /// <summary>
        /// The bool flags start false and change only through their setters.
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
        /// Name, ShortName and QualifiedName are independent of the declared names. No value is
        /// derived, so an unset one reads as null even when DeclaredName is filled.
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
        /// <summary>
        /// OwnedRelationship and the other owned sequences accept any sequence, including one with
        /// repeated Identity entries, and keep it unchanged.
        /// </summary>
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
        /// Owner, the Owning references and OwningType are each set separately. Changing one does
        /// not update the others.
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
        /// <summary>
        /// OwningType has no counterpart in the two classes above, so code that copies between
        /// these DTOs has no matching source or target for it.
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
        /// Source and Target are replaced as whole sequences. Without a setter call, they keep
        /// their initial empty value.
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
        /// TypeDisjoined is stored and returned exactly as assigned, with no check against
        /// DisjoiningType.
        /// </summary>
        public Identity TypeDisjoined
        {
            get
            {
                return _typeDisjoined;
            }
            set
            {
                _typeDisjoined = value;
            }
        }
        /// <summary>
        /// Bool and string fields rely on the language defaults, false and null. _declaredShortName
        /// is declared before _declaredName here, which does not affect behavior.
        /// </summary>
        private bool _isImplied;
        private bool _isImpliedIncluded;
        private bool _isLibraryElement;
        private string _elementId;
        private string _declaredShortName;
        private string _declaredName;
        private string _shortName;
        private string _name;
        private string _qualifiedName;
        /// <summary>
        /// Each sequence field is initialized with Enumerable.Empty, so reading it before
        /// assignment yields zero items rather than throwing. A setter that is given null
        /// overwrites this value.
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
        /// The eight Identity fields, including the three specific to this class, have no
        /// initializer and hold default(Identity) until a setter runs.
        /// </summary>
        private Identity _owningRelatedElement;
        private Identity _owningMembership;
        private Identity _owningRelationship;
        private Identity _owningNamespace;
        private Identity _owner;
        private Identity _typeDisjoined;
        private Identity _disjoiningType;
        private Identity _owningType;
    }
}
