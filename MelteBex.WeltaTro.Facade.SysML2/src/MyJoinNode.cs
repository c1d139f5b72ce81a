/*
 * Wraps an intermediate object as a join node; it adds nothing to the control-node base class and
 * only passes its arguments to the base constructor.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyJoinNode : MyControlNode, IMyJoinNode
{
	///	<inheritdoc/>
	public MyJoinNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}
}
