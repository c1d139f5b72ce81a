using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif

namespace MelteBex.WeltaTro.Facade.SysML2
{
    /// <summary>
    /// View of a terminate action usage, whose terminated occurrence is given by one of its
    /// arguments.
    /// </summary>
    public class MyTerminateActionUsage : MyActionUsage, IMyTerminateActionUsage
    {
        public MyTerminateActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade) { }

        public IMyExpression TerminatedOccurrenceArgument
        {
            get
            {
                // The terminated occurrence is the argument at position 1 of the argument list.
                return this.Argument(1);
            }
        }
    }
}
