#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.DataModels.WeltaTro.MetaData.Adapter;
using MelteBex.WeltaTro.ModelTypingBase;
using static MelteBex.DataModels.WeltaTro.MetaData.Adapter.DataMappingExtension;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// A Specialization is a Relationship between a more general Type and a more specific Type.
    /// </summary>
    public class DtoSpecialization: IDtoBase
    {
        /// <summary>
        /// Each Identity and string field stays null until a caller assigns it, and each bool
        /// starts false. Only the collection fields at the end of the class get non-null starting
        /// values.
        /// </summary>
        private Identity owningRelatedElement;
        private bool isImplied;
        private Identity owningMembership;
        private Identity owningRelationship;
        private Identity owningNamespace;
        private string elementId;
        private Identity owner;
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        private Identity owningType;
        /// <summary>
        /// General and Specific are stored apart from Source and Target. No setter here copies one
        /// pair into the other, so code that fills or reads this record has to keep them consistent
        /// itself.
        /// </summary>
        private Identity general;
        private Identity specific;

        /// <summary>
        /// The Elements related by this Relationship.
        /// </summary>
        public IEnumerable<Identity> RelatedElement
        {
            // The getter returns the stored reference as it is, without copying or materializing
            // it.
            get => relatedElement;
            // The setter keeps whatever sequence it is given, null included. A deferred LINQ query
            // assigned here runs again on every enumeration, and later changes to the caller's
            // list show through this property.
            set => relatedElement = value;
        }

        /// <summary>
        /// For a binary Relationship, the Element that lexically follows the operator of the Relationship (if any).
        /// </summary>
        public IEnumerable<Identity> Target
        {
            get => target;
            set => target = value;
        }

        /// <summary>
        /// &lt;p&gt;For a binary Relationship, the Element that lexically precedes the operator of the Relationship (if any).&lt;/p&gt;  &lt;p&gt;&lt;em&gt;Derived Properties&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;  source: Element[*] = inherits at Relationship  &lt;/pre&gt;  &lt;p&gt;&lt;em&gt;Operations&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;  &lt;code&gt;Boolean allowSource(Element source)  Boolean allowSource(Element source) Helper Method {     return true; } &lt;/code&gt;  &lt;/pre&gt;
        /// </summary>
        public IEnumerable<Identity> Source
        {
            get => source;
            set => source = value;
        }

        /// <summary>
        /// The Element that owns this Relationship.
        /// </summary>
        public Identity OwningRelatedElement
        {
            get => owningRelatedElement;
            set => owningRelatedElement = value;
        }

        /// <summary>
        /// &lt;p&gt;The Elements owned by this Relationship.&lt;/p&gt;  &lt;p&gt;&lt;em&gt;Derived Properties&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;  ownedRelatedElement: Element[*] = inherits at Relationship  &lt;/pre&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedRelatedElement
        {
            get => ownedRelatedElement;
            set => ownedRelatedElement = value;
        }

        /// <summary>
        /// Whether this Element has been implied (non-explicitly included in the model).
        /// </summary>
        public bool IsImplied
        {
            // IsImplied and IsImpliedIncluded are separate flags, and setting one never changes
            // the other.
            get => isImplied;
            set => isImplied = value;
        }

        /// <summary>
        /// The Membership by which this Element is related to its owningNamespace.
        /// </summary>
        public Identity OwningMembership
        {
            get => owningMembership;
            set => owningMembership = value;
        }

        /// <summary>
        /// The Relationship that owns this Element.
        /// </summary>
        public Identity OwningRelationship
        {
            get => owningRelationship;
            set => owningRelationship = value;
        }

        /// <summary>
        /// The Namespace that owns this Element.
        /// </summary>
        public Identity OwningNamespace
        {
            get => owningNamespace;
            set => owningNamespace = value;
        }

        /// <summary>
        /// The unique identifier of this Element.
        /// </summary>
        public string ElementId
        {
            // ElementId is a plain string with no format or uniqueness check here, so any value is
            // accepted, including null or empty.
            get => elementId;
            set => elementId = value;
        }

        /// <summary>
        /// The Relationships owned by this Element.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship
        {
            get => ownedRelationship;
            set => ownedRelationship = value;
        }

        /// <summary>
        /// &lt;p&gt;If this Element is owned, then it has a single owner, which is a Namespace.&lt;/p&gt;  &lt;p&gt;&lt;em&gt;Derived Properties&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;  owner: Namespace[0..1] = inherits at Annotatingelement  &lt;/pre&gt;  &lt;p&gt;&lt;em&gt;Constraints&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;  ownershipStructure = --The Membership, if any, does not own this  --element  owningMembership &lt;&gt; null implies not  owningmembership.ownedRelatedElement-&gt;includes(self)  &lt;/pre&gt;
        /// </summary>
        public Identity Owner
        {
            // Owner, OwningNamespace, OwningMembership and OwningRelationship are independent
            // fields. The ownership constraint quoted above is not checked when any of them is
            // set.
            get => owner;
            set => owner = value;
        }

        /// <summary>
        /// &lt;p&gt;The Elements owned by this Element.&lt;/p&gt;  &lt;p&gt;&lt;em&gt;Derived Properties&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;  ownedElement: Element[*] = inherits at Element  &lt;/pre&gt;  &lt;p&gt;&lt;em&gt;Constraints&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;  namespaceIsDistinguishable  self.ownedRelationship-&gt;select(oclIsKindOf     (Membership))-&gt;collect(oclAsType(Membership))     -&gt;forAll(no1, no2: Membership  |     no1.memberName = no2.memberName and     no1.memberShortName = no2.memberShortName implies no1 = no2) &lt;/pre&gt;  &lt;p&gt;&lt;em&gt;Operations&lt;/em&gt;&lt;/p&gt;  &lt;pre&gt;    &lt;code&gt;Element[*] allOwnedElements()    Element[*] allOwnedElements() Helper Method {        if self.ownedElement.isEmpty() then Sequence&lt;Element&gt;{}         else Sequence&lt;Element&gt;{Set{self.ownedElement,     self.ownedElement-&gt;collect(e |        e.allOwnedElements())-&gt;asOrderedSet()}} endif     -&gt;asOrderedSet() }   &lt;/code&gt;    &lt;/pre&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedElement
        {
            get => ownedElement;
            set => ownedElement = value;
        }

        /// <summary>
        /// The Documentation owned by this Element.
        /// </summary>
        public IEnumerable<Identity> Documentation
        {
            get => documentation;
            set => documentation = value;
        }

        /// <summary>
        /// The AnnotatingElements owned by this Element.
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation
        {
            get => ownedAnnotation;
            set => ownedAnnotation = value;
        }

        /// <summary>
        /// The Representations owned by this Element.
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation
        {
            get => textualRepresentation;
            set => textualRepresentation = value;
        }

        /// <summary>
        /// The ids of the aliases of this Element.
        /// </summary>
        public IEnumerable<string> AliasIds
        {
            get => aliasIds;
            set => aliasIds = value;
        }

        /// <summary>
        /// The declared short name of this Element.
        /// </summary>
        public string DeclaredShortName
        {
            get => declaredShortName;
            set => declaredShortName = value;
        }

        /// <summary>
        /// The declared name of this Element.
        /// </summary>
        public string DeclaredName
        {
            get => declaredName;
            set => declaredName = value;
        }

        /// <summary>
        /// The effective short name of this Element.
        /// </summary>
        public string ShortName
        {
            get => shortName;
            set => shortName = value;
        }

        /// <summary>
        /// The effective name of this Element.
        /// </summary>
        public string Name
        {
            get => name;
            set => name = value;
        }

        /// <summary>
        /// The fully qualified name of this Element.
        /// </summary>
        public string QualifiedName
        {
            get => qualifiedName;
            set => qualifiedName = value;
        }

        /// <summary>
        /// Whether all implied Relationships of this Element have been included.
        /// </summary>
        public bool IsImpliedIncluded
        {
            get => isImpliedIncluded;
            set => isImpliedIncluded = value;
        }

        /// <summary>
        /// Whether this Element is a library element.
        /// </summary>
        public bool IsLibraryElement
        {
            get => isLibraryElement;
            set => isLibraryElement = value;
        }

        /// <summary>
        /// The Type that owns this Specialization.
        /// </summary>
        public Identity OwningType
        {
            get => owningType;
            set => owningType = value;
        }

        /// <summary>
        /// The more general Type in this Specialization.
        /// </summary>
        public Identity General
        {
            get => general;
            set => general = value;
        }

        /// <summary>
        /// The more specific Type in this Specialization.
        /// </summary>
        public Identity Specific
        {
            get => specific;
            set => specific = value;
        }

        /// <summary>
        /// Field initializers run before any constructor body, wherever they sit in the class, so
        /// these empty sequences are in place as soon as the object exists. A JSON payload or
        /// object initializer that leaves a collection out therefore leaves it empty rather than
        /// null. An explicit null still replaces it with null.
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
        /// Enumerable.Empty hands out one cached instance per element type, so every fresh record
        /// shares it. Being empty and read-only, it carries no state from one record to another.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
    }
}
