/*
 * Names three positional arguments of a send action.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MySendActionUsage : MyActionUsage, IMySendActionUsage
	{
	    public MySendActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
	    
	    /// <summary>
	    /// Receiver, payload and sender map to indices 3, 1 and 2, so the declaration order does
	    /// not match the argument order.
	    /// </summary>
	    public IMyExpression ReceiverArgument => Argument(3);
	
	    public IMyExpression PayloadArgument => Argument(1);
	
	    public IMyExpression SenderArgument => Argument(2);
	}
}
