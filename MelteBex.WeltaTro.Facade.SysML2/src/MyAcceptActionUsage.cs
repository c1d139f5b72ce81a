/*
 * Wraps an accept action usage so that its payload parameter and its payload and receiver
 * arguments come from the inherited positional Argument lookup. It also reports whether the action
 * is one of its owning transition usage's trigger actions.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAcceptActionUsage : MyActionUsage, MelteBex.DataModels.MySysML2.IMyAcceptActionUsage
{
    public MyAcceptActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// The payload parameter is the first parameter that is a reference usage, or null if there is
    /// none.
    /// </summary>
    public MelteBex.DataModels.MySysML2.IMyReferenceUsage PayloadParameter => this.Parameter.OfType<IMyReferenceUsage>().FirstOrDefault();

    public MelteBex.DataModels.MySysML2.IMyExpression ReceiverArgument => this.Argument(2);

    public MelteBex.DataModels.MySysML2.IMyExpression PayloadArgument => this.Argument(1);

    public bool IsTriggerAction()
    {
        if (OwningType is not null)
        {
            // An owner that is not a transition usage gives false.
            return (OwningType as IMyTransitionUsage)?.TriggerAction.Contains(this) ?? false;
        }
        return false;
    }
}
