using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
    using MelteBex.Model;
    using MelteBex.Model.Association1;
#endif
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.WeltaTro.Facade.MySysML;
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;

    /// <summary>
    /// Typed view over an attribute definition. Apart from IsVariation, every property is a filter
    /// over features, memberships or specializations held elsewhere.
    /// </summary>
    public class MyAttributeDefinition
        : MyDataType
        , IMyAttributeDefinition
    {
        public MyAttributeDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
        
        public bool IsVariation
        {
            get
            {
                // Reads false when the flag is absent.
                return this.IntermediateObject.GetPropertyValue("magicdraw/systemsmodeler:isVariation", "http://www.magicdraw.com/schemas/SysML.xmi", false);
            }
            set
            {
                // The updated object is assigned back because AddOrUpdateProperty returns the
                // object to keep.
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("magicdraw/systemsmodeler:isVariation", "http://www.magicdraw.com/schemas/SysML.xmi", value.ToInvariantString());
            }
        }

        public IEnumerable<IMyUsage> Variant
        {
            get
            {
                    // Memberships without an owned variant usage are dropped, so there can be
                    // fewer variants than memberships.
                    return this.VariantMembership.Select(membership => membership.OwnedVariantUsage).RemoveNull();
            }
        }

        public IEnumerable<IMyVariantMembership> VariantMembership
        {
            get
            {
                    // Only owned memberships are searched.
                    return this.OwnedMembership.SelectByKind<IMyVariantMembership>();
            }
        }

        public IEnumerable<IMyUsage> Usage
        {
            get
            {
                    // Filters all features, not only owned ones, so this can be wider than
                    // OwnedUsage.
                    return this.Feature.SelectByKind<IMyUsage>();
            }
        }

        public IEnumerable<IMyUsage> DirectedUsage
        {
            get
            {
                    // Draws only on directed features.
                    return this.DirectedFeature.SelectByKind<IMyUsage>();
            }
        }

        public IEnumerable<IMyUsage> OwnedUsage
        {
            get
            {
                    // Every Owned* property below filters this sequence by one usage kind. None
                    // keeps its own storage, so a change to the owned features shows up in all of
                    // them on the next read.
                    return this.OwnedFeature.SelectByKind<IMyUsage>();
            }
        }

        public IEnumerable<IMyReferenceUsage> OwnedReference
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyReferenceUsage>();
            }
        }

        public IEnumerable<IMyAttributeUsage> OwnedAttribute
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyAttributeUsage>();
            }
        }

        public IEnumerable<IMyEnumerationUsage> OwnedEnumeration
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyEnumerationUsage>();
            }
        }

        public IEnumerable<IMyOccurrenceUsage> OwnedOccurrence
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyOccurrenceUsage>();
            }
        }

        public IEnumerable<IMyItemUsage> OwnedItem
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyItemUsage>();
            }
        }

        public IEnumerable<IMyPartUsage> OwnedPart
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyPartUsage>();
            }
        }

        public IEnumerable<IMyPortUsage> OwnedPort
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyPortUsage>();
            }
        }

        public IEnumerable<IMyConnectorAsUsage> OwnedConnection
        {
            get
            {
                    // A connector usage that also has a more specific kind can appear here and in
                    // another Owned* list.
                    return this.OwnedUsage.SelectByKind<IMyConnectorAsUsage>();
            }
        }

        public IEnumerable<IMyFlowUsage> OwnedFlow
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyFlowUsage>();
            }
        }

        public IEnumerable<IMyInterfaceUsage> OwnedInterface
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyInterfaceUsage>();
            }
        }

        public IEnumerable<IMyAllocationUsage> OwnedAllocation
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyAllocationUsage>();
            }
        }

        public IEnumerable<IMyActionUsage> OwnedAction
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyActionUsage>();
            }
        }

        public IEnumerable<IMyStateUsage> OwnedState
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyStateUsage>();
            }
        }

        public IEnumerable<IMyTransitionUsage> OwnedTransition
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyTransitionUsage>();
            }
        }

        public IEnumerable<IMyCalculationUsage> OwnedCalculation
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyCalculationUsage>();
            }
        }

        public IEnumerable<IMyConstraintUsage> OwnedConstraint
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyConstraintUsage>();
            }
        }

        public IEnumerable<IMyRequirementUsage> OwnedRequirement
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyRequirementUsage>();
            }
        }

        public IEnumerable<IMyConcernUsage> OwnedConcern
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyConcernUsage>();
            }
        }

        public IEnumerable<IMyCaseUsage> OwnedCase
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyCaseUsage>();
            }
        }

        public IEnumerable<IMyAnalysisCaseUsage> OwnedAnalysisCase
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyAnalysisCaseUsage>();
            }
        }

        public IEnumerable<IMyVerificationCaseUsage> OwnedVerificationCase
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyVerificationCaseUsage>();
            }
        }

        public IEnumerable<IMyUseCaseUsage> OwnedUseCase
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyUseCaseUsage>();
            }
        }

        public IEnumerable<IMyViewUsage> OwnedView
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyViewUsage>();
            }
        }

        public IEnumerable<IMyViewpointUsage> OwnedViewpoint
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyViewpointUsage>();
            }
        }

        public IEnumerable<IMyRenderingUsage> OwnedRendering
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyRenderingUsage>();
            }
        }

        public IEnumerable<IMyMetadataUsage> OwnedMetadata
        {
            get
            {
                    return this.OwnedUsage.SelectByKind<IMyMetadataUsage>();
            }
        }

        public IEnumerable<IMySubclassification> OwnedSubclassification
        {
            get
            {
                    // Filters owned specializations, not usages, unlike the Owned* lists above.
                    return this.OwnedSpecialization.SelectByKind<IMySubclassification>();
            }
        }
    }
}
