/*
 * Carries one feature-inverting record as a flat set of get/set properties, each backed by its own
 * private field with nothing computed, validated or kept in sync. References to related elements
 * are stored as Identity values or sequences of them, and the object never resolves them. It has
 * no required order of assignment and no methods, so filling and reading the fields is the whole
 * of its use.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
   using System.Collections.Generic;
   using System.Linq;
   
   public class DtoFeatureInverting : IDtoBase 
   {
      /// <summary>
      /// Each sequence defaults to an empty enumerable, so reading a field nobody set gives zero
      /// items instead of null. Assigning replaces the stored reference without copying it, so
      /// later changes to a mutable collection passed in show through here.
      /// </summary>
      private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> RelatedElement { get => relatedElement; set => relatedElement = value; }

      private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Target { get => target; set => target = value; }

      private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Source { get => source; set => source = value; }

      /// <summary>
      /// The single-reference Identity fields have no initializer and stay at the default of
      /// Identity until set.
      /// </summary>
      private Identity owningRelatedElement;
      public Identity OwningRelatedElement { get => owningRelatedElement; set => owningRelatedElement = value; }

      private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedRelatedElement { get => ownedRelatedElement; set => ownedRelatedElement = value; }

      /// <summary>
      /// Boolean fields default to false.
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
      /// ElementId and the other string fields default to null, not to an empty string.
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
      /// Name is a stored value, not computed from DeclaredName. If only DeclaredName is filled,
      /// Name stays null unless set too, and ShortName likewise stays apart from DeclaredShortName.
      /// </summary>
      private string name = default;
      public string Name { get => name; set => name = value; }

      /// <summary>
      /// QualifiedName is whatever was assigned; it is not derived from OwningNamespace or Name.
      /// </summary>
      private string qualifiedName = default;
      public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }

      private bool isImpliedIncluded = default;
      public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }

      private bool isLibraryElement = default;
      public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }

      /// <summary>
      /// FeatureInverted and InvertingFeature are two independent fields. Nothing here keeps them
      /// consistent with each other or with Source and Target, so a writer must fill each one
      /// itself.
      /// </summary>
      private Identity featureInverted;
      public Identity FeatureInverted { get => featureInverted; set => featureInverted = value; }

      private Identity invertingFeature;
      public Identity InvertingFeature { get => invertingFeature; set => invertingFeature = value; }

      /// <summary>
      /// OwningFeature is stored apart from Owner and OwningRelatedElement, and assigning one does
      /// not update the others.
      /// </summary>
      private Identity owningFeature;
      public Identity OwningFeature { get => owningFeature; set => owningFeature = value; }
   }
}
