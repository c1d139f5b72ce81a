/*
 * Carries one unioning relationship's property values as a data transfer object, storing every
 * link to another element as an Identity value and starting each multi-valued property as an empty
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.ModelTyping;

namespace MelteBex.DataModels.MySysML2.DTO
{
   public class DtoUnioning : IDtoBase
   {
      /// <summary>
      /// Starting empty lets a new instance be enumerated without a null check, though a setter may
      /// still assign null.
      /// </summary>
      public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();

      public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();

      public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();

      /// <summary>
      /// Single references have no initialiser and hold Identity's default value until set.
      /// </summary>
      public Identity OwningRelatedElement { get; set; }

      public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();

      /// <summary>
      /// Booleans such as this one default to false when not set.
      /// </summary>
      public bool IsImplied { get; set; }

      public Identity OwningMembership { get; set; }

      public Identity OwningRelationship { get; set; }

      public Identity OwningNamespace { get; set; }

      /// <summary>
      /// Strings start as null, not as an empty string.
      /// </summary>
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
      /// Nothing here checks these two references against Source, Target or RelatedElement.
      /// </summary>
      public Identity TypeUnioned { get; set; }

      public Identity UnioningType { get; set; }
   }
}
