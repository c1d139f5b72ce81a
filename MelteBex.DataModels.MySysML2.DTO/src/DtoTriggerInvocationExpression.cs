/*
 * Holds the flat data of one trigger invocation expression as public settable properties, with no
 * behaviour of its own. Links to other model elements are held as Identity values, singly or in
 * sequences, rather than as object references, so a reader must resolve them elsewhere. Every
 * property starts at a defined value: sequences empty, flags false, strings null, enums at their
 * zero value and single links at the default Identity. Nothing here checks that related values
 * agree, so whatever builds an instance must set them consistently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    
    /// <summary>
    /// Implements IDtoBase; beyond that, the class declares only auto-properties, so copying an
    /// instance means handling each property by hand.
    /// </summary>
    public class DtoTriggerInvocationExpression : IDtoBase
    {
      /// <summary>
      /// Sequence properties start as an empty sequence rather than null, so a fresh instance can
      /// be enumerated without a null check; a caller can still assign null later, since the setter
      /// does not prevent it.
      /// </summary>
      public IEnumerable<Identity> Argument { get; set; } = Enumerable.Empty<Identity>();
      /// <summary>
      /// Single links start at default(Identity), which a reader has to treat as not set; nothing
      /// distinguishes an unset link from one explicitly assigned that value.
      /// </summary>
      public Identity InstantiatedType { get; set; } = default;
      public Identity Function { get; set; } = default;
      public Identity Result { get; set; } = default;
      /// <summary>
      /// Boolean flags start false, so an instance built without setting them reads as not
      /// model-level evaluable, not unique, not ordered and so on.
      /// </summary>
      public bool IsModelLevelEvaluable { get; set; } = default;
      public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
      public Identity OwningType { get; set; } = default;
      public bool IsUnique { get; set; } = default;
      public bool IsOrdered { get; set; } = default;
      public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
      public Identity OwningFeatureMembership { get; set; } = default;
      public bool IsComposite { get; set; } = default;
      public bool IsEnd { get; set; } = default;
      public Identity EndOwningType { get; set; } = default;
      public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
      public bool IsDerived { get; set; } = default;
      public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
      public bool IsPortion { get; set; } = default;
      public bool IsVariable { get; set; } = default;
      public bool IsConstant { get; set; } = default;
      public Identity OwnedReferenceSubsetting { get; set; } = default;
      public Identity FeatureTarget { get; set; } = default;
      public Identity CrossFeature { get; set; } = default;
      /// <summary>
      /// Direction starts at the zero value of FeatureDirectionKind, so an unset direction cannot
      /// be told apart from one explicitly set to that value.
      /// </summary>
      public FeatureDirectionKind Direction { get; set; } = default;
      public Identity OwnedCrossSubsetting { get; set; } = default;
      public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
      /// <summary>
      /// OwnedFeature and Feature are separate stored sequences; the class does not derive one from
      /// the other, so changing one leaves the other as it was.
      /// </summary>
      public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
      public bool IsAbstract { get; set; } = default;
      public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
      public bool IsSufficient { get; set; } = default;
      public Identity OwnedConjugator { get; set; } = default;
      public bool IsConjugated { get; set; } = default;
      /// <summary>
      /// InheritedFeature and InheritedMembership are stored like any other property rather than
      /// computed from the specializations, so they stay correct only if the builder fills them in.
      /// </summary>
      public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
      public Identity Multiplicity { get; set; } = default;
      public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
      public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
      public Identity OwningMembership { get; set; } = default;
      public Identity OwningRelationship { get; set; } = default;
      public Identity OwningNamespace { get; set; } = default;
      /// <summary>
      /// ElementId is this element's own id, held as a string, and starts null, while links to
      /// other elements use Identity instead.
      /// </summary>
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
      /// <summary>
      /// Name and ShortName are stored independently of DeclaredName and DeclaredShortName; no
      /// fallback from one to the other happens here.
      /// </summary>
      public string Name { get; set; } = default;
      public string QualifiedName { get; set; } = default;
      public bool IsImpliedIncluded { get; set; } = default;
      public bool IsLibraryElement { get; set; } = default;
      /// <summary>
      /// Kind starts at the zero value of TriggerKind, in the same way as Direction above.
      /// </summary>
      public TriggerKind Kind { get; set; } = default;
    }
}
