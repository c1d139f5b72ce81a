#nullable disable

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
#if OTHER_VERSION // the System.Linq.Dynamic.Core package is not referenced
using System.Linq.Dynamic.Core;
#endif
using System.Text.Json;
using System.Text.Json.Serialization;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.DataModels.Action;
using MelteBex.DataModels.Action.Extensions;
#endif
using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.DataModels.MySysML2.Extensions;
using MelteBex.DataModels.MVs;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.ModelDelta;
#endif
using MelteBex.DataModels.WeltaTro.ModelTyping;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.DataModels.WeltaTro.Query;
using MelteBex.DataModels.WeltaTro.XmlSerializer;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Interfaces;
#endif
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;



namespace MelteBex.WeltaTro.Facade.SysML2
{
	#nullable enable

	/// <summary>
	/// Facade over a stored calculation definition. It holds no lists of its own. Each list is
	/// derived on every read by filtering a broader list from the base class.
	/// </summary>
	public class MyCalculationDefinition : MyFunction, MelteBex.DataModels.MySysML2.IMyCalculationDefinition
	{
		public MyCalculationDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		/// <summary>
		/// Narrowed in three steps: Feature to Usage, Usage to Action, Action to calculation
		/// usages. Only elements that pass every step appear here.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IMyCalculationUsage> Calculation
		{
			get
			{
				return this.Action.SelectByKind<IMyCalculationUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyActionUsage> Action
		{
			get
			{
				return this.Usage.SelectByKind<IMyActionUsage>();
			}
		}

		/// <summary>
		/// Stored as an invariant-culture string property, with false passed as the default for
		/// reads. The setter puts the object returned by AddOrUpdateProperty back into
		/// IntermediateObject, and later reads go through that object.
		/// </summary>
		public bool IsIndividual
		{
			get { return IntermediateObject.GetPropertyValue("IsIndividual", false); }
			set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsIndividual", value.ToInvariantString()); }
		}

		/// <summary>
		/// Same storage rule as IsIndividual, under the key "IsVariation".
		/// </summary>
		public bool IsVariation
		{
			get { return IntermediateObject.GetPropertyValue("IsVariation", false); }
			set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsVariation", value.ToInvariantString()); }
		}

		/// <summary>
		/// Memberships whose owned variant usage is null are dropped, so this can be shorter than
		/// VariantMembership.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IMyUsage> Variant
		{
			get
			{
				return this.VariantMembership.Select(r => r.OwnedVariantUsage).RemoveNull();
			}
		}

		/// <summary>
		/// Searched in OwnedMembership only, not in every membership.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IMyVariantMembership> VariantMembership
		{
			get
			{
				return this.OwnedMembership.SelectByKind<IMyVariantMembership>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyUsage> Usage
		{
			get
			{
				return this.Feature.SelectByKind<IMyUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyUsage> DirectedUsage
		{
			get
			{
				return this.DirectedFeature.SelectByKind<IMyUsage>();
			}
		}

		/// <summary>
		/// Unlike Usage, this starts from OwnedFeature. Every Owned* list below filters this one,
		/// so none of them includes a usage reached only through Feature.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IMyUsage> OwnedUsage
		{
			get
			{
				return this.OwnedFeature.SelectByKind<IMyUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyReferenceUsage> OwnedReference
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyReferenceUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyAttributeUsage> OwnedAttribute
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyAttributeUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyEnumerationUsage> OwnedEnumeration
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyEnumerationUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyOccurrenceUsage> OwnedOccurrence
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyOccurrenceUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyItemUsage> OwnedItem
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyItemUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyPartUsage> OwnedPart
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyPartUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyPortUsage> OwnedPort
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyPortUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyConnectorAsUsage> OwnedConnection
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyConnectorAsUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyFlowUsage> OwnedFlow
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyFlowUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyInterfaceUsage> OwnedInterface
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyInterfaceUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyAllocationUsage> OwnedAllocation
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyAllocationUsage>();
			}
		}

		/// <summary>
		/// Owned counterpart of Action. Action filters Usage, while this filters OwnedUsage.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IMyActionUsage> OwnedAction
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyActionUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyStateUsage> OwnedState
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyStateUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyTransitionUsage> OwnedTransition
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyTransitionUsage>();
			}
		}

		/// <summary>
		/// Owned counterpart of Calculation, filtered in one step from OwnedUsage rather than
		/// through the action list.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IMyCalculationUsage> OwnedCalculation
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyCalculationUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyConstraintUsage> OwnedConstraint
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyConstraintUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyRequirementUsage> OwnedRequirement
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyRequirementUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyConcernUsage> OwnedConcern
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyConcernUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyCaseUsage> OwnedCase
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyCaseUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyAnalysisCaseUsage> OwnedAnalysisCase
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyAnalysisCaseUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyVerificationCaseUsage> OwnedVerificationCase
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyVerificationCaseUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyUseCaseUsage> OwnedUseCase
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyUseCaseUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyViewUsage> OwnedView
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyViewUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyViewpointUsage> OwnedViewpoint
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyViewpointUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyRenderingUsage> OwnedRendering
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyRenderingUsage>();
			}
		}

		public System.Collections.Generic.IEnumerable<IMyMetadataUsage> OwnedMetadata
		{
			get
			{
				return this.OwnedUsage.SelectByKind<IMyMetadataUsage>();
			}
		}
	}
}
