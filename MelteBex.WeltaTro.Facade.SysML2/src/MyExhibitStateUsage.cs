/*
 * Adds state-exhibit views to a state usage: the exhibited state is the performed action viewed as
 * a state usage, and the event occurrence is resolved from the referenced feature target.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    public class MyExhibitStateUsage : MyStateUsage, IMyExhibitStateUsage
    {
        private readonly IMyActionUsage performedAction = null;

        public MyExhibitStateUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyStateUsage ExhibitedState
        {
            get
            {
                // Null when the performed action is absent or is not a state usage.
                return this.PerformedAction as IMyStateUsage;
            }
        }

        public IMyActionUsage PerformedAction
        {
            get
            {
                return this.performedAction;
            }
        }

        public IMyOccurrenceUsage EventOccurrence
        {
            get
            {
                // Three outcomes: with no referenced target this usage is returned, a target of
                // kind occurrence usage is returned cast to that type, and any other target gives
                // null.
                return this.ReferencedFeatureTarget() is null
                    ? this
                    : this.ReferencedFeatureTarget().OclIsKindOf<IMyOccurrenceUsage>()
                    ? this.ReferencedFeatureTarget().OclAsType<IMyOccurrenceUsage>()
                    : null;
            }
        }
    }
}
