using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Exceptions;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MySignalEvent : MyEvent, IMySignalEvent
    {
        public MySignalEvent(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.SignalEvent; } }

        public IMySignal Signal
        {
            get
            {
                // The getter reads the "Signal" reference, but the setter writes through the
                // reference kind name, so both must stay in step.
                return GetSingleReference<IMySignal>("Signal");
            }
            set
            {
                // The reference is added under the enum member name, as in the other reference
                // setters.
                AddReference("Signal", value);
            }
        }
    }
}
