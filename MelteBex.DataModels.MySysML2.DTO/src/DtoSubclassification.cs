/*
 * Holds the data of one subclassification relationship as settable properties with no behavior,
 * and implements IDtoBase like the other DTO types. It carries the ends of the relationship
 * together with the same general element members that DtoStructure has, all stored as Identity
 * values or sequences of them. Each property is initialized, so a new instance has empty
 * sequences, false flags and default single values.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoSubclassification : IDtoBase
    {
        /// <summary>
        /// Each end of the relationship is a single Identity that holds its default until set, so
        /// readers must check for the unset case.
        /// </summary>
        public Identity OwningType { get; set; } = default;
        public Identity General { get; set; } = default;
        public Identity Specific { get; set; } = default;
        /// <summary>
        /// Related, target and source elements are sequences that start empty, so enumerating them
        /// on a new instance yields nothing instead of throwing.
        /// </summary>
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningRelatedElement { get; set; } = default;
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public bool IsImplied { get; set; } = default;
        public Identity OwningMembership { get; set; } = default;
        public Identity OwningRelationship { get; set; } = default;
        public Identity OwningNamespace { get; set; } = default;
        public string ElementId { get; set; } = default;
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; } = default;
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        public string DeclaredShortName { get; set; } = default;
        public string DeclaredName { get; set; } = default;
        public string ShortName { get; set; } = default;
        public string Name { get; set; } = default;
        public string QualifiedName { get; set; } = default;
        public bool IsImpliedIncluded { get; set; } = default;
        public bool IsLibraryElement { get; set; } = default;
        /// <summary>
        /// Nothing in this class ties these three links to General, Specific or OwningType, so each
        /// one must be set on its own.
        /// </summary>
        public Identity Superclassifier { get; set; } = default;
        public Identity Subclassifier { get; set; } = default;
        public Identity OwningClassifier { get; set; } = default;
    }
}
