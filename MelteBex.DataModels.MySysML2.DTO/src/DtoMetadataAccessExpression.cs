/*
 * Holds one metadata access expression as a flat record, with its links to other model elements
 * stored as `Identity` references. It also holds boolean flags, a direction value and several name
 * strings. There is no behaviour: each member is a get/set property. Its state is all per
 * instance, and the properties can be set in any order. Every collection property is backed by a
 * private field that starts as an empty sequence. Reading one on a new instance therefore yields
 * zero items rather than null. Single references marked `Identity?` may be absent, and the
 * unmarked ones have no initializer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements `IDtoBase`, so code that works through that interface can handle this type
    /// alongside the other DTOs.
    /// </summary>
    public class DtoMetadataAccessExpression : IDtoBase
    {
        /// <summary>
        /// Starts as `Enumerable.Empty`, so `Behavior.Count()` is 0 on a fresh instance instead of
        /// throwing. The same pattern repeats for every private sequence field in this class.
        /// </summary>
        private IEnumerable<Identity> _behavior = Enumerable.Empty<Identity>();
        /// <summary>
        /// The nullable annotation marks this reference as optional, so null here means the
        /// expression names no function.
        /// </summary>
        public Identity? Function { get; set; }
        private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();
        /// <summary>
        /// Not annotated nullable and has no initializer, so it keeps its type's default until a
        /// caller or deserializer assigns it.
        /// </summary>
        public Identity Result { get; set; }
        public bool IsModelLevelEvaluable { get; set; }
        /// <summary>
        /// The setter keeps whatever sequence it is handed, with no copy and no null check.
        /// Assigning a LINQ query makes each enumeration run that query again, and assigning null
        /// makes later reads return null despite the empty default.
        /// </summary>
        public IEnumerable<Identity> Behavior { get => _behavior; set => _behavior = value; }
        public IEnumerable<Identity> Parameter { get => _parameter; set => _parameter = value; }
        public Identity? OwningType { get; set; }
        public bool IsUnique { get; set; }
        public bool IsOrdered { get; set; }
        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();
        /// <summary>
        /// Holds only references to the typing elements, not the elements themselves; resolving
        /// them to objects happens outside this class.
        /// </summary>
        public IEnumerable<Identity> Type { get => _type; set => _type = value; }
        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get => _ownedRedefinition; set => _ownedRedefinition = value; }
        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get => _ownedSubsetting; set => _ownedSubsetting = value; }
        /// <summary>
        /// Optional, like the other `Owning…` references here, so null stands for no such owner.
        /// </summary>
        public Identity? OwningFeatureMembership { get; set; }
        public bool IsComposite { get; set; }
        public bool IsEnd { get; set; }
        public Identity? EndOwningType { get; set; }
        private IEnumerable<Identity> _ownedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping { get => _ownedTyping; set => _ownedTyping = value; }
        private IEnumerable<Identity> _featuringType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get => _featuringType; set => _featuringType = value; }
        private IEnumerable<Identity> _ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get => _ownedTypeFeaturing; set => _ownedTypeFeaturing = value; }
        public bool IsDerived { get; set; }
        private IEnumerable<Identity> _chainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature { get => _chainingFeature; set => _chainingFeature = value; }
        private IEnumerable<Identity> _ownedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get => _ownedFeatureInverting; set => _ownedFeatureInverting = value; }
        private IEnumerable<Identity> _ownedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get => _ownedFeatureChaining; set => _ownedFeatureChaining = value; }
        public bool IsPortion { get; set; }
        public bool IsVariable { get; set; }
        public bool IsConstant { get; set; }
        public Identity? OwnedReferenceSubsetting { get; set; }
        public Identity? FeatureTarget { get; set; }
        public Identity? CrossFeature { get; set; }
        /// <summary>
        /// An enum-typed property with no initializer, so a new instance holds the enum's zero
        /// value until it is set.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        public Identity? OwnedCrossSubsetting { get; set; }
        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get => _ownedSpecialization; set => _ownedSpecialization = value; }
        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get => _ownedFeatureMembership; set => _ownedFeatureMembership = value; }
        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get => _feature; set => _feature = value; }
        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get => _ownedFeature; set => _ownedFeature = value; }
        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get => _input; set => _input = value; }
        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get => _output; set => _output = value; }
        public bool IsAbstract { get; set; }
        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership { get => _inheritedMembership; set => _inheritedMembership = value; }
        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get => _endFeature; set => _endFeature = value; }
        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get => _ownedEndFeature; set => _ownedEndFeature = value; }
        public bool IsSufficient { get; set; }
        /// <summary>
        /// Optional single reference; `IsConjugated` is stored separately, and nothing in this
        /// class keeps the two consistent.
        /// </summary>
        public Identity? OwnedConjugator { get; set; }
        public bool IsConjugated { get; set; }
        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature { get => _inheritedFeature; set => _inheritedFeature = value; }
        /// <summary>
        /// Non-nullable with no initializer, matching `Result` and `Owner`, so code reading it
        /// should not assume it was filled unless the instance came from a populated source.
        /// </summary>
        public Identity Multiplicity { get; set; }
        private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType { get => _unioningType; set => _unioningType = value; }
        private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get => _ownedIntersecting; set => _ownedIntersecting = value; }
        private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get => _intersectingType; set => _intersectingType = value; }
        private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get => _ownedUnioning; set => _ownedUnioning = value; }
        private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get => _ownedDisjoining; set => _ownedDisjoining = value; }
        private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get => _featureMembership; set => _featureMembership = value; }
        private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get => _differencingType; set => _differencingType = value; }
        private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get => _ownedDifferencing; set => _ownedDifferencing = value; }
        private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get => _directedFeature; set => _directedFeature = value; }
        private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();
        /// <summary>
        /// Members, memberships and the owned and imported subsets are each stored as an
        /// independent list. No property is computed from another, so keeping them in step is up to
        /// whoever fills the object.
        /// </summary>
        public IEnumerable<Identity> Membership { get => _membership; set => _membership = value; }
        private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get => _ownedImport; set => _ownedImport = value; }
        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get => _member; set => _member = value; }
        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get => _ownedMember; set => _ownedMember = value; }
        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get => _ownedMembership; set => _ownedMembership = value; }
        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get => _importedMembership; set => _importedMembership = value; }
        public Identity? OwningMembership { get; set; }
        public Identity? OwningRelationship { get; set; }
        public Identity? OwningNamespace { get; set; }
        /// <summary>
        /// A plain string with no initializer or validation, so any value, including empty, is
        /// accepted as the identifier.
        /// </summary>
        public string ElementId { get; set; }
        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get => _ownedRelationship; set => _ownedRelationship = value; }
        /// <summary>
        /// Unlike `OwningNamespace` and `OwningRelationship`, this owner reference is not annotated
        /// nullable.
        /// </summary>
        public Identity Owner { get; set; }
        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get => _documentation; set => _documentation = value; }
        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get => _ownedAnnotation; set => _ownedAnnotation = value; }
        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get => _textualRepresentation; set => _textualRepresentation = value; }
        /// <summary>
        /// The only collection of strings rather than `Identity` values; it defaults to an empty
        /// sequence the same way.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get => _aliasIds; set => _aliasIds = value; }
        /// <summary>
        /// The only name property without a nullable annotation; the other four name strings may be
        /// null to show they are unset.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string? DeclaredName { get; set; }
        public string? ShortName { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// Stored as given, not derived from `Name` or `OwningNamespace`, so it can disagree with
        /// them if they are set separately.
        /// </summary>
        public string? QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        /// <summary>
        /// Optional reference, left null when no element is referenced.
        /// </summary>
        public Identity? ReferencedElement { get; set; }
    }

}
