/*
 * Carries a feature-value membership as a plain data object with no behaviour, grouping member
 * references, relationship endpoints, ownership links, naming data and flags. Element references
 * are Identity values, several of them paired with string id and name fields. All values are
 * stored as assigned, without validation or derivation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using MelteBex.WeltaTro;

namespace MelteBex.DataModels.MySysML2.DTO
{
	public class DtoFeatureValue :  IDtoBase
	{
        /// <summary>
        /// The Identity reference and the matching id, short name and name strings are independent
        /// properties: changing one leaves the others unchanged, so a caller editing a member must
        /// set them together.
        /// </summary>
        public Identity OwnedMemberElement { get; set; }
        public string OwnedMemberElementId { get; set; }
        public string OwnedMemberShortName { get; set; }
        public string OwnedMemberName { get; set; }
        public string MemberElementId { get; set; }
        public Identity MembershipOwningNamespace { get; set; }
        public string MemberShortName { get; set; }
        public Identity MemberElement { get; set; }
        public string MemberName { get; set; }
        /// <summary>
        /// Left unassigned, Visibility holds the enum's zero value.
        /// </summary>
        public VisibilityKind Visibility { get; set; }
        /// <summary>
        /// These sequences default to the shared empty instance; an assigned sequence may be lazy
        /// and is then re-evaluated on each enumeration.
        /// </summary>
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public bool IsImplied { get; set; }
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public Identity FeatureWithValue { get; set; }
        public Identity Value { get; set; }
        /// <summary>
        /// IsInitial and IsDefault are independent flags that default to false; nothing here
        /// prevents both being true.
        /// </summary>
        public bool IsInitial { get; set; }
        public bool IsDefault { get; set; }
    }
}
