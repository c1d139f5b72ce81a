using MelteBex.DataModels.MySysML2.DTO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// DTO for ObjectiveMembership
    /// </summary>
    public class DtoObjectiveMembership : IDtoBase
    {
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwningType { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwnedMemberFeature { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwnedMemberElement { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public string OwnedMemberElementId { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public string OwnedMemberShortName { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public string OwnedMemberName { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public string MemberElementId { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity MembershipOwningNamespace { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public string MemberShortName { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity MemberElement { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// An enumerated value denoting the visibility of a Membership outside its owning Namespace, which defaults to 'public'
        /// </summary>
        public VisibilityKind Visibility { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> RelatedElement
        { 
            // The getter returns the stored sequence itself, not a copy. A new instance reads as
            // an empty sequence rather than null, so callers can enumerate it without a null check
            // until something is assigned.
            get => relatedElement; 
            // The setter stores the value exactly as given. Assigning null replaces the empty
            // default, so later reads return null. Assigning a deferred LINQ query keeps the
            // query, which then runs again on every enumeration.
            set => relatedElement = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> Target
        { 
            // Target follows the same rules as RelatedElement: it stays empty until set and is
            // handed back by reference.
            get => target; 
            // No defensive copy is made, so changes to a list passed in here show up through this
            // property.
            set => target = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> Source
        { 
            // Source starts as the shared empty instance from Enumerable.Empty, so an unset Source
            // costs no allocation per DTO.
            get => source; 
            set => source = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwningRelatedElement { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> OwnedRelatedElement
        { 
            // OwnedRelatedElement reads as empty until assigned; a count of zero cannot tell "set
            // to empty" from "never set".
            get => ownedRelatedElement; 
            set => ownedRelatedElement = value; 
        }
        /// <summary>
        /// Tells whether this Element should be regarded as a member of its owning Namespace even when it is not explicitly owned as a Membership.
        /// </summary>
        public bool IsImplied { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwningMembership { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwningRelationship { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public string ElementId { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship
        { 
            // OwnedRelationship keeps the same empty default; the setter replaces the whole
            // sequence rather than adding to it.
            get => ownedRelationship; 
            set => ownedRelationship = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity Owner { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> OwnedElement
        { 
            // OwnedElement returns whatever was last stored, including null if null was assigned.
            get => ownedElement; 
            set => ownedElement = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> Documentation
        { 
            // Documentation holds Identity references only; an unset value enumerates to zero
            // items.
            get => documentation; 
            set => documentation = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation
        { 
            // OwnedAnnotation is empty until set and is never copied on read or write.
            get => ownedAnnotation; 
            set => ownedAnnotation = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation
        { 
            // TextualRepresentation follows the same pattern: empty by default, stored and
            // returned by reference.
            get => textualRepresentation; 
            set => textualRepresentation = value; 
        }
        /// <summary>
        /// Derived property
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// Derived property
        /// </summary>
        public IEnumerable<string> AliasIds
        { 
            // AliasIds is the only string sequence here. It uses the same empty default, so an
            // unset list yields zero aliases.
            get => aliasIds; 
            // Assigning a new sequence replaces the earlier one entirely; nothing is merged or
            // de-duplicated, so repeated alias ids are kept as given.
            set => aliasIds = value; 
        }
        /// <summary>
        /// A declared short name for by which this Element is known within the namespace that owns it.
        /// </summary>
        public string DeclaredShortName { get; set; }
        /// <summary>
        /// A declared name for by which this Element is known within the namespace that owns it.
        /// </summary>
        public string DeclaredName { get; set; }
        /// <summary>
        /// The shortest name if of the effectiveShortName and effectiveName. Returns no value if both are empty.
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// The effective name, which is declaredName (if any), otherwise the name of the firt owningRelationship member with a non-empty effectiveName (if any).
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Returns the completed qualifiedName if effectiveShortName has a value. Otherwise, it returns the concatenation of the effective name of the owningNamespace, the character '::', and the name of the element if both are non-empty. It returns the name of the owningNamespace if only name is non-empty, or the name the element if only owningNamespace is non-empty.
        /// </summary>
        public string QualifiedName { get; set; }
        /// <summary>
        /// Specifies whether implied relationships are included in the elements returned from owningRelatedElement, ownedRelatedElement and relatedElement. (Implied relationships can be ownedRelationships but are not ownedRelatedElemenst or relatedElements)
        /// </summary>
        public bool IsImpliedIncluded { get; set; }
        /// <summary>
        /// Specifies whether this element is defined in a library or model that is included by reference
        /// </summary>
        public bool IsLibraryElement { get; set; }
        /// <summary>
        /// Derived property
        /// </summary>
        public Identity OwnedObjectiveRequirement { get; set; }
        /// <summary>
        /// Default constructor 
        /// </summary>
        public DtoObjectiveMembership()
        {
        }
    }
}
