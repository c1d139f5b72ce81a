/*
 * Derives the usage-level views of a feature from members it inherits: owning type, typing, owned
 * features, memberships and a stored flag. Most collections narrow a broader inherited sequence
 * with OfType, so they are evaluated lazily and filtered again on each enumeration. The Nested
 * properties all start from NestedUsage, the owned features that are usages. Variants are reached
 * through the variant memberships this usage owns. IsVariation is the one value read and written
 * directly on the intermediate object.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyUsage : MyFeature, IMyUsage
    {
        public MyUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
		
		public IMyUsage OwningUsage
		{
			// Null when there is no owning type or it is not itself a usage; OwningDefinition
			// covers the definition case.
			get => OwningType as IMyUsage;
		}
		
		public bool MayTimeVary
		{
			// Mirrors the inherited variability flag, so the two cannot disagree.
			get => IsVariable;
		}
		
		public IMyDefinition OwningDefinition
		{
			get => OwningType as IMyDefinition;
		}
		
		public IEnumerable<IMyClassifier> Definition
		{
			// Keeps only the types that are classifiers and skips any others.
			get => Type.OfType<IMyClassifier>();
		}
		
		public IEnumerable<IMyUsage> Variant
		{
			// Yields one entry per variant membership, and a membership whose owned member is not
			// a usage contributes a null entry.
			get => VariantMembership.Select(membership => membership.OwnedVariantUsage);
		}
		
		public IEnumerable<IMyInterfaceUsage> NestedInterface
		{
			get => NestedUsage.OfType<IMyInterfaceUsage>();
		}
		
		public bool IsReference
		{
			// Has no storage of its own, so it changes only through IsComposite.
			get => !IsComposite;
		}
		
		public IEnumerable<IMyVariantMembership> VariantMembership
		{
			get => OwnedMembership.OfType<IMyVariantMembership>();
		}
		
		public IEnumerable<IMyUsage> Usage
		{
			// Draws on Feature, whereas NestedUsage draws on OwnedFeature only.
			get => Feature.OfType<IMyUsage>();
		}
		
		public IEnumerable<IMyUsage> DirectedUsage
		{
			get => DirectedFeature.OfType<IMyUsage>();
		}
		
		public IEnumerable<IMyUsage> NestedUsage
		{
			get => OwnedFeature.OfType<IMyUsage>();
		}
		
		public IEnumerable<IMyReferenceUsage> NestedReference
		{
			get => NestedUsage.OfType<IMyReferenceUsage>();
		}
		
		public IEnumerable<IMyAttributeUsage> NestedAttribute
		{
			get => NestedUsage.OfType<IMyAttributeUsage>();
		}
		
		public IEnumerable<IMyEnumerationUsage> NestedEnumeration
		{
			get => NestedUsage.OfType<IMyEnumerationUsage>();
		}
		
		public IEnumerable<IMyOccurrenceUsage> NestedOccurrence
		{
			get => NestedUsage.OfType<IMyOccurrenceUsage>();
		}
		
		public IEnumerable<IMyItemUsage> NestedItem
		{
			get => NestedUsage.OfType<IMyItemUsage>();
		}
		
		public IEnumerable<IMyPartUsage> NestedPart
		{
			get => NestedUsage.OfType<IMyPartUsage>();
		}
		
		public IEnumerable<IMyPortUsage> NestedPort
		{
			get => NestedUsage.OfType<IMyPortUsage>();
		}
		
		public IEnumerable<IMyConnectorAsUsage> NestedConnection
		{
			// Filters by the connector-as-usage interface rather than a connection-named type.
			get => NestedUsage.OfType<IMyConnectorAsUsage>();
		}
		
		public IEnumerable<IMyFlowUsage> NestedFlow
		{
			get => NestedUsage.OfType<IMyFlowUsage>();
		}
		
		public IEnumerable<IMyAllocationUsage> NestedAllocation
		{
			get => NestedUsage.OfType<IMyAllocationUsage>();
		}
		
		public IEnumerable<IMyActionUsage> NestedAction
		{
			get => NestedUsage.OfType<IMyActionUsage>();
		}
		
		public IEnumerable<IMyStateUsage> NestedState
		{
			get => NestedUsage.OfType<IMyStateUsage>();
		}
		
		public IEnumerable<IMyTransitionUsage> NestedTransition
		{
			get => NestedUsage.OfType<IMyTransitionUsage>();
		}
		
		public IEnumerable<IMyCalculationUsage> NestedCalculation
		{
			get => NestedUsage.OfType<IMyCalculationUsage>();
		}
		
		public IEnumerable<IMyConstraintUsage> NestedConstraint
		{
			get => NestedUsage.OfType<IMyConstraintUsage>();
		}
		
		public IEnumerable<IMyRequirementUsage> NestedRequirement
		{
			get => NestedUsage.OfType<IMyRequirementUsage>();
		}
		
		public IEnumerable<IMyConcernUsage> NestedConcern
		{
			get => NestedUsage.OfType<IMyConcernUsage>();
		}
		
		public IEnumerable<IMyCaseUsage> NestedCase
		{
			get => NestedUsage.OfType<IMyCaseUsage>();
		}
		
		public IEnumerable<IMyAnalysisCaseUsage> NestedAnalysisCase
		{
			get => NestedUsage.OfType<IMyAnalysisCaseUsage>();
		}
		
		public IEnumerable<IMyVerificationCaseUsage> NestedVerificationCase
		{
			get => NestedUsage.OfType<IMyVerificationCaseUsage>();
		}
		
		public IEnumerable<IMyUseCaseUsage> NestedUseCase
		{
			get => NestedUsage.OfType<IMyUseCaseUsage>();
		}
		
		public IEnumerable<IMyViewUsage> NestedView
		{
			get => NestedUsage.OfType<IMyViewUsage>();
		}
		
		public IEnumerable<IMyViewpointUsage> NestedViewpoint
		{
			get => NestedUsage.OfType<IMyViewpointUsage>();
		}
		
		public IEnumerable<IMyRenderingUsage> NestedRendering
		{
			get => NestedUsage.OfType<IMyRenderingUsage>();
		}
		
		public IEnumerable<IMyMetadataUsage> NestedMetadata
		{
			get => NestedUsage.OfType<IMyMetadataUsage>();
		}
		
		public bool IsVariation
		{
			// Yields false when the property is absent; the namespace and name must match the
			// setter's exactly.
			get => IntermediateObject.GetPropertyValue("http://www.omg.org/spec/SysML/20230201#/", "isVariation", false);
			// The result of AddOrUpdateProperty is assigned back to IntermediateObject, and the
			// flag is written through ToInvariantString so the getter can read it.
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("http://www.omg.org/spec/SysML/20230201#/", "isVariation", value.ToInvariantString());
		}
		
		public IMyFeature NamingFeature()
		{
			// For a usage owned through a variant membership, the name comes from the feature its
			// owned reference subsetting refers to, or is null without one; any other ownership
			// uses the base rule.
			if (OwningMembership is IMyVariantMembership) { return OwnedReferenceSubsetting == null ? null : OwnedReferenceSubsetting.ReferencedFeature; }
			else { return base.NamingFeature(); }
		}
		
		public IMyFeature ReferencedFeatureTarget()
		{
			// Follows the reference subsetting to its referenced feature and returns that
			// feature's target.
			if (OwnedReferenceSubsetting != null) { return OwnedReferenceSubsetting.ReferencedFeature.FeatureTarget; }
			else { return null; }
		}
	}
}
