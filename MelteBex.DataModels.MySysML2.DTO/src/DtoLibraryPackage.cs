using System.Linq;
using System.Text.Json;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Plain mutable record with no validation. Every property stores exactly what it is given, so
    /// consistency between related lists, such as Member against OwnedMember and
    /// ImportedMembership, is not checked here.
    /// </summary>
    public class DtoLibraryPackage : IDtoBase
    {
        /// <summary>
        /// Every sequence field starts as an empty sequence rather than null, so an unfilled record
        /// can be enumerated without a null check. Only an explicit null passed to a setter makes a
        /// getter return null.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> filterCondition = Enumerable.Empty<Identity>();
        /** References all the direct and indirect (through imported Memberships) memberships of this Namespace. */
        private System.Collections.Generic.IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        /** The Imports owned by this Namespace. */
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        /** The Elements directly owned by this Namespace. */
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        /** The Memberships supplied by this Namespace. */
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        /** The Memberships imported by this Namespace from an {@link Import}. */
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        /** The Membership of a Namespace that owns this Membership. */
        private Identity owningMembership = default;
        /// <summary>
        /// Single references start as the default value of Identity, unlike the sequences, which
        /// start empty.
        /// </summary>
        private Identity owningRelationship = default;
        private Identity owningNamespace = default;
        /// <summary>
        /// String fields start as null. ElementId, the names and QualifiedName read as null until
        /// assigned, so callers must handle a missing name.
        /// </summary>
        private string elementId = default;
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        private Identity owner = default;
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /** Alias IDs are IDs that can be used to reference this Element by name within its owningNamespace. Alias IDs can include quoted names, but not qualified names. */
        private System.Collections.Generic.IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /** The short name explicitly declared for this Element, if any. */
        private string declaredShortName = default;
        /** The name explicitly declared for this Element, if any. */
        private string declaredName = default;
        /** The shortName of this Element or, if the Element doesn't have a declaredShortName, the inherited shortName from another Element specialized by this one. */
        private string shortName = default;
        /** The name of this Element or, if the Element doesn't have a declaredName, the inherited name from another Element specialized by this one. */
        private string name = default;
        /** Describes the containment structure of this Element, consisting of the Names of all containing Elements, separated by double colon qualifiers. */
        private string qualifiedName = default;
        /// <summary>
        /// Flags start as false until set.
        /// </summary>
        private bool isImpliedIncluded = default;
        /** If True, this Element is an element in a Library Package. */
        private bool isLibraryElement = default;
        /** If True, this Element is an element in a library type package that is in the KerML Standard Library. */
        private bool isStandard = default;
        
        /// <summary>
        /// Setters keep the caller's sequence object itself, not a copy. If a lazy LINQ query is
        /// assigned, it runs again on every enumeration and shows any later change to its source.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> FilterCondition { get => filterCondition; set => this.filterCondition = value; }
        public System.Collections.Generic.IEnumerable<Identity> Membership { get => membership; set => this.membership = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get => ownedImport; set => this.ownedImport = value; }
        public System.Collections.Generic.IEnumerable<Identity> Member { get => member; set => this.member = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get => ownedMember; set => this.ownedMember = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => this.ownedMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get => importedMembership; set => this.importedMembership = value; }
        public Identity OwningMembership { get => owningMembership; set => this.owningMembership = value; }
        public Identity OwningRelationship { get => owningRelationship; set => this.owningRelationship = value; }
        public Identity OwningNamespace { get => owningNamespace; set => this.owningNamespace = value; }
        public string ElementId { get => elementId; set => this.elementId = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => this.ownedRelationship = value; }
        public Identity Owner { get => owner; set => this.owner = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get => ownedElement; set => this.ownedElement = value; }
        public System.Collections.Generic.IEnumerable<Identity> Documentation { get => documentation; set => this.documentation = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => this.ownedAnnotation = value; }
        
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => this.textualRepresentation = value; }
        /// <summary>
        /// AliasIds follows the same rule as the other sequences: empty by default, and stored
        /// without a copy when assigned.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds { get => aliasIds; set => this.aliasIds = value; }
        public string DeclaredShortName { get => declaredShortName; set => this.declaredShortName = value; }
        public string DeclaredName { get => declaredName; set => this.declaredName = value; }
        public string ShortName { get => shortName; set => this.shortName = value; }
        public string Name { get => name; set => this.name = value; }
        public string QualifiedName { get => qualifiedName; set => this.qualifiedName = value; }
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => this.isImpliedIncluded = value; }
        public bool IsLibraryElement { get => isLibraryElement; set => this.isLibraryElement = value; }
        public bool IsStandard { get => isStandard; set => this.isStandard = value; }
    }
}
