/*
 * Carries the data of one annotation as flat get/set properties over private fields. It combines
 * general element data, such as names and ownership, with relationship data, such as source,
 * target and related elements, and with the annotation's own links to its annotating and annotated
 * elements. Every link to another element is an Identity or a sequence of them, so the object
 * holds no references to other DTOs. Sequence fields start empty, strings start null and all three
 * flags start false. Properties neither validate nor derive values, so related members are kept
 * consistent only by whoever fills the object.
 */
namespace MelteBex.DataModels.MySysML2.DTO;

public class DtoAnnotation : IDtoBase
{
    /// <summary>
    /// Related elements, targets and sources are three separate sequences. Filling Source and
    /// Target adds nothing to RelatedElement, and setting RelatedElement leaves the other two
    /// unchanged.
    /// </summary>
    private System.Collections.Generic.IEnumerable<Identity> _relatedElement = System.Linq.Enumerable.Empty<Identity>();
    private System.Collections.Generic.IEnumerable<Identity> _target = System.Linq.Enumerable.Empty<Identity>();
    private System.Collections.Generic.IEnumerable<Identity> _source = System.Linq.Enumerable.Empty<Identity>();
    /// <summary>
    /// A single owning element sits beside the sequence of owned related elements. Unlike the
    /// sequences, this field has no initializer and starts at the default value of Identity.
    /// </summary>
    private Identity _owningRelatedElement;
    private System.Collections.Generic.IEnumerable<Identity> _ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();
    /// <summary>
    /// Defaults to false and is separate from IsImpliedIncluded further down, so setting one does
    /// not touch the other.
    /// </summary>
    private bool _isImplied;
    private Identity _owningMembership;
    private Identity _owningRelationship;
    private Identity _owningNamespace;
    private string _elementId;
    private System.Collections.Generic.IEnumerable<Identity> _ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
    private Identity _owner;
    private System.Collections.Generic.IEnumerable<Identity> _ownedElement = System.Linq.Enumerable.Empty<Identity>();
    private System.Collections.Generic.IEnumerable<Identity> _documentation = System.Linq.Enumerable.Empty<Identity>();
    private System.Collections.Generic.IEnumerable<Identity> _ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
    private System.Collections.Generic.IEnumerable<Identity> _textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
    /// <summary>
    /// Alias identifiers are plain strings rather than Identity values, which sets them apart from
    /// every other sequence in this class.
    /// </summary>
    private System.Collections.Generic.IEnumerable<string> _aliasIds = System.Linq.Enumerable.Empty<string>();
    private string _declaredShortName;
    private string _declaredName;
    private string _shortName;
    private string _name;
    private string _qualifiedName;
    private bool _isImpliedIncluded;
    private bool _isLibraryElement;
    /// <summary>
    /// The five annotation links below are single Identity values, not sequences, and each is
    /// stored on its own. For example, setting OwnedAnnotatingElement leaves AnnotatingElement and
    /// OwningAnnotatingElement as they were.
    /// </summary>
    private Identity _annotatingElement;
    private Identity _annotatedElement;
    private Identity _owningAnnotatedElement;
    private Identity _owningAnnotatingElement;
    private Identity _ownedAnnotatingElement;
    /// <summary>
    /// Setters in this class store the given sequence reference as is, with no copy and no null
    /// check. Assigning null therefore replaces the empty default, and later reads return null, so
    /// code that enumerates the result without a check would fail.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> RelatedElement
    {
        get { return this._relatedElement; }
        set { this._relatedElement = value; }
    }
    public System.Collections.Generic.IEnumerable<Identity> Target
    {
        get { return this._target; }
        set { this._target = value; }
    }
    public System.Collections.Generic.IEnumerable<Identity> Source
    {
        get { return this._source; }
        set { this._source = value; }
    }
    public Identity OwningRelatedElement
    {
        get { return this._owningRelatedElement; }
        set { this._owningRelatedElement = value; }
    }
    public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement
    {
        get { return this._ownedRelatedElement; }
        set { this._ownedRelatedElement = value; }
    }
    public bool IsImplied
    {
        get { return this._isImplied; }
        set { this._isImplied = value; }
    }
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
    /// <summary>
    /// Kept as a plain string with no format check. It starts as null, so an id that was never set
    /// reads as null rather than as an empty string.
    /// </summary>
    public string ElementId
    {
        get { return this._elementId; }
        set { this._elementId = value; }
    }
    public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
    {
        get { return this._ownedRelationship; }
        set { this._ownedRelationship = value; }
    }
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
    /// Stored directly; nothing here fills it in from DeclaredName when only the declared name was
    /// set.
    /// </summary>
    public string Name
    {
        get { return this._name; }
        set { this._name = value; }
    }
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
    public Identity AnnotatingElement
    {
        get { return this._annotatingElement; }
        set { this._annotatingElement = value; }
    }
    /// <summary>
    /// Holds one Identity, while the annotating-element DTO keeps AnnotatedElement as a sequence,
    /// so copying data between the two shapes needs a conversion step.
    /// </summary>
    public Identity AnnotatedElement
    {
        get { return this._annotatedElement; }
        set { this._annotatedElement = value; }
    }
    public Identity OwningAnnotatedElement
    {
        get { return this._owningAnnotatedElement; }
        set { this._owningAnnotatedElement = value; }
    }
    public Identity OwningAnnotatingElement
    {
        get { return this._owningAnnotatingElement; }
        set { this._owningAnnotatingElement = value; }
    }
    /// <summary>
    /// Like the other annotation links, this is never derived from OwningAnnotatingElement or
    /// AnnotatingElement; it returns only what was last assigned to it.
    /// </summary>
    public Identity OwnedAnnotatingElement
    {
        get { return this._ownedAnnotatingElement; }
        set { this._ownedAnnotatingElement = value; }
    }
}
