/*
 * Holds the data of one collect expression as plain settable properties and does nothing beyond
 * storing and returning values. Links to other elements are kept as Identity values, either singly
 * or as sequences, next to boolean flags, strings and one FeatureDirectionKind value. Each
 * sequence property reads from a private backing field that starts as an empty sequence, so a new
 * instance yields empty collections for them rather than null. Single Identity, string, bool and
 * FeatureDirectionKind properties start at their type defaults. No property reads or writes
 * another, so they can be set in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase, and its members are split into two regions: the large IDtoBase block
    /// and the single Operator property of the IDtoCollectExpression block. No constructor is
    /// declared, so instances come from the implicit parameterless one and are filled through the
    /// setters.
    /// </summary>
    public class DtoCollectExpression : IDtoBase
    {
        /// <summary>
        /// Each backing field starts as Enumerable.Empty, a shared empty sequence, so code that
        /// enumerates a property on a new instance sees zero items and needs no null check. This
        /// holds only until a caller assigns null through the setter, which stores it unchanged.
        /// </summary>
        private IEnumerable<Identity> _argument = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _behavior = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedTyping = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _featuringType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedTypeFeaturing = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _chainingFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureInverting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureChaining = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// Follows the same empty-start rule as the Identity fields, but holds string values.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
      #region IDtoBase
      /// <summary>
      /// Every sequence property follows this pattern: the getter returns the stored field as it
      /// is, and the setter replaces it with the given reference without copying or checking it. A
      /// list passed in and later changed by its owner therefore shows those changes here. A
      /// deferred LINQ query passed in is run again each time the property is enumerated.
      /// </summary>
      public IEnumerable<Identity> Argument
      {
         get
         {
            return _argument;
         }
         set
         {
            _argument = value;
         }
      }
      /// <summary>
      /// Single Identity links use auto-properties with no initializer, so unlike the sequences
      /// they start at default(Identity) until set.
      /// </summary>
      public Identity InstantiatedType { get; set; }
      public Identity Function { get; set; }
      public Identity Result { get; set; }
      /// <summary>
      /// Bool flags such as this one are false on a new instance, so an unset flag cannot be told
      /// apart from one set to false on purpose.
      /// </summary>
      public bool IsModelLevelEvaluable { get; set; }
      public IEnumerable<Identity> Behavior
      {
         get
         {
            return _behavior;
         }
         set
         {
            _behavior = value;
         }
      }
      public IEnumerable<Identity> Parameter
      {
         get
         {
            return _parameter;
         }
         set
         {
            _parameter = value;
         }
      }
      public Identity OwningType { get; set; }
      /// <summary>
      /// IsUnique and IsOrdered sit beside the sequence properties but are not tied to them.
      /// Setting either flag leaves every stored sequence as it was, and no sequence is reordered
      /// or deduplicated here.
      /// </summary>
      public bool IsUnique { get; set; }
      public bool IsOrdered { get; set; }
      public IEnumerable<Identity> Type
      {
         get
         {
            return _type;
         }
         set
         {
            _type = value;
         }
      }
      public IEnumerable<Identity> OwnedRedefinition
      {
         get
         {
            return _ownedRedefinition;
         }
         set
         {
            _ownedRedefinition = value;
         }
      }
      public IEnumerable<Identity> OwnedSubsetting
      {
         get
         {
            return _ownedSubsetting;
         }
         set
         {
            _ownedSubsetting = value;
         }
      }
      /// <summary>
      /// OwningFeatureMembership and EndOwningType are separate single links from OwningType.
      /// Assigning one does not fill in or clear the others.
      /// </summary>
      public Identity OwningFeatureMembership { get; set; }
      public bool IsComposite { get; set; }
      public bool IsEnd { get; set; }
      public Identity EndOwningType { get; set; }
      public IEnumerable<Identity> OwnedTyping
      {
         get
         {
            return _ownedTyping;
         }
         set
         {
            _ownedTyping = value;
         }
      }
      public IEnumerable<Identity> FeaturingType
      {
         get
         {
            return _featuringType;
         }
         set
         {
            _featuringType = value;
         }
      }
      public IEnumerable<Identity> OwnedTypeFeaturing
      {
         get
         {
            return _ownedTypeFeaturing;
         }
         set
         {
            _ownedTypeFeaturing = value;
         }
      }
      public bool IsDerived { get; set; }
      public IEnumerable<Identity> ChainingFeature
      {
         get
         {
            return _chainingFeature;
         }
         set
         {
            _chainingFeature = value;
         }
      }
      public IEnumerable<Identity> OwnedFeatureInverting
      {
         get
         {
            return _ownedFeatureInverting;
         }
         set
         {
            _ownedFeatureInverting = value;
         }
      }
      public IEnumerable<Identity> OwnedFeatureChaining
      {
         get
         {
            return _ownedFeatureChaining;
         }
         set
         {
            _ownedFeatureChaining = value;
         }
      }
      public bool IsPortion { get; set; }
      public bool IsVariable { get; set; }
      public bool IsConstant { get; set; }
      /// <summary>
      /// OwnedRedefinition and OwnedSubsetting hold sequences, while OwnedReferenceSubsetting and
      /// OwnedCrossSubsetting each hold at most one Identity.
      /// </summary>
      public Identity OwnedReferenceSubsetting { get; set; }
      public Identity FeatureTarget { get; set; }
      public Identity CrossFeature { get; set; }
      /// <summary>
      /// Direction starts at default(FeatureDirectionKind). Like the flags, it has no marker
      /// showing whether it was ever set.
      /// </summary>
      public FeatureDirectionKind Direction { get; set; }
      public Identity OwnedCrossSubsetting { get; set; }
      public IEnumerable<Identity> OwnedSpecialization
      {
         get
         {
            return _ownedSpecialization;
         }
         set
         {
            _ownedSpecialization = value;
         }
      }
      public IEnumerable<Identity> OwnedFeatureMembership
      {
         get
         {
            return _ownedFeatureMembership;
         }
         set
         {
            _ownedFeatureMembership = value;
         }
      }
      public IEnumerable<Identity> Feature
      {
         get
         {
            return _feature;
         }
         set
         {
            _feature = value;
         }
      }
      public IEnumerable<Identity> OwnedFeature
      {
         get
         {
            return _ownedFeature;
         }
         set
         {
            _ownedFeature = value;
         }
      }
      public IEnumerable<Identity> Input
      {
         get
         {
            return _input;
         }
         set
         {
            _input = value;
         }
      }
      public IEnumerable<Identity> Output
      {
         get
         {
            return _output;
         }
         set
         {
            _output = value;
         }
      }
      public bool IsAbstract { get; set; }
      public IEnumerable<Identity> InheritedMembership
      {
         get
         {
            return _inheritedMembership;
         }
         set
         {
            _inheritedMembership = value;
         }
      }
      public IEnumerable<Identity> EndFeature
      {
         get
         {
            return _endFeature;
         }
         set
         {
            _endFeature = value;
         }
      }
      public IEnumerable<Identity> OwnedEndFeature
      {
         get
         {
            return _ownedEndFeature;
         }
         set
         {
            _ownedEndFeature = value;
         }
      }
      /// <summary>
      /// IsSufficient and IsConjugated are stored apart from OwnedConjugator. Assigning
      /// OwnedConjugator does not change IsConjugated, so callers must keep the two consistent
      /// themselves.
      /// </summary>
      public bool IsSufficient { get; set; }
      public Identity OwnedConjugator { get; set; }
      public bool IsConjugated { get; set; }
      public IEnumerable<Identity> InheritedFeature
      {
         get
         {
            return _inheritedFeature;
         }
         set
         {
            _inheritedFeature = value;
         }
      }
      /// <summary>
      /// Multiplicity is a single Identity rather than a sequence, so it starts at
      /// default(Identity) and not at an empty collection.
      /// </summary>
      public Identity Multiplicity { get; set; }
      public IEnumerable<Identity> UnioningType
      {
         get
         {
            return _unioningType;
         }
         set
         {
            _unioningType = value;
         }
      }
      public IEnumerable<Identity> OwnedIntersecting
      {
         get
         {
            return _ownedIntersecting;
         }
         set
         {
            _ownedIntersecting = value;
         }
      }
      public IEnumerable<Identity> IntersectingType
      {
         get
         {
            return _intersectingType;
         }
         set
         {
            _intersectingType = value;
         }
      }
      public IEnumerable<Identity> OwnedUnioning
      {
         get
         {
            return _ownedUnioning;
         }
         set
         {
            _ownedUnioning = value;
         }
      }
      public IEnumerable<Identity> OwnedDisjoining
      {
         get
         {
            return _ownedDisjoining;
         }
         set
         {
            _ownedDisjoining = value;
         }
      }
      public IEnumerable<Identity> FeatureMembership
      {
         get
         {
            return _featureMembership;
         }
         set
         {
            _featureMembership = value;
         }
      }
      public IEnumerable<Identity> DifferencingType
      {
         get
         {
            return _differencingType;
         }
         set
         {
            _differencingType = value;
         }
      }
      public IEnumerable<Identity> OwnedDifferencing
      {
         get
         {
            return _ownedDifferencing;
         }
         set
         {
            _ownedDifferencing = value;
         }
      }
      public IEnumerable<Identity> DirectedFeature
      {
         get
         {
            return _directedFeature;
         }
         set
         {
            _directedFeature = value;
         }
      }
      public IEnumerable<Identity> Membership
      {
         get
         {
            return _membership;
         }
         set
         {
            _membership = value;
         }
      }
      public IEnumerable<Identity> OwnedImport
      {
         get
         {
            return _ownedImport;
         }
         set
         {
            _ownedImport = value;
         }
      }
      public IEnumerable<Identity> Member
      {
         get
         {
            return _member;
         }
         set
         {
            _member = value;
         }
      }
      public IEnumerable<Identity> OwnedMember
      {
         get
         {
            return _ownedMember;
         }
         set
         {
            _ownedMember = value;
         }
      }
      public IEnumerable<Identity> OwnedMembership
      {
         get
         {
            return _ownedMembership;
         }
         set
         {
            _ownedMembership = value;
         }
      }
      public IEnumerable<Identity> ImportedMembership
      {
         get
         {
            return _importedMembership;
         }
         set
         {
            _importedMembership = value;
         }
      }
      /// <summary>
      /// OwningMembership, OwningRelationship and OwningNamespace are stored separately with no
      /// checks between them. This object can hold any combination of them, including all three
      /// left at default.
      /// </summary>
      public Identity OwningMembership { get; set; }
      public Identity OwningRelationship { get; set; }
      public Identity OwningNamespace { get; set; }
      /// <summary>
      /// ElementId is a plain string that starts as null. Nothing here generates or checks it, so
      /// an instance has no identifier until a caller sets one.
      /// </summary>
      public string ElementId { get; set; }
      /// <summary>
      /// OwnedRelationship, OwnedElement and Owner are separate stored values. Setting one does not
      /// update the others, so any agreement between them depends on whoever fills the object.
      /// </summary>
      public IEnumerable<Identity> OwnedRelationship
      {
         get
         {
            return _ownedRelationship;
         }
         set
         {
            _ownedRelationship = value;
         }
      }
      public Identity Owner { get; set; }
      public IEnumerable<Identity> OwnedElement
      {
         get
         {
            return _ownedElement;
         }
         set
         {
            _ownedElement = value;
         }
      }
      public IEnumerable<Identity> Documentation
      {
         get
         {
            return _documentation;
         }
         set
         {
            _documentation = value;
         }
      }
      public IEnumerable<Identity> OwnedAnnotation
      {
         get
         {
            return _ownedAnnotation;
         }
         set
         {
            _ownedAnnotation = value;
         }
      }
      public IEnumerable<Identity> TextualRepresentation
      {
         get
         {
            return _textualRepresentation;
         }
         set
         {
            _textualRepresentation = value;
         }
      }
      /// <summary>
      /// AliasIds is the only sequence of strings rather than Identity values. It follows the same
      /// empty-start and store-as-given rules as the other sequences.
      /// </summary>
      public IEnumerable<string> AliasIds
      {
         get
         {
            return _aliasIds;
         }
         set
         {
            _aliasIds = value;
         }
      }
      /// <summary>
      /// The name properties are independent strings that all start as null. None is derived from
      /// another here, so setting DeclaredName leaves Name, ShortName and QualifiedName untouched.
      /// </summary>
      public string DeclaredShortName { get; set; }
      public string DeclaredName { get; set; }
      public string ShortName { get; set; }
      public string Name { get; set; }
      public string QualifiedName { get; set; }
      /// <summary>
      /// IsImpliedIncluded and IsLibraryElement, like the other flags, start false and are plain
      /// stored values with no effect on any other property here.
      /// </summary>
      public bool IsImpliedIncluded { get; set; }
      public bool IsLibraryElement { get; set; }
      #endregion IDtoBase
      #region IDtoCollectExpression
      /// <summary>
      /// Operator is the only member of the IDtoCollectExpression region. Like the other strings,
      /// it starts as null and is stored exactly as given, with no check on its content.
      /// </summary>
      public string Operator { get; set; }
      #endregion IDtoCollectExpression
   }
}
