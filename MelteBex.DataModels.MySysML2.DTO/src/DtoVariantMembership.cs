/*
 * Holds one variant membership as a plain data record that implements IDtoBase. Each value sits in
 * a private field behind a public property whose getter returns the field and whose setter
 * overwrites it. No property checks its input or updates any other property. References to other
 * model elements are stored as Identity values, either single and nullable or as sequences, and
 * identifiers and names are stored as nullable strings.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Serialization;
    using System.Collections;
#nullable enable
    /// <summary>
    /// Has no constructor and no methods, so a new instance holds only the field defaults below
    /// until a caller sets its properties one by one; set order does not matter because no setter
    /// reads another field.
    /// </summary>
    public class DtoVariantMembership : IDtoBase
    {
        
        #region Properties of OwnedAttribute
        /// <summary>
        /// A single element reference starts as null. Nothing else in this class reads it, so null
        /// simply means "not set" to whoever consumes the record.
        /// </summary>
        private Identity? ownedMemberElement = default;
        public Identity? OwnedMemberElement { get => ownedMemberElement; set => ownedMemberElement = value; }
        /// <summary>
        /// This string id is kept apart from OwnedMemberElement above. Setting one leaves the other
        /// unchanged, so a caller who needs them to match must set both.
        /// </summary>
        private string? ownedMemberElementId = default;
        public string? OwnedMemberElementId { get => ownedMemberElementId; set => ownedMemberElementId = value; }
        private string? ownedMemberShortName = default;
        public string? OwnedMemberShortName { get => ownedMemberShortName; set => ownedMemberShortName = value; }
        private string? ownedMemberName = default;
        public string? OwnedMemberName { get => ownedMemberName; set => ownedMemberName = value; }
        /// <summary>
        /// MemberElementId and MemberElement are also independent: changing the Identity does not
        /// refresh this id, and changing the id does not refresh the Identity.
        /// </summary>
        private string? memberElementId = default;
        public string? MemberElementId { get => memberElementId; set => memberElementId = value; }
        private Identity? membershipOwningNamespace = default;
        public Identity? MembershipOwningNamespace { get => membershipOwningNamespace; set => membershipOwningNamespace = value; }
        private string? memberShortName = default;
        public string? MemberShortName { get => memberShortName; set => memberShortName = value; }
        private Identity? memberElement = default;
        public Identity? MemberElement { get => memberElement; set => memberElement = value; }
        private string? memberName = default;
        public string? MemberName { get => memberName; set => memberName = value; }
        /// <summary>
        /// Because the enum field is initialised with default, it holds the VisibilityKind member
        /// whose value is zero until it is set.
        /// </summary>
        private VisibilityKind visibility = default;
        public VisibilityKind Visibility { get => visibility; set => visibility = value; }
        /// <summary>
        /// Sequence properties start as an empty sequence rather than null, so code that enumerates
        /// a fresh instance gets zero items instead of a null reference. The setter keeps whatever
        /// reference it is given, so a null assigned later replaces the empty default.
        /// </summary>
        private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedElement { get => relatedElement; set => relatedElement = value; }
        private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get => target; set => target = value; }
        private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get => source; set => source = value; }
        private Identity? owningRelatedElement = default;
        public Identity? OwningRelatedElement { get => owningRelatedElement; set => owningRelatedElement = value; }
        private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelatedElement { get => ownedRelatedElement; set => ownedRelatedElement = value; }
        /// <summary>
        /// Boolean flags start as false, so a record that never sets IsImplied reads the same as
        /// one that sets it to false.
        /// </summary>
        private bool isImplied = default;
        public bool IsImplied { get => isImplied; set => isImplied = value; }
        private Identity? owningMembership = default;
        public Identity? OwningMembership { get => owningMembership; set => owningMembership = value; }
        private Identity? owningRelationship = default;
        public Identity? OwningRelationship { get => owningRelationship; set => owningRelationship = value; }
        private Identity? owningNamespace = default;
        public Identity? OwningNamespace { get => owningNamespace; set => owningNamespace = value; }
        private string? elementId = default;
        public string? ElementId { get => elementId; set => elementId = value; }
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }
        private Identity? owner = default;
        public Identity? Owner { get => owner; set => owner = value; }
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }
        /// <summary>
        /// Unlike the other sequences, this one holds plain strings rather than Identity
        /// references, and it also starts empty.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }
        private string? declaredShortName = default;
        public string? DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }
        private string? declaredName = default;
        public string? DeclaredName { get => declaredName; set => declaredName = value; }
        private string? shortName = default;
        public string? ShortName { get => shortName; set => shortName = value; }
        private string? name = default;
        public string? Name { get => name; set => name = value; }
        private string? qualifiedName = default;
        public string? QualifiedName { get => qualifiedName; set => qualifiedName = value; }
        private bool isImpliedIncluded = default;
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }
        private bool isLibraryElement = default;
        public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }
        /// <summary>
        /// This reference is nullable like the other single references above and starts as null
        /// until a caller assigns it.
        /// </summary>
        private Identity? ownedVariantUsage = default;
        public Identity? OwnedVariantUsage { get => ownedVariantUsage; set => ownedVariantUsage = value; }
        #endregion Properties of OwnedAttribute
    }
#nullable restore
}
