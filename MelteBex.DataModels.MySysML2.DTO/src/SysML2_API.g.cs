#nullable enable

using System.Text.Json.Serialization;

namespace MelteBex.DataModels.MySysML2.DTO {

	[JsonConverter(typeof(JsonStringEnumConverter<FeatureDirectionKind>))]
	public enum FeatureDirectionKind {
		@in,
		@out,
		inout
	}

	[JsonConverter(typeof(JsonStringEnumConverter<PortionKind>))]
	public enum PortionKind {
		snapshot,
		timeslice
	}
}

namespace MelteBex.DataModels.MySysML2.DTO {
	public class DtoFlowUsage : IDtoBase {
		private System.Collections.Generic.IEnumerable<Identity> payloadType = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> PayloadType {
			get {
				return payloadType;
			}
			set {
				payloadType = value;
			}
		}

		private Identity targetInputFeature;

		public Identity TargetInputFeature {
			get {
				return targetInputFeature;
			}
			set {
				targetInputFeature = value;
			}
		}

		private Identity sourceOutputFeature;

		public Identity SourceOutputFeature {
			get {
				return sourceOutputFeature;
			}
			set {
				sourceOutputFeature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> flowEnd = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> FlowEnd {
			get {
				return flowEnd;
			}
			set {
				flowEnd = value;
			}
		}

		private Identity payloadFeature;

		public Identity PayloadFeature {
			get {
				return payloadFeature;
			}
			set {
				payloadFeature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> interaction = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Interaction {
			get {
				return interaction;
			}
			set {
				interaction = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> actionDefinition = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> ActionDefinition {
			get {
				return actionDefinition;
			}
			set {
				actionDefinition = value;
			}
		}

		private bool mayTimeVary;
		private bool isReference;
		private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> definition = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedUsage = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedReference = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedAttribute = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedItem = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedPart = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedPort = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedConnection = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedFlow = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedInterface = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedAllocation = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedAction = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedState = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedTransition = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedCalculation = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedConstraint = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedRequirement = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedConcern = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedCase = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedUseCase = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedView = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedRendering = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> nestedMetadata = System.Linq.Enumerable.Empty<Identity>();

		public bool MayTimeVary {
			get {
				return mayTimeVary;
			}
			set {
				mayTimeVary = value;
			}
		}

		public bool IsReference {
			get {
				return isReference;
			}
			set {
				isReference = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> Variant {
			get {
				return variant;
			}
			set {
				variant = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> VariantMembership {
			get {
				return variantMembership;
			}
			set {
				variantMembership = value;
			}
		}

		private Identity owningDefinition;

		public Identity OwningDefinition {
			get {
				return owningDefinition;
			}
			set {
				owningDefinition = value;
			}
		}

		private Identity owningUsage;

		public Identity OwningUsage {
			get {
				return owningUsage;
			}
			set {
				owningUsage = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> Definition {
			get {
				return definition;
			}
			set {
				definition = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> Usage {
			get {
				return usage;
			}
			set {
				usage = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> DirectedUsage {
			get {
				return directedUsage;
			}
			set {
				directedUsage = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedUsage {
			get {
				return nestedUsage;
			}
			set {
				nestedUsage = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedReference {
			get {
				return nestedReference;
			}
			set {
				nestedReference = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedAttribute {
			get {
				return nestedAttribute;
			}
			set {
				nestedAttribute = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration {
			get {
				return nestedEnumeration;
			}
			set {
				nestedEnumeration = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence {
			get {
				return nestedOccurrence;
			}
			set {
				nestedOccurrence = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedItem {
			get {
				return nestedItem;
			}
			set {
				nestedItem = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedPart {
			get {
				return nestedPart;
			}
			set {
				nestedPart = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedPort {
			get {
				return nestedPort;
			}
			set {
				nestedPort = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedConnection {
			get {
				return nestedConnection;
			}
			set {
				nestedConnection = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedFlow {
			get {
				return nestedFlow;
			}
			set {
				nestedFlow = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedInterface {
			get {
				return nestedInterface;
			}
			set {
				nestedInterface = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedAllocation {
			get {
				return nestedAllocation;
			}
			set {
				nestedAllocation = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedAction {
			get {
				return nestedAction;
			}
			set {
				nestedAction = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedState {
			get {
				return nestedState;
			}
			set {
				nestedState = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedTransition {
			get {
				return nestedTransition;
			}
			set {
				nestedTransition = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedCalculation {
			get {
				return nestedCalculation;
			}
			set {
				nestedCalculation = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedConstraint {
			get {
				return nestedConstraint;
			}
			set {
				nestedConstraint = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedRequirement {
			get {
				return nestedRequirement;
			}
			set {
				nestedRequirement = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedConcern {
			get {
				return nestedConcern;
			}
			set {
				nestedConcern = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedCase {
			get {
				return nestedCase;
			}
			set {
				nestedCase = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase {
			get {
				return nestedAnalysisCase;
			}
			set {
				nestedAnalysisCase = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase {
			get {
				return nestedVerificationCase;
			}
			set {
				nestedVerificationCase = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedUseCase {
			get {
				return nestedUseCase;
			}
			set {
				nestedUseCase = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedView {
			get {
				return nestedView;
			}
			set {
				nestedView = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint {
			get {
				return nestedViewpoint;
			}
			set {
				nestedViewpoint = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedRendering {
			get {
				return nestedRendering;
			}
			set {
				nestedRendering = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> NestedMetadata {
			get {
				return nestedMetadata;
			}
			set {
				nestedMetadata = value;
			}
		}

		private bool isVariation;

		public bool IsVariation {
			get {
				return isVariation;
			}
			set {
				isVariation = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> relatedFeature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> RelatedFeature {
			get {
				return relatedFeature;
			}
			set {
				relatedFeature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> association = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Association {
			get {
				return association;
			}
			set {
				association = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> connectorEnd = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> ConnectorEnd {
			get {
				return connectorEnd;
			}
			set {
				connectorEnd = value;
			}
		}

		private Identity sourceFeature;

		public Identity SourceFeature {
			get {
				return sourceFeature;
			}
			set {
				sourceFeature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> targetFeature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> TargetFeature {
			get {
				return targetFeature;
			}
			set {
				targetFeature = value;
			}
		}

		private Identity defaultFeaturingType;

		public Identity DefaultFeaturingType {
			get {
				return defaultFeaturingType;
			}
			set {
				defaultFeaturingType = value;
			}
		}

		private Identity owningType;

		public Identity OwningType {
			get {
				return owningType;
			}
			set {
				owningType = value;
			}
		}

		private bool isUnique;

		public bool IsUnique {
			get {
				return isUnique;
			}
			set {
				isUnique = value;
			}
		}

		private bool isOrdered;

		public bool IsOrdered {
			get {
				return isOrdered;
			}
			set {
				isOrdered = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition {
			get {
				return ownedRedefinition;
			}
			set {
				ownedRedefinition = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting {
			get {
				return ownedSubsetting;
			}
			set {
				ownedSubsetting = value;
			}
		}

		private Identity owningFeatureMembership;

		public Identity OwningFeatureMembership {
			get {
				return owningFeatureMembership;
			}
			set {
				owningFeatureMembership = value;
			}
		}

		private bool isComposite;

		public bool IsComposite {
			get {
				return isComposite;
			}
			set {
				isComposite = value;
			}
		}

		private bool isEnd;

		public bool IsEnd {
			get {
				return isEnd;
			}
			set {
				isEnd = value;
			}
		}

		private Identity endOwningType;

		public Identity EndOwningType {
			get {
				return endOwningType;
			}
			set {
				endOwningType = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedTyping {
			get {
				return ownedTyping;
			}
			set {
				ownedTyping = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> FeaturingType {
			get {
				return featuringType;
			}
			set {
				featuringType = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing {
			get {
				return ownedTypeFeaturing;
			}
			set {
				ownedTypeFeaturing = value;
			}
		}

		private bool isDerived;

		public bool IsDerived {
			get {
				return isDerived;
			}
			set {
				isDerived = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> ChainingFeature {
			get {
				return chainingFeature;
			}
			set {
				chainingFeature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting {
			get {
				return ownedFeatureInverting;
			}
			set {
				ownedFeatureInverting = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining {
			get {
				return ownedFeatureChaining;
			}
			set {
				ownedFeatureChaining = value;
			}
		}

		private bool isPortion;

		public bool IsPortion {
			get {
				return isPortion;
			}
			set {
				isPortion = value;
			}
		}

		private bool isVariable;

		public bool IsVariable {
			get {
				return isVariable;
			}
			set {
				isVariable = value;
			}
		}

		private bool isConstant;

		public bool IsConstant {
			get {
				return isConstant;
			}
			set {
				isConstant = value;
			}
		}

		private Identity ownedReferenceSubsetting;

		public Identity OwnedReferenceSubsetting {
			get {
				return ownedReferenceSubsetting;
			}
			set {
				ownedReferenceSubsetting = value;
			}
		}

		private Identity featureTarget;

		public Identity FeatureTarget {
			get {
				return featureTarget;
			}
			set {
				featureTarget = value;
			}
		}

		private Identity crossFeature;

		public Identity CrossFeature {
			get {
				return crossFeature;
			}
			set {
				crossFeature = value;
			}
		}

		private MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind direction = MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind.@in;

		public FeatureDirectionKind Direction {
			get {
				return direction;
			}
			set {
				direction = value;
			}
		}

		private Identity ownedCrossSubsetting;

		public Identity OwnedCrossSubsetting {
			get {
				return ownedCrossSubsetting;
			}
			set {
				ownedCrossSubsetting = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization {
			get {
				return ownedSpecialization;
			}
			set {
				ownedSpecialization = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership {
			get {
				return ownedFeatureMembership;
			}
			set {
				ownedFeatureMembership = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Feature {
			get {
				return feature;
			}
			set {
				feature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedFeature {
			get {
				return ownedFeature;
			}
			set {
				ownedFeature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Input {
			get {
				return input;
			}
			set {
				input = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Output {
			get {
				return output;
			}
			set {
				output = value;
			}
		}

		private bool isAbstract;

		public bool IsAbstract {
			get {
				return isAbstract;
			}
			set {
				isAbstract = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> InheritedMembership {
			get {
				return inheritedMembership;
			}
			set {
				inheritedMembership = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> EndFeature {
			get {
				return endFeature;
			}
			set {
				endFeature = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature {
			get {
				return ownedEndFeature;
			}
			set {
				ownedEndFeature = value;
			}
		}

		private bool isSufficient;

		public bool IsSufficient {
			get {
				return isSufficient;
			}
			set {
				isSufficient = value;
			}
		}

		private Identity ownedConjugator;

		public Identity OwnedConjugator {
			get {
				return ownedConjugator;
			}
			set {
				ownedConjugator = value;
			}
		}

		private bool isConjugated;

		public bool IsConjugated {
			get {
				return isConjugated;
			}
			set {
				isConjugated = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> InheritedFeature {
			get {
				return inheritedFeature;
			}
			set {
				inheritedFeature = value;
			}
		}

		private Identity multiplicity;

		public Identity Multiplicity {
			get {
				return multiplicity;
			}
			set {
				multiplicity = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
		private Identity owningMembership;
		private Identity owningRelationship;
		private Identity owningNamespace;

		public System.Collections.Generic.IEnumerable<Identity> UnioningType {
			get {
				return unioningType;
			}
			set {
				unioningType = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting {
			get {
				return ownedIntersecting;
			}
			set {
				ownedIntersecting = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> IntersectingType {
			get {
				return intersectingType;
			}
			set {
				intersectingType = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning {
			get {
				return ownedUnioning;
			}
			set {
				ownedUnioning = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining {
			get {
				return ownedDisjoining;
			}
			set {
				ownedDisjoining = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> FeatureMembership {
			get {
				return featureMembership;
			}
			set {
				featureMembership = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> DifferencingType {
			get {
				return differencingType;
			}
			set {
				differencingType = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing {
			get {
				return ownedDifferencing;
			}
			set {
				ownedDifferencing = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> DirectedFeature {
			get {
				return directedFeature;
			}
			set {
				directedFeature = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> Membership {
			get {
				return membership;
			}
			set {
				membership = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedImport {
			get {
				return ownedImport;
			}
			set {
				ownedImport = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> Member {
			get {
				return member;
			}
			set {
				member = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedMember {
			get {
				return ownedMember;
			}
			set {
				ownedMember = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedMembership {
			get {
				return ownedMembership;
			}
			set {
				ownedMembership = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> ImportedMembership {
			get {
				return importedMembership;
			}
			set {
				importedMembership = value;
			}
		}

		public Identity OwningMembership {
			get {
				return owningMembership;
			}
			set {
				owningMembership = value;
			}
		}

		public Identity OwningRelationship {
			get {
				return owningRelationship;
			}
			set {
				owningRelationship = value;
			}
		}

		public Identity OwningNamespace {
			get {
				return owningNamespace;
			}
			set {
				owningNamespace = value;
			}
		}

		private string elementId;

		public string ElementId {
			get {
				return elementId;
			}
			set {
				elementId = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
		private Identity owner;
		private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
		private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship {
			get {
				return ownedRelationship;
			}
			set {
				ownedRelationship = value;
			}
		}

		public Identity Owner {
			get {
				return owner;
			}
			set {
				owner = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedElement {
			get {
				return ownedElement;
			}
			set {
				ownedElement = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> Documentation {
			get {
				return documentation;
			}
			set {
				documentation = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation {
			get {
				return ownedAnnotation;
			}
			set {
				ownedAnnotation = value;
			}
		}

		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation {
			get {
				return textualRepresentation;
			}
			set {
				textualRepresentation = value;
			}
		}

		public System.Collections.Generic.IEnumerable<string> AliasIds {
			get {
				return aliasIds;
			}
			set {
				aliasIds = value;
			}
		}

		private string declaredShortName;

		public string DeclaredShortName {
			get {
				return declaredShortName;
			}
			set {
				declaredShortName = value;
			}
		}

		private string declaredName;

		public string DeclaredName {
			get {
				return declaredName;
			}
			set {
				declaredName = value;
			}
		}

		private string shortName;

		public string ShortName {
			get {
				return shortName;
			}
			set {
				shortName = value;
			}
		}

		private string name;

		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}

		private string qualifiedName;

		public string QualifiedName {
			get {
				return qualifiedName;
			}
			set {
				qualifiedName = value;
			}
		}

		private bool isImpliedIncluded;

		public bool IsImpliedIncluded {
			get {
				return isImpliedIncluded;
			}
			set {
				isImpliedIncluded = value;
			}
		}

		private bool isLibraryElement;

		public bool IsLibraryElement {
			get {
				return isLibraryElement;
			}
			set {
				isLibraryElement = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> relatedElement = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> RelatedElement {
			get {
				return relatedElement;
			}
			set {
				relatedElement = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> target = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Target {
			get {
				return target;
			}
			set {
				target = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> source = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Source {
			get {
				return source;
			}
			set {
				source = value;
			}
		}

		private Identity owningRelatedElement;

		public Identity OwningRelatedElement {
			get {
				return owningRelatedElement;
			}
			set {
				owningRelatedElement = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement {
			get {
				return ownedRelatedElement;
			}
			set {
				ownedRelatedElement = value;
			}
		}

		private bool isImplied;

		public bool IsImplied {
			get {
				return isImplied;
			}
			set {
				isImplied = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Behavior {
			get {
				return behavior;
			}
			set {
				behavior = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Parameter {
			get {
				return parameter;
			}
			set {
				parameter = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> occurrenceDefinition = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition {
			get {
				return occurrenceDefinition;
			}
			set {
				occurrenceDefinition = value;
			}
		}

		private Identity individualDefinition;

		public Identity IndividualDefinition {
			get {
				return individualDefinition;
			}
			set {
				individualDefinition = value;
			}
		}

		private bool isIndividual;

		public bool IsIndividual {
			get {
				return isIndividual;
			}
			set {
				isIndividual = value;
			}
		}

		private MelteBex.DataModels.MySysML2.DTO.PortionKind portionKind = MelteBex.DataModels.MySysML2.DTO.PortionKind.snapshot;

		public PortionKind PortionKind {
			get {
				return portionKind;
			}
			set {
				portionKind = value;
			}
		}

		private System.Collections.Generic.IEnumerable<Identity> flowDefinition = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> FlowDefinition {
			get {
				return flowDefinition;
			}
			set {
				flowDefinition = value;
			}
		}

		public DtoFlowUsage() {
		}
	}
}
