/*
 * Holds one element's state as a flat, mutable record of get/set properties, each backed by a
 * private field, and implements IDtoBase. No member computes, validates or links values: every
 * setter stores exactly what it is given and every getter returns it unchanged. Links to other
 * elements are Identity values, held singly or as sequences; flags are bools and names are
 * strings. Sequence fields start as empty sequences, so a freshly constructed instance can be
 * enumerated without null checks until a caller assigns something else.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// The parameterless constructor does no work, so an instance is filled only through its
	/// property setters. No property is required, so a partly filled instance is valid here, and
	/// readers must cope with the defaults of anything left unset.
	/// </summary>
	public class DtoFeatureReferenceExpression : IDtoBase
	{
		
		/// <summary>
		/// Constructs a new instance for creating a new element.
		/// </summary>
		public DtoFeatureReferenceExpression()
		{
		
		}

		/// <summary>
		/// Single references like this one have no initializer, so they hold the default value of
		/// Identity until assigned. Reading Function, Result or any other single-reference property
		/// on a new instance yields that default, not a looked-up element.
		/// </summary>
		private Identity function;
		public Identity Function {get { return function; } set {function = value;}}

		private Identity result;
		public Identity Result {get { return result; } set {result = value;}}

		/// <summary>
		/// Boolean flags start false, so an instance where IsModelLevelEvaluable was never set
		/// cannot be told apart from one where it was set to false. The class keeps no record of
		/// which properties were assigned.
		/// </summary>
		private bool isModelLevelEvaluable;
		public bool IsModelLevelEvaluable {get { return isModelLevelEvaluable; } set {isModelLevelEvaluable = value;}}

		/// <summary>
		/// Every sequence property starts as Enumerable.Empty, so Behavior.Count() on a new
		/// instance is 0 rather than a NullReferenceException. The setter keeps the reference it
		/// receives without copying it. Assigning a List and then adding to that list changes what
		/// Behavior returns. Assigning null makes the getter return null, which ends the empty
		/// default for this property.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Behavior {get { return behavior; } set {behavior = value;}}

		/// <summary>
		/// Parameter is stored independently of Input and Output further down. Setting one never
		/// updates the others, and the class does not compare them.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Parameter {get { return parameter; } set {parameter = value;}}

		private Identity owningType;
		public Identity OwningType {get { return owningType; } set {owningType = value;}}

		private bool isUnique;
		public bool IsUnique {get { return isUnique; } set {isUnique = value;}}

		private bool isOrdered;
		public bool IsOrdered {get { return isOrdered; } set {isOrdered = value;}}

		/// <summary>
		/// A deferred LINQ query assigned here is stored unevaluated and runs again on each
		/// enumeration of Type. Its result can therefore differ between two reads if the query's
		/// source changes in between.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Type {get { return type; } set {type = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition {get { return ownedRedefinition; } set {ownedRedefinition = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting {get { return ownedSubsetting; } set {ownedSubsetting = value;}}

		private Identity owningFeatureMembership;
		public Identity OwningFeatureMembership {get { return owningFeatureMembership; } set {owningFeatureMembership = value;}}

		private bool isComposite;
		public bool IsComposite {get { return isComposite; } set {isComposite = value;}}

		private bool isEnd;
		public bool IsEnd {get { return isEnd; } set {isEnd = value;}}

		/// <summary>
		/// EndOwningType and IsEnd are separate fields with nothing tying one to the other. IsEnd
		/// can be true while EndOwningType is still at its default.
		/// </summary>
		private Identity endOwningType;
		public Identity EndOwningType {get { return endOwningType; } set {endOwningType = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedTyping {get { return ownedTyping; } set {ownedTyping = value;}}

		private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeaturingType {get { return featuringType; } set {featuringType = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing {get { return ownedTypeFeaturing; } set {ownedTypeFeaturing = value;}}

		private bool isDerived;
		public bool IsDerived {get { return isDerived; } set {isDerived = value;}}

		private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> ChainingFeature {get { return chainingFeature; } set {chainingFeature = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting {get { return ownedFeatureInverting; } set {ownedFeatureInverting = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining {get { return ownedFeatureChaining; } set {ownedFeatureChaining = value;}}

		private bool isPortion;
		public bool IsPortion {get { return isPortion; } set {isPortion = value;}}

		private bool isVariable;
		public bool IsVariable {get { return isVariable; } set {isVariable = value;}}

		private bool isConstant;
		public bool IsConstant {get { return isConstant; } set {isConstant = value;}}

		/// <summary>
		/// OwnedReferenceSubsetting holds one Identity while OwnedSubsetting above holds a
		/// sequence. The class does not check that this single value appears in that sequence, or
		/// the reverse.
		/// </summary>
		private Identity ownedReferenceSubsetting;
		public Identity OwnedReferenceSubsetting {get { return ownedReferenceSubsetting; } set {ownedReferenceSubsetting = value;}}

		private Identity featureTarget;
		public Identity FeatureTarget {get { return featureTarget; } set {featureTarget = value;}}

		private Identity crossFeature;
		public Identity CrossFeature {get { return crossFeature; } set {crossFeature = value;}}

		/// <summary>
		/// Direction holds default(FeatureDirectionKind) until assigned, and the setter accepts any
		/// value of that type without a range check.
		/// </summary>
		private FeatureDirectionKind direction;
		public FeatureDirectionKind Direction {get { return direction; } set {direction = value;}}

		private Identity ownedCrossSubsetting;
		public Identity OwnedCrossSubsetting {get { return ownedCrossSubsetting; } set {ownedCrossSubsetting = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization {get { return ownedSpecialization; } set {ownedSpecialization = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership {get { return ownedFeatureMembership; } set {ownedFeatureMembership = value;}}

		/// <summary>
		/// Feature and OwnedFeature are independent sequences. The class does not check that owned
		/// items also appear in Feature, and it does not remove duplicates, so one Identity may
		/// appear in both, or several times in one.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Feature {get { return feature; } set {feature = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeature {get { return ownedFeature; } set {ownedFeature = value;}}

		private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Input {get { return input; } set {input = value;}}

		private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Output {get { return output; } set {output = value;}}

		private bool isAbstract;
		public bool IsAbstract {get { return isAbstract; } set {isAbstract = value;}}

		private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> InheritedMembership {get { return inheritedMembership; } set {inheritedMembership = value;}}

		private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> EndFeature {get { return endFeature; } set {endFeature = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature {get { return ownedEndFeature; } set {ownedEndFeature = value;}}

		private bool isSufficient;
		public bool IsSufficient {get { return isSufficient; } set {isSufficient = value;}}

		private Identity ownedConjugator;
		public Identity OwnedConjugator {get { return ownedConjugator; } set {ownedConjugator = value;}}

		/// <summary>
		/// IsConjugated is a stored flag, not computed from OwnedConjugator above, so the two can
		/// disagree if callers set them inconsistently.
		/// </summary>
		private bool isConjugated;
		public bool IsConjugated {get { return isConjugated; } set {isConjugated = value;}}

		private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> InheritedFeature {get { return inheritedFeature; } set {inheritedFeature = value;}}

		private Identity multiplicity;
		public Identity Multiplicity {get { return multiplicity; } set {multiplicity = value;}}

		private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> UnioningType {get { return unioningType; } set {unioningType = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting {get { return ownedIntersecting; } set {ownedIntersecting = value;}}

		private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> IntersectingType {get { return intersectingType; } set {intersectingType = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning {get { return ownedUnioning; } set {ownedUnioning = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining {get { return ownedDisjoining; } set {ownedDisjoining = value;}}

		private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeatureMembership {get { return featureMembership; } set {featureMembership = value;}}

		private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DifferencingType {get { return differencingType; } set {differencingType = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing {get { return ownedDifferencing; } set {ownedDifferencing = value;}}

		private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DirectedFeature {get { return directedFeature; } set {directedFeature = value;}}

		/// <summary>
		/// Membership is not built here from OwnedMembership, ImportedMembership or
		/// InheritedMembership. Each of these sequences holds only what was assigned to it.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Membership {get { return membership; } set {membership = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedImport {get { return ownedImport; } set {ownedImport = value;}}

		private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Member {get { return member; } set {member = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMember {get { return ownedMember; } set {ownedMember = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMembership {get { return ownedMembership; } set {ownedMembership = value;}}

		private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> ImportedMembership {get { return importedMembership; } set {importedMembership = value;}}

		private Identity owningMembership;
		public Identity OwningMembership {get { return owningMembership; } set {owningMembership = value;}}

		private Identity owningRelationship;
		public Identity OwningRelationship {get { return owningRelationship; } set {owningRelationship = value;}}

		private Identity owningNamespace;
		public Identity OwningNamespace {get { return owningNamespace; } set {owningNamespace = value;}}

		/// <summary>
		/// ElementId has no initializer, so it is null until set. The setter accepts any string,
		/// including an empty one, and checks neither format nor uniqueness.
		/// </summary>
		private string elementId;
		public string ElementId {get { return elementId; } set {elementId = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship {get { return ownedRelationship; } set {ownedRelationship = value;}}

		/// <summary>
		/// Owner, OwningNamespace, OwningRelationship and OwningMembership are four separate
		/// fields. Assigning one leaves the others at whatever they held, so they agree only if
		/// every caller sets them together.
		/// </summary>
		private Identity owner;
		public Identity Owner {get { return owner; } set {owner = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedElement {get { return ownedElement; } set {ownedElement = value;}}

		private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Documentation {get { return documentation; } set {documentation = value;}}

		private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation {get { return ownedAnnotation; } set {ownedAnnotation = value;}}

		private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation {get { return textualRepresentation; } set {textualRepresentation = value;}}

		/// <summary>
		/// AliasIds is the only sequence of strings rather than Identity values. Like the other
		/// sequences, it starts empty and stores the assigned sequence as given.
		/// </summary>
		private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
		public System.Collections.Generic.IEnumerable<string> AliasIds {get { return aliasIds; } set {aliasIds = value;}}

		private string declaredShortName;
		public string DeclaredShortName {get { return declaredShortName; } set {declaredShortName = value;}}

		/// <summary>
		/// DeclaredName and Name are stored separately, as are DeclaredShortName and ShortName.
		/// Setting DeclaredName = "A" on a new instance leaves Name null, because no property
		/// derives its value from another.
		/// </summary>
		private string declaredName;
		public string DeclaredName {get { return declaredName; } set {declaredName = value;}}

		private bool isImpliedIncluded;
		public bool IsImpliedIncluded {get { return isImpliedIncluded; } set {isImpliedIncluded = value;}}

		private string shortName;
		public string ShortName {get { return shortName; } set {shortName = value;}}

		private string name;
		public string Name {get { return name; } set {name = value;}}

		/// <summary>
		/// QualifiedName is not assembled from Name or OwningNamespace; it holds only what a caller
		/// assigns.
		/// </summary>
		private string qualifiedName;
		public string QualifiedName {get { return qualifiedName; } set {qualifiedName = value;}}

		private bool isLibraryElement;
		public bool IsLibraryElement {get { return isLibraryElement; } set {isLibraryElement = value;}}

		/// <summary>
		/// Like the other single references, Referent starts at the Identity default and is
		/// replaced as a whole on each assignment.
		/// </summary>
		private Identity referent;
		public Identity Referent {get { return referent; } set {referent = value;}}
	}
}
