/*
 * Holds the data of one annotating element as a flat set of get/set properties, each backed by its
 * own private field. References to other elements are kept as Identity values, alone or in
 * sequences, rather than as links to other objects. Sequence fields start as empty enumerables,
 * string fields start as null and both flags start as false. No property validates, copies or
 * derives anything, so values can be set in any order and each read returns exactly what was last
 * written.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoAnnotatingElement : IDtoBase
    {
        private Identity _owningMembership;
        private Identity _owningRelationship;
        private Identity _owningNamespace;
        private string _elementId;
        /// <summary>
        /// Each sequence field in this class starts as an empty enumerable, so a caller can
        /// enumerate any of them on a fresh instance without first checking for null.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        private Identity _owner;
        private System.Collections.Generic.IEnumerable<Identity> _ownedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _documentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<string> _aliasIds = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// String fields have no initializer, so they read as null until set, which keeps an unset
        /// name distinguishable from one set to an empty string.
        /// </summary>
        private string _declaredShortName;
        private string _declaredName;
        private string _shortName;
        private string _name;
        private string _qualifiedName;
        /// <summary>
        /// Both flags read as false when a caller never sets them.
        /// </summary>
        private bool _isImpliedIncluded;
        private bool _isLibraryElement;
        private System.Collections.Generic.IEnumerable<Identity> _annotatedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedAnnotatingRelationship = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Unlike the owned annotating relationships above, which form a sequence, the owning one
        /// is a single Identity and starts at that type's default value.
        /// </summary>
        private Identity _owningAnnotatingRelationship;
        private System.Collections.Generic.IEnumerable<Identity> _annotation = System.Linq.Enumerable.Empty<Identity>();
        public Identity OwningMembership
        {
            get { return this._owningMembership; }
            set { this._owningMembership = value; }
        }
        public Identity OwningRelationship
        {
            get { return this._owningRelationship; }
            set { this._owningRelationship = value; }
        }
        public Identity OwningNamespace
        {
            get { return this._owningNamespace; }
            set { this._owningNamespace = value; }
        }
        public string ElementId
        {
            get { return this._elementId; }
            set { this._elementId = value; }
        }
        /// <summary>
        /// The setter stores the given sequence reference as is, with no copy and no null check.
        /// Later changes to the source collection therefore show up when this property is read, and
        /// assigning null replaces the empty default.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get { return this._ownedRelationship; }
            set { this._ownedRelationship = value; }
        }
        /// <summary>
        /// Stored on its own next to OwningNamespace, OwningRelationship and OwningMembership, and
        /// nothing in this class keeps these four in step.
        /// </summary>
        public Identity Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get { return this._ownedElement; }
            set { this._ownedElement = value; }
        }
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get { return this._documentation; }
            set { this._documentation = value; }
        }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get { return this._ownedAnnotation; }
            set { this._ownedAnnotation = value; }
        }
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get { return this._textualRepresentation; }
            set { this._textualRepresentation = value; }
        }
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get { return this._aliasIds; }
            set { this._aliasIds = value; }
        }
        public string DeclaredShortName
        {
            get { return this._declaredShortName; }
            set { this._declaredShortName = value; }
        }
        public string DeclaredName
        {
            get { return this._declaredName; }
            set { this._declaredName = value; }
        }
        public string ShortName
        {
            get { return this._shortName; }
            set { this._shortName = value; }
        }
        /// <summary>
        /// Held as a plain value rather than computed from DeclaredName; likewise ShortName is not
        /// computed from DeclaredShortName.
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// Not built from OwningNamespace or Name here; it is whatever text was last assigned.
        /// </summary>
        public string QualifiedName
        {
            get { return this._qualifiedName; }
            set { this._qualifiedName = value; }
        }
        public bool IsImpliedIncluded
        {
            get { return this._isImpliedIncluded; }
            set { this._isImpliedIncluded = value; }
        }
        public bool IsLibraryElement
        {
            get { return this._isLibraryElement; }
            set { this._isLibraryElement = value; }
        }
        /// <summary>
        /// A sequence in this class, whereas the annotation DTO keeps its annotated element as a
        /// single Identity, so mapping between the two needs to pick or gather values.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> AnnotatedElement
        {
            get { return this._annotatedElement; }
            set { this._annotatedElement = value; }
        }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotatingRelationship
        {
            get { return this._ownedAnnotatingRelationship; }
            set { this._ownedAnnotatingRelationship = value; }
        }
        public Identity OwningAnnotatingRelationship
        {
            get { return this._owningAnnotatingRelationship; }
            set { this._owningAnnotatingRelationship = value; }
        }
        public System.Collections.Generic.IEnumerable<Identity> Annotation
        {
            get { return this._annotation; }
            set { this._annotation = value; }
        }
    }
}
