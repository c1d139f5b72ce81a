/*
 * Holds one feature-chaining record as a plain bag of values: each property reads and writes its
 * own private field, with no logic, validation or checks between fields. Links to other elements
 * are kept as Identity values or sequences of Identity rather than object references, so resolving
 * them is up to whoever reads the object. Properties can be set in any order, and instances share
 * nothing except the cached empty sequences used as defaults.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
   using System.Collections.Generic;
   using System.Linq;
   
   public class DtoFeatureChaining : IDtoBase 
   {
      /// <summary>
      /// Sequence fields start as an empty sequence, so an untouched object enumerates to nothing
      /// rather than throwing. The setter stores the reference it is given as is, so null is
      /// accepted and a lazy query is re-run on each enumeration.
      /// </summary>
      private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> RelatedElement { get => relatedElement; set => relatedElement = value; }

      private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Target { get => target; set => target = value; }

      private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Source { get => source; set => source = value; }

      /// <summary>
      /// Single Identity links have no initializer, so they hold the default of Identity until
      /// assigned.
      /// </summary>
      private Identity owningRelatedElement;
      public Identity OwningRelatedElement { get => owningRelatedElement; set => owningRelatedElement = value; }

      private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedRelatedElement { get => ownedRelatedElement; set => ownedRelatedElement = value; }

      /// <summary>
      /// Flags start as false.
      /// </summary>
      private bool isImplied = default;
      public bool IsImplied { get => isImplied; set => isImplied = value; }

      private Identity owningMembership;
      public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }

      private Identity owningRelationship;
      public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }

      private Identity owningNamespace;
      public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }

      /// <summary>
      /// String fields start as null, not as an empty string.
      /// </summary>
      private string elementId = default;
      public string ElementId { get => elementId; set => elementId = value; }

      private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }

      private Identity owner;
      public Identity Owner { get => owner; set => owner = value; }

      private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }

      private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }

      private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }

      private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }

      private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
      public IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }

      private string declaredShortName = default;
      public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }

      private string declaredName = default;
      public string DeclaredName { get => declaredName; set => declaredName = value; }

      private string shortName = default;
      public string ShortName { get => shortName; set => shortName = value; }

      /// <summary>
      /// Name and DeclaredName are stored independently, and nothing here derives one from the
      /// other. A writer that fills only DeclaredName leaves Name null, and the same holds for
      /// ShortName and DeclaredShortName.
      /// </summary>
      private string name = default;
      public string Name { get => name; set => name = value; }

      /// <summary>
      /// QualifiedName is not built from Name or OwningNamespace; it returns whatever was last
      /// assigned.
      /// </summary>
      private string qualifiedName = default;
      public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }

      private bool isImpliedIncluded = default;
      public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }

      private bool isLibraryElement = default;
      public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }

      /// <summary>
      /// ChainingFeature and FeatureChained are separate fields with no link enforced between them.
      /// Setting one leaves the other unchanged, and neither is checked against Source, Target or
      /// RelatedElement.
      /// </summary>
      private Identity chainingFeature;
      public Identity ChainingFeature { get => chainingFeature; set => chainingFeature = value; }

      private Identity featureChained;
      public Identity FeatureChained { get => featureChained; set => featureChained = value; }
   }
}
