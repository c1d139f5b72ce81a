#nullable disable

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
