/*
 * Holds a feature-typing relationship as a flat data object with no behaviour. Element references
 * are Identity values, names and ids are plain strings, and flags are booleans. Every value stays
 * exactly as assigned, and nothing checks that the related references agree with one another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using MelteBex.WeltaTro;

namespace MelteBex.DataModels.MySysML2.DTO
{
	public class DtoFeatureTyping :  IDtoBase
	{
        public Identity OwningType { get; set; }
        public Identity General { get; set; }
        public Identity Specific { get; set; }
        /// <summary>
        /// Each collection starts as the shared empty sequence, so a new instance can be enumerated
        /// without a null check; only assigning null later breaks that.
        /// </summary>
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Booleans default to false, and Identity and string members to their type defaults, when
        /// never assigned.
        /// </summary>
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
        /// <summary>
        /// TypedFeature, Type and OwningFeature are separate settable values; nothing here keeps
        /// them consistent with General, Specific or the ownership references.
        /// </summary>
        public Identity TypedFeature { get; set; }
        public Identity Type { get; set; }
        public Identity OwningFeature { get; set; }
    }
}
