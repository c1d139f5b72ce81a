/*
 * Maps the parts of an if action onto its input parameters by position: parameter 1 is the
 * condition expression, 2 the then action and 3 the else action.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// Each property casts with as, so a parameter of the wrong kind gives null rather than an
/// exception.
/// </summary>
public class MyIfActionUsage : MyActionUsage, IMyIfActionUsage
{
	///	<inheritdoc/>
	public MyIfActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IMyActionUsage ElseAction => this.InputParameter(3) as IMyActionUsage;


	///	<inheritdoc/>
	public IMyExpression IfArgument => this.InputParameter(1) as IMyExpression;


	///	<inheritdoc/>
	public IMyActionUsage ThenAction => this.InputParameter(2) as IMyActionUsage;
}
