#nullable disable

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;



namespace MelteBex.WeltaTro.Facade.SysML2
{
	#nullable enable

	public class MyCaseDefinition : MyCalculationDefinition, MelteBex.DataModels.MySysML2.IMyCaseDefinition
	{
		public MyCaseDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		public System.Collections.Generic.IEnumerable<IMyPartUsage> ActorParameter
		{
			get
			{
				// OfType filters by runtime type. All actor parameters are kept in membership
				// order, and memberships without a parameter are dropped.
				return this.FeatureMembership
				.OfType<IMyActorMembership>()
				.Select(r => r.OwnedActorParameter).RemoveNull();
			}
		}

		public IMyRequirementUsage? ObjectiveRequirement
		{
			get
			{
				// The first objective membership that holds a requirement wins. The result is null
				// when none does.
				return this.FeatureMembership
				.OfType<IMyObjectiveMembership>()
				.Select(r => r.OwnedObjectiveRequirement).RemoveNull()
				.AsOrderedSet()
				.FirstOrDefault();
			}
		}

		public IMyUsage? SubjectParameter
		{
			get
			{
				// Takes the first subject membership even if it holds no parameter. A later
				// membership is never tried, so this can return null while another subject
				// membership has one.
				var r = this.FeatureMembership
				.OfType<IMySubjectMembership>()
				.FirstOrDefault();
				if((r == null))
				{
					return null;
				}
				return r.OwnedSubjectParameter;
			}
		}
	}
}
