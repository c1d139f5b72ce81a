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
    /// <p>A stakeholder membership is a special form of membership relationship in which the owned member feature of the membership is a stakeholder and th owning type is a use case..</p>  <p><em>Derived Properties</em></p>  <pre>    isImplied: Boolean[1] = inherits at Membership    visibility: VisibilityKind[1] = inherits at Membership  </pre>  <p><em>Constraints</em></p>  <pre>  stakeholdeParameterRedefinition  redefines Membership::memberParameter and  ownedStakeholderParameter = memberParameter  </pre>
    /// </summary>
    public class DtoStakeholderMembership: IDtoBase
    {
        /// <summary>
        /// OwnedMemberParameter and OwnedStakeholderParameter are held in two separate fields. The
        /// class constraint expects them to name the same parameter, yet neither setter touches the
        /// other, so code that fills this record must assign both.
        /// </summary>
        private Identity ownedMemberParameter;
        /// <summary>
        /// The class description expects the owning type to be a use case. This field is a bare
        /// Identity, though, and nothing here checks what kind of item it refers to.
        /// </summary>
        private Identity owningType;
        /// <summary>
        /// OwnedMemberFeature, OwnedMemberElement and MemberElement are three independent
        /// references. Assigning one does not update the others, so readers should not assume they
        /// agree unless the producer set them together.
        /// </summary>
        private Identity ownedMemberFeature;
        private Identity ownedMemberElement;
        /// <summary>
        /// These id and name strings sit beside the Identity references they describe and are never
        /// derived from them here. Changing OwnedMemberElement leaves OwnedMemberElementId,
        /// OwnedMemberName and OwnedMemberShortName as they were.
        /// </summary>
        private string ownedMemberElementId;
        private string ownedMemberShortName;
        private string ownedMemberName;
        private string memberElementId;
        /// <summary>
        /// MembershipOwningNamespace is distinct from OwningNamespace further down. Each has its
        /// own field and setter, and this class does not relate one to the other.
        /// </summary>
        private Identity membershipOwningNamespace;
        private string memberShortName;
        private Identity memberElement;
        private string memberName;
        /// <summary>
        /// Until it is assigned, Visibility holds the enum's zero value rather than an explicit
        /// choice. A record built without setting it reports that value.
        /// </summary>
        private VisibilityKind visibility;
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
        private Identity ownedStakeholderParameter;

        /// <summary>
        /// <p>The parameter of this relationship as a stakeholder membership.</p>  <p><em>Derived Properties</em></p>  <pre>  ownedMemberParameter: ownedMemberParameter [0..1] = inherits at membership  </pre>
        /// </summary>
        public Identity OwnedMemberParameter
        {
            get => ownedMemberParameter;
            set => ownedMemberParameter = value;
        }

        /// <summary>
        /// The Type that owns the Feature in this Membership.
        /// </summary>
        public Identity OwningType
        {
            get => owningType;
            set => owningType = value;
        }

        /// <summary>
        /// <p>The Feature in this FeatureMembership.</p>  <p><em>Derived Properties</em></p>  <pre>  ownedMemberFeature: Feature [1..1] = inherits at FeatureMemebership  </pre>  <p><em>Constraints</em></p>  <pre>  requireSuccesion  (not self.feature-&gt;isEmpty() and self.feature-&gt;first().  name &lt;&gt; null implies  let t: Type = self.feature-&gt;first().owningType-&gt;first()  then rels: Set(Relationship) = t.ownedRelationship-&gt;select(rel |  rel.oclIsKindOf(Succession)-&gt;select(su |  su.oclAsType(Succession).target-&gt;first() = self.feature-&gt;first())-  &gt;asSet()  then fmem: Set(FeatureMembership) = rels.source-&gt;asSet() -  &gt;select(s | st.oclAsType(FeatureMembership) -&gt;asSet()  then en: Set(Element) = fmem.ownedMemberFeature.name -&gt;asSet()  in  t.feature-&gt;asSet()-&gt;forAll (a | en-&gt;includes(a. name)  </pre>
        /// </summary>
        public Identity OwnedMemberFeature
        {
            get => ownedMemberFeature;
            set => ownedMemberFeature = value;
        }

        /// <summary>
        /// <p>The Element in this Membership.</p>  <p><em>Derived Properties</em></p>  <pre>  ownedMemberElement: Element [1..1] = inherits at Membership  </pre>  <p><em>Constraints</em></p>  <pre>  noSelfMembership  self.memberElement-&gt;reject(oclIsKindOf(Feature))-&gt;size() = 1  implies not memberElement = self.owningNamespace  </pre>
        /// </summary>
        public Identity OwnedMemberElement
        {
            get => ownedMemberElement;
            set => ownedMemberElement = value;
        }

        /// <summary>
        /// The ids of the member Element  in this  Membership.
        /// </summary>
        public string OwnedMemberElementId
        {
            get => ownedMemberElementId;
            set => ownedMemberElementId = value;
        }

        /// <summary>
        /// The declared short name of the  member Element in this Membership.
        /// </summary>
        public string OwnedMemberShortName
        {
            get => ownedMemberShortName;
            set => ownedMemberShortName = value;
        }

        /// <summary>
        /// The declared name of the member Element  in this Membership.
        /// </summary>
        public string OwnedMemberName
        {
            get => ownedMemberName;
            set => ownedMemberName = value;
        }

        /// <summary>
        /// The ids of the Element as member of the owning namespace.
        /// </summary>
        public string MemberElementId
        {
            get => memberElementId;
            set => memberElementId = value;
        }

        /// <summary>
        /// <p>The Namespace that owns this ownin membership.</p>  <p><em>Derived Properties</em></p>  <pre>  membershipOwningNamespace: Namespace[1] = inherits at Membership  </pre>
        /// </summary>
        public Identity MembershipOwningNamespace
        {
            get => membershipOwningNamespace;
            set => membershipOwningNamespace = value;
        }

        /// <summary>
        /// The declared short name of the Element relative to the Membership.
        /// </summary>
        public string MemberShortName
        {
            get => memberShortName;
            set => memberShortName = value;
        }

        /// <summary>
        /// The Element that is a member of the membership.
        /// </summary>
        public Identity MemberElement
        {
            get => memberElement;
            set => memberElement = value;
        }

        /// <summary>
        /// The name of the Element relative to the Membership.
        /// </summary>
        public string MemberName
        {
            get => memberName;
            set => memberName = value;
        }

        /// <summary>
        /// <p>How the membership of the memberElement in the membershipOwningNamespace is visibile outside the membershipOwningNamespace.</p>  <p><em>Derived Properties</em></p>  <pre>  visibility: VisibilityKind[1] "inherits at membership"  </pre>
        /// </summary>
        public VisibilityKind Visibility
        {
            get => visibility;
            set => visibility = value;
        }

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
        /// For a binary Relationship, the Element that lexically precedes the operator of the Relationship (if any).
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
        /// The Elements owned by this Relationship.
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
        /// If this Element is owned, then it has a single owner, which is a Namespace.
        /// </summary>
        public Identity Owner
        {
            // Owner is set on its own. Nothing here derives it from OwningNamespace,
            // OwningMembership or OwningRelationship.
            get => owner;
            set => owner = value;
        }

        /// <summary>
        /// The Elements owned by this Element.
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
        /// The parameter of this relationship as a stakeholder membership.
        /// </summary>
        public Identity OwnedStakeholderParameter
        {
            get => ownedStakeholderParameter;
            set => ownedStakeholderParameter = value;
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
