/*
 * Holds the data of one conjugation relationship as plain stored properties: references to other
 * elements as Identity values or Identity sequences, names and the element id as strings, and
 * flags as bools. Every property is a pass-through to its private field, so the object keeps no
 * rules of its own. Any mix of values, including nulls, can be written and read back. Callers
 * build it by setting properties one at a time in any order.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and adds no constructor or methods; a new instance has empty sequences,
    /// null strings, false flags and default Identity references.
    /// </summary>
    public class DtoConjugation : IDtoBase
    {
        /// <summary>
        /// Identity references start at the Identity default and are replaced only through their
        /// setters.
        /// </summary>
        private Identity owningRelatedElement;
        private bool isImplied;
        private Identity owningMembership;
        private Identity owningRelationship;
        private Identity owningNamespace;
        /// <summary>
        /// elementId and the name strings start null, and none is filled from another, so
        /// QualifiedName does not follow a change to Name.
        /// </summary>
        private string elementId;
        private Identity owner;
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        /// <summary>
        /// isImpliedIncluded and isLibraryElement start false, and nothing else in this class reads
        /// them.
        /// </summary>
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        /// <summary>
        /// originalType, conjugatedType and owningType are three independent references; setting
        /// conjugatedType does not set owningType, and setting owningType does not set
        /// conjugatedType.
        /// </summary>
        private Identity originalType;
        private Identity conjugatedType;
        private Identity owningType;
        /// <summary>
        /// Sequences start as Enumerable.Empty, so a fresh instance enumerates to nothing instead
        /// of throwing; a setter given null replaces that default with null.
        /// </summary>
        private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        
        /// <summary>
        /// RelatedElement, Target and Source are stored separately, and this class does not build
        /// RelatedElement from Source and Target, so each must be set on its own.
        /// </summary>
        public IEnumerable<Identity> RelatedElement
        {
            get
            {
                return this.relatedElement;
            }
            set
            {
                this.relatedElement = value;
            }
        }
        
        public IEnumerable<Identity> Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
            }
        }
        
        public IEnumerable<Identity> Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }
        
        /// <summary>
        /// OwningRelatedElement and OwnedRelatedElement are not checked against each other, so one
        /// element may appear in both or in neither.
        /// </summary>
        public Identity OwningRelatedElement
        {
            get
            {
                return this.owningRelatedElement;
            }
            set
            {
                this.owningRelatedElement = value;
            }
        }
        
        public IEnumerable<Identity> OwnedRelatedElement
        {
            get
            {
                return this.ownedRelatedElement;
            }
            set
            {
                this.ownedRelatedElement = value;
            }
        }
        
        /// <summary>
        /// IsImplied reads false on a new instance and afterwards holds whatever was last assigned.
        /// </summary>
        public bool IsImplied
        {
            get
            {
                return this.isImplied;
            }
            set
            {
                this.isImplied = value;
            }
        }
        
        public Identity OwningMembership
        {
            get
            {
                return this.owningMembership;
            }
            set
            {
                this.owningMembership = value;
            }
        }
        
        public Identity OwningRelationship
        {
            get
            {
                return this.owningRelationship;
            }
            set
            {
                this.owningRelationship = value;
            }
        }
        
        public Identity OwningNamespace
        {
            get
            {
                return this.owningNamespace;
            }
            set
            {
                this.owningNamespace = value;
            }
        }
        
        /// <summary>
        /// ElementId is kept exactly as passed in, with no emptiness or format check here.
        /// </summary>
        public string ElementId
        {
            get
            {
                return this.elementId;
            }
            set
            {
                this.elementId = value;
            }
        }
        
        public IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return this.ownedRelationship;
            }
            set
            {
                this.ownedRelationship = value;
            }
        }
        
        /// <summary>
        /// Owner is not derived from OwningRelationship or OwningNamespace; each is a separate
        /// field the caller sets.
        /// </summary>
        public Identity Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }
        
        public IEnumerable<Identity> OwnedElement
        {
            get
            {
                return this.ownedElement;
            }
            set
            {
                this.ownedElement = value;
            }
        }
        
        public IEnumerable<Identity> Documentation
        {
            get
            {
                return this.documentation;
            }
            set
            {
                this.documentation = value;
            }
        }
        
        public IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return this.ownedAnnotation;
            }
            set
            {
                this.ownedAnnotation = value;
            }
        }
        
        public IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return this.textualRepresentation;
            }
            set
            {
                this.textualRepresentation = value;
            }
        }
        
        /// <summary>
        /// AliasIds stores the caller's sequence by reference, so a deferred query passed in is run
        /// again on each enumeration and can give different results if its source changes.
        /// </summary>
        public IEnumerable<string> AliasIds
        {
            get
            {
                return this.aliasIds;
            }
            set
            {
                this.aliasIds = value;
            }
        }
        
        public string DeclaredShortName
        {
            get
            {
                return this.declaredShortName;
            }
            set
            {
                this.declaredShortName = value;
            }
        }
        
        public string DeclaredName
        {
            get
            {
                return this.declaredName;
            }
            set
            {
                this.declaredName = value;
            }
        }
        
        public string ShortName
        {
            get
            {
                return this.shortName;
            }
            set
            {
                this.shortName = value;
            }
        }
        
        /// <summary>
        /// Name is independent of DeclaredName; writing one leaves the other, and QualifiedName, as
        /// they were.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
        public string QualifiedName
        {
            get
            {
                return this.qualifiedName;
            }
            set
            {
                this.qualifiedName = value;
            }
        }
        
        public bool IsImpliedIncluded
        {
            get
            {
                return this.isImpliedIncluded;
            }
            set
            {
                this.isImpliedIncluded = value;
            }
        }
        
        public bool IsLibraryElement
        {
            get
            {
                return this.isLibraryElement;
            }
            set
            {
                this.isLibraryElement = value;
            }
        }
        
        /// <summary>
        /// OriginalType accepts any Identity, including the same value as ConjugatedType, because
        /// the class does not compare them.
        /// </summary>
        public Identity OriginalType
        {
            get
            {
                return this.originalType;
            }
            set
            {
                this.originalType = value;
            }
        }
        
        public Identity ConjugatedType
        {
            get
            {
                return this.conjugatedType;
            }
            set
            {
                this.conjugatedType = value;
            }
        }
        
        /// <summary>
        /// OwningType is the last stored reference and, like the others, has no side effects when
        /// set.
        /// </summary>
        public Identity OwningType
        {
            get
            {
                return this.owningType;
            }
            set
            {
                this.owningType = value;
            }
        }
    }
}
