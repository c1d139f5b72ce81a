/*
 * Wraps an intermediate object as a SysML v2 expression whose derived values are computed from
 * inherited membership and feature collections. Evaluate delegates to the first owned result
 * expression, CheckCondition reads a boolean literal from that evaluation, and ModelLevelEvaluable
 * recurses into nested result expressions.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2;

///<summary>Generated SysML v2 API for IMyExpression</summary>
public class MyExpression : MyStep, IMyExpression
{
    ///<summary>Default constructor for wrapping an IIntermediateObject</summary>
    public MyExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }
	
	private readonly IMyFunction function;
    
    // All derived operation implementations
    public IMyPredicate Predicate
    {
        // returns: Predicate = self.type->selectByKind(Predicate)
	    get
        {
    		// Uses an `as` cast, so this is null when Type is not a predicate.
    		return Type as IMyPredicate;
        }
    }
    public IMyFeature Result
    {
        // returns: result = self.featureMembership->selectByKind(ReturnParameterMembership[1])->collect(ownedMemberParameter)
	    get
        {
    		// Takes the first non-null parameter across all return parameter memberships, or null
    		// when there is none.
    		return FeatureMembership.OfType<IMyReturnParameterMembership>().Select(r => r.OwnedMemberParameter).RemoveNull().FirstOrDefault();
        }
    }
    public bool IsModelLevelEvaluable
    {
        // returns: isModelLevelEvaluable = self.modelLevelEvaluable(self.oclAsType(Feature)->asSet())
	    get
        {
    		return ModelLevelEvaluable(Feature);
        }
    }
    public IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target)
    {
        // returns: evaluate = self.ownedFeatureMembership->selectByKind(ResultExpressionMembership)->collect(ownedResultExpression.oclAsType(Expression))->select(oclIsKind(Expression))->asOrderedSet()->first().evaluate(Target)
	    {
    		IEnumerable<IMyResultExpressionMembership> resultMemberships = OwnedFeatureMembership.SelectByKind<IMyResultExpressionMembership>();
    		IEnumerable<IMyExpression> resultExpressions = resultMemberships.Select(r => r.OwnedResultExpression).RemoveNull();
    		// Only the first non-null result expression is evaluated; with none, an empty sequence
    		// is returned instead of null.
    		if (resultExpressions.IsEmpty())
    		{
    			return Enumerable.Empty<IMySysMLElement>();
    		}
    		else
    		{
    			return resultExpressions.First().Evaluate(Target);
    		}
        }
    }
    public bool CheckCondition(IMySysMLElement Target)
    {
        // returns: checkCondition = if self.evaluate(Target)->select(oclIsKind(LiteralBoolean))->asOrderedSet()->first().oclIsUndefined() then false else self.evaluate(Target)->select(oclIsKind(LiteralBoolean))->asOrderedSet()->first().value endif
	    {
    		// The first boolean literal in the evaluation result decides; an empty evaluation, or
    		// one without a boolean literal, yields false.
    		IMyLiteralBoolean literal = Evaluate(Target).OfType<IMyLiteralBoolean>().FirstOrDefault();
    		if (literal is null)
    		{
    			return false;
    		}
    		else
    		{
    			return literal.Value;
    		}
        }
    }
    public IMyFunction Function
    {
        // returns: function = self.functionUsage.function
	    get
        {
    		return function;
        }
    }
    public bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited)
    {
	    {
    		// Requires every owned specialization to be implied and every owned feature to pass
    		// the check below.
    		return OwnedSpecialization.All(r => r.IsImplied) && OwnedFeature.All(f =>
			{
    			FeatureDirectionKind direction = DirectionOf(f);
    			// An input or result feature with no owned features passes; any other feature
    			// passes only if it is itself a result expression that is model-level evaluable.
    			if ((direction != FeatureDirectionKind.In && f != Result) || !f.OwnedFeature.IsEmpty())
    			{
    				if (f.OwningFeatureMembership is IMyResultExpressionMembership)
    				{
    					return (f as IMyExpression).ModelLevelEvaluable(Visited);
    				}
    				return false;
    			}
    			return true;
    		});
        }
    }
}
