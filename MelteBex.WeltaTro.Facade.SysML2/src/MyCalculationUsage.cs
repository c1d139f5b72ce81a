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

	public class MyCalculationUsage : MyActionUsage, MelteBex.DataModels.MySysML2.IMyCalculationUsage
	{
		public MyCalculationUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		public IMyFunction? Function
		{
			get
			{
				// Null when Type is not a function.
				return this.Type as IMyFunction;
			}
		}

		public IMyFunction? CalculationDefinition
		{
			get
			{
				// Narrower cast than Function. Null when Type is a function but not a calculation
				// definition, even though the property is declared as IMyFunction.
				return this.Type as IMyCalculationDefinition;
			}
		}

		public bool ModelLevelEvaluable( 
	System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMyFeature>			Visited)
		{
			return false;
		}

		public IMyFeature? Result
		{
			get
			{
				// Only the first non-null return parameter is returned, and the result is null
				// when there is none. The query is lazy and runs twice, once for the emptiness
				// check and once for First.
				var rets = this.FeatureMembership
				.SelectByKind<IMyReturnParameterMembership>()
				.Select(r => r.OwnedMemberParameter)
				.RemoveNull();
				if(!rets.NotEmpty())
				{
					return null;
				}
				return rets.First();
			}
		}

		/// <summary>
		/// Indicates the result of Calculation can be evaluated locally, i.e., has only  referential properties in its derivation expression.
		/// </summary>
		public bool IsModelLevelEvaluable
		{
			get
			{
				return this.ModelLevelEvaluable(this.Feature);
			}
		}

		public System.Collections.Generic.IEnumerable<IMySysMLElement> Evaluate(
	IMySysMLElement						Target)
		{
			// Only the first result expression is evaluated. With none, the result is an empty
			// sequence, not null.
			var elements = this.OwnedFeatureMembership
				.SelectByKind<IMyResultExpressionMembership>()
				.Select(r => r.OwnedResultExpression);
			if(elements.IsEmpty())
			{
				return Enumerable.Empty<IMySysMLElement>();
			}
			return elements.First().Evaluate(Target);
		}

		public bool CheckCondition(
	IMySysMLElement						Target)
		{
			// True only when evaluation yields exactly one element and it is a boolean literal
			// whose value is true. Empty, multiple or non-boolean results all give false.
			var boolres = this.Evaluate(Target);
			if(boolres.Size() == 1)
			{
				if(boolres.First().OclIsKindOf<IMyLiteralBoolean>())
				{
					return boolres.First().OclAsType<IMyLiteralBoolean>().Value;
				}
			}
			return false;
		}
	}
}
