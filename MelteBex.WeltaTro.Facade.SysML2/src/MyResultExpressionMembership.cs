/*
 * Exposes a feature membership's owned member feature as its result expression.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyResultExpressionMembership : MyFeatureMembership, IMyResultExpressionMembership
	{
	    public MyResultExpressionMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

	    /// <summary>
	    /// Null when the owned member feature is not an expression.
	    /// </summary>
	    public IMyExpression OwnedResultExpression => OwnedMemberFeature as IMyExpression;
	}
}
