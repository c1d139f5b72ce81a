/*
 * Holds the data of an import as a plain transfer object, with links to other elements given as
 * Identity values. Every property is a settable auto-property with no logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoImport : IDtoBase
    {
        /// <summary>
        /// Collection properties start as empty sequences, so reading one before it is assigned
        /// yields no items instead of null, though a caller can still assign null.
        /// </summary>
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single Identity references have no initializer and keep Identity's default value until
        /// assigned.
        /// </summary>
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public bool IsImplied { get; set; } = false;
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// ElementId and the name strings start as null.
        /// </summary>
        public String ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds holds plain strings, unlike the Identity-typed collections.
        /// </summary>
        public IEnumerable<String> AliasIds { get; set; } = Enumerable.Empty<String>();
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; } = false;
        public bool IsLibraryElement { get; set; } = false;
        public Identity ImportOwningNamespace { get; set; }
        /// <summary>
        /// Visibility has no initializer, so it keeps VisibilityKind's default value until set.
        /// </summary>
        public VisibilityKind Visibility { get; set; }
        /// <summary>
        /// The explicit false initializers match the language default for bool.
        /// </summary>
        public bool IsRecursive { get; set; } = false;
        public bool IsImportAll { get; set; } = false;
        public Identity ImportedElement { get; set; }
    }
}
