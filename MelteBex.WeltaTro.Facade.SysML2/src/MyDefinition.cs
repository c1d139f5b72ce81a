/*
 * Exposes an intermediate object as a definition and derives nearly every collection from the
 * inherited feature and membership lists by LINQ type filtering. Owned features are narrowed to
 * usages, and each owned-kind view narrows that list again to one usage interface. Usages and
 * directed usages filter the full and directed feature lists instead. Variants come from the
 * variant memberships among the owned memberships. The variation flag is the only member here
 * stored directly, as a Boolean property on the intermediate object.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Facade.MySysML;

    public class MyDefinition : MyClassifier, IMyDefinition
    {
        public MyDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        /// <summary>
        /// Maps each variant membership, in membership order, to its owned variant usage and passes
        /// that sequence through RemoveNull; with no variant memberships the result is empty.
        /// </summary>
        public IEnumerable<IMyUsage> Variant
        {
            get
            {
                return this.VariantMembership.Select(membership => membership.OwnedVariantUsage).RemoveNull();
            }
        }

        public IEnumerable<IMyInterfaceUsage> OwnedInterface
        {
            get
            {
                return this.OwnedUsage.OfType<IMyInterfaceUsage>();
            }
        }

        /// <summary>
        /// Read from the property named IsVariation with type Boolean, with false passed for the
        /// case where it is unset; the setter writes the value as culture-invariant text.
        /// </summary>
        public bool IsVariation
        {
            get
            {
                return this.IntermediateObject.GetPropertyValue("IsVariation", "Boolean", false);
            }

            set
            {
                // AddOrUpdateProperty returns an intermediate object, which is assigned back so
                // that later reads go through the updated one.
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsVariation", "Boolean", value.ToInvariantString());
            }
        }

        /// <summary>
        /// Filters the owned memberships by type; Variant is built from this list.
        /// </summary>
        public IEnumerable<IMyVariantMembership> VariantMembership
        {
            get
            {
                return this.OwnedMembership.OfType<IMyVariantMembership>();
            }
        }

        /// <summary>
        /// Starts from the full Feature list rather than the owned features, keeping only the
        /// elements that are usages.
        /// </summary>
        public IEnumerable<IMyUsage> Usage
        {
            get
            {
                return this.Feature.OfType<IMyUsage>();
            }
        }

        /// <summary>
        /// The same usage filter applied to the directed features, so directed features that are
        /// not usages are left out.
        /// </summary>
        public IEnumerable<IMyUsage> DirectedUsage
        {
            get
            {
                return this.DirectedFeature.OfType<IMyUsage>();
            }
        }

        /// <summary>
        /// Every owned-kind view below filters this sequence, so a change here changes all of them.
        /// OfType drops nulls and non-matching elements, and the chain is lazy, so each enumeration
        /// re-runs the filtering.
        /// </summary>
        public IEnumerable<IMyUsage> OwnedUsage
        {
            get
            {
                return this.OwnedFeature.OfType<IMyUsage>();
            }
        }

        /// <summary>
        /// This view and each owned-kind view after it keep only the owned usages implementing one
        /// interface, in the order OwnedUsage yields them. An element implementing several of these
        /// interfaces appears in every matching view.
        /// </summary>
        public IEnumerable<IMyReferenceUsage> OwnedReference
        {
            get
            {
                return this.OwnedUsage.OfType<IMyReferenceUsage>();
            }
        }

        public IEnumerable<IMyAttributeUsage> OwnedAttribute
        {
            get
            {
                return this.OwnedUsage.OfType<IMyAttributeUsage>();
            }
        }

        public IEnumerable<IMyEnumerationUsage> OwnedEnumeration
        {
            get
            {
                return this.OwnedUsage.OfType<IMyEnumerationUsage>();
            }
        }

        public IEnumerable<IMyOccurrenceUsage> OwnedOccurrence
        {
            get
            {
                return this.OwnedUsage.OfType<IMyOccurrenceUsage>();
            }
        }

        public IEnumerable<IMyItemUsage> OwnedItem
        {
            get
            {
                return this.OwnedUsage.OfType<IMyItemUsage>();
            }
        }

        public IEnumerable<IMyPartUsage> OwnedPart
        {
            get
            {
                return this.OwnedUsage.OfType<IMyPartUsage>();
            }
        }

        public IEnumerable<IMyPortUsage> OwnedPort
        {
            get
            {
                return this.OwnedUsage.OfType<IMyPortUsage>();
            }
        }

        /// <summary>
        /// Filters by the connector-as-usage interface.
        /// </summary>
        public IEnumerable<IMyConnectorAsUsage> OwnedConnection
        {
            get
            {
                return this.OwnedUsage.OfType<IMyConnectorAsUsage>();
            }
        }

        public IEnumerable<IMyFlowUsage> OwnedFlow
        {
            get
            {
                return this.OwnedUsage.OfType<IMyFlowUsage>();
            }
        }

        public IEnumerable<IMyAllocationUsage> OwnedAllocation
        {
            get
            {
                return this.OwnedUsage.OfType<IMyAllocationUsage>();
            }
        }

        public IEnumerable<IMyActionUsage> OwnedAction
        {
            get
            {
                return this.OwnedUsage.OfType<IMyActionUsage>();
            }
        }

        public IEnumerable<IMyStateUsage> OwnedState
        {
            get
            {
                return this.OwnedUsage.OfType<IMyStateUsage>();
            }
        }

        public IEnumerable<IMyTransitionUsage> OwnedTransition
        {
            get
            {
                return this.OwnedUsage.OfType<IMyTransitionUsage>();
            }
        }

        public IEnumerable<IMyCalculationUsage> OwnedCalculation
        {
            get
            {
                return this.OwnedUsage.OfType<IMyCalculationUsage>();
            }
        }

        public IEnumerable<IMyConstraintUsage> OwnedConstraint
        {
            get
            {
                return this.OwnedUsage.OfType<IMyConstraintUsage>();
            }
        }

        public IEnumerable<IMyRequirementUsage> OwnedRequirement
        {
            get
            {
                return this.OwnedUsage.OfType<IMyRequirementUsage>();
            }
        }

        public IEnumerable<IMyConcernUsage> OwnedConcern
        {
            get
            {
                return this.OwnedUsage.OfType<IMyConcernUsage>();
            }
        }

        public IEnumerable<IMyCaseUsage> OwnedCase
        {
            get
            {
                return this.OwnedUsage.OfType<IMyCaseUsage>();
            }
        }

        public IEnumerable<IMyAnalysisCaseUsage> OwnedAnalysisCase
        {
            get
            {
                return this.OwnedUsage.OfType<IMyAnalysisCaseUsage>();
            }
        }

        public IEnumerable<IMyVerificationCaseUsage> OwnedVerificationCase
        {
            get
            {
                return this.OwnedUsage.OfType<IMyVerificationCaseUsage>();
            }
        }

        public IEnumerable<IMyUseCaseUsage> OwnedUseCase
        {
            get
            {
                return this.OwnedUsage.OfType<IMyUseCaseUsage>();
            }
        }

        public IEnumerable<IMyViewUsage> OwnedView
        {
            get
            {
                return this.OwnedUsage.OfType<IMyViewUsage>();
            }
        }

        public IEnumerable<IMyViewpointUsage> OwnedViewpoint
        {
            get
            {
                return this.OwnedUsage.OfType<IMyViewpointUsage>();
            }
        }

        public IEnumerable<IMyRenderingUsage> OwnedRendering
        {
            get
            {
                return this.OwnedUsage.OfType<IMyRenderingUsage>();
            }
        }

        public IEnumerable<IMyMetadataUsage> OwnedMetadata
        {
            get
            {
                return this.OwnedUsage.OfType<IMyMetadataUsage>();
            }
        }
    }
}
