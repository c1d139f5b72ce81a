/*
 * Evaluates an invocation expression by delegating to its first owned result expression, and
 * judges model-level evaluability from its arguments and its function.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// Argument is inherited and always empty, so the All check in ModelLevelEvaluable is true and the
/// outcome rests on Function.IsModelLevelEvaluable; a null Function gives false.
/// </summary>
public class MyInvocationExpression : MyInstantiationExpression, IMyInvocationExpression
{
	///	<inheritdoc/>
	public MyInvocationExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited) => this.Argument.All(r => r.ModelLevelEvaluable(Visited)) && this.Function?.IsModelLevelEvaluable == true;


	///	<inheritdoc/>
	public IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target)
	{
		// Collects the non-null result expressions owned through result-expression memberships.
		var expressions = this.OwnedFeatureMembership.SelectByKind<IMyResultExpressionMembership>().Select(r => r.OwnedResultExpression).RemoveNull();
		// With none, evaluation yields an empty sequence; otherwise only the first is evaluated
		// against Target, and any later ones are ignored.
		if (expressions.IsEmpty())
		{
			return System.Linq.Enumerable.Empty<IMySysMLElement>();
		}
		return expressions.First().Evaluate(Target);
	}
}
