/*
 * Carries the state of one conjugated port typing as a flat set of properties. Each property is
 * backed by a private field and exposed through a get/set pair with no logic in between.
 * References to other elements are held as Identity values or as sequences of them, names and the
 * element id as strings, and flags as bools. Nothing in the type checks a value, derives one from
 * another or links them, so callers fill it one property at a time in any order and read back
 * exactly what they wrote. Sequence properties start empty and the rest start at their type's
 * default.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and has no constructor, methods or behaviour of its own, so a new
    /// instance is a blank record until its setters are called.
    /// </summary>
    public class DtoConjugatedPortTyping : IDtoBase
    {
        /// <summary>
        /// Single-element references start as the default value of Identity and stay that way until
        /// set, so a reader can't tell an unset reference from one explicitly set to that default.
        /// </summary>
        private Identity typedFeature;
        private Identity type;
        private Identity owningFeature;
        private Identity owningType;
        private Identity general;
        private Identity specific;
        private Identity owningRelatedElement;
        /// <summary>
        /// isImplied starts false, and so do isImpliedIncluded and isLibraryElement below; each
        /// reads false until a setter says otherwise.
        /// </summary>
        private bool isImplied;
        private Identity owningMembership;
        private Identity owningRelationship;
        private Identity owningNamespace;
        /// <summary>
        /// All string fields start null, not empty, so code reading ElementId or any name must
        /// allow for null on an instance that was not fully filled.
        /// </summary>
        private string elementId;
        private Identity owner;
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        /// <summary>
        /// portDefinition and conjugatedPortDefinition are stored side by side with no link between
        /// them, so setting one leaves the other unchanged.
        /// </summary>
        private Identity portDefinition;
        private Identity conjugatedPortDefinition;
        /// <summary>
        /// Each sequence starts as Enumerable.Empty, so a fresh instance can be enumerated without
        /// a null check; that holds only until a setter stores null.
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
        /// <summary>
        /// aliasIds holds plain strings rather than Identity values, unlike the other sequences
        /// here.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        
        /// <summary>
        /// No setter in this class checks its argument: TypedFeature and Type accept any Identity,
        /// and the getter returns it unchanged.
        /// </summary>
        public Identity TypedFeature
        {
            get
            {
                return this.typedFeature;
            }
            set
            {
                this.typedFeature = value;
            }
        }
        
        public Identity Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        
        /// <summary>
        /// The setter keeps the caller's sequence reference as it is: if that is a List changed
        /// later, the change shows here, and if it is a deferred LINQ query, each enumeration runs
        /// the query again.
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
        
        public Identity OwningFeature
        {
            get
            {
                return this.owningFeature;
            }
            set
            {
                this.owningFeature = value;
            }
        }
        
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
        
        /// <summary>
        /// General and Specific are separate fields from TypedFeature and Type, and this class
        /// never copies one pair into the other, so callers that need them to agree must set both.
        /// </summary>
        public Identity General
        {
            get
            {
                return this.general;
            }
            set
            {
                this.general = value;
            }
        }
        
        public Identity Specific
        {
            get
            {
                return this.specific;
            }
            set
            {
                this.specific = value;
            }
        }
        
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
        /// ElementId is stored as given, with no format check and no uniqueness rule enforced here.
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
        /// AliasIds may hold duplicates or be set to null; the property passes the value through
        /// untouched.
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
        
        /// <summary>
        /// ShortName and Name are not computed from DeclaredShortName and DeclaredName; all four
        /// are independent stored strings.
        /// </summary>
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
        
        /// <summary>
        /// IsImpliedIncluded has no effect inside this class; none of the sequence getters filter
        /// on it.
        /// </summary>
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
        
        public Identity PortDefinition
        {
            get
            {
                return this.portDefinition;
            }
            set
            {
                this.portDefinition = value;
            }
        }
        
        /// <summary>
        /// Last of the stored references; as with PortDefinition, assigning it changes nothing else
        /// in the instance.
        /// </summary>
        public Identity ConjugatedPortDefinition
        {
            get
            {
                return this.conjugatedPortDefinition;
            }
            set
            {
                this.conjugatedPortDefinition = value;
            }
        }
    }
}
