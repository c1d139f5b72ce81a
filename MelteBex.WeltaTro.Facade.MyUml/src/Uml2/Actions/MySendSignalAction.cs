using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Invocation that sends a signal to a target and inherits Arguments and OnPort.
    /// </summary>
    internal class MySendSignalAction : MyInvocationAction, IMySendSignalAction
    {
        public MySendSignalAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.SendSignalAction ;
            }
        }
        /// <summary>
        /// Signal to send, read as a required single reference.
        /// </summary>
        public IMySignal Signal
        {
            get
            {
                return GetSingleReference <IMySignal>("LL:rUXMNgJFVeSb");
            }
            set
            {
                AddReference ("LL:rNPQFwJFVeSb", value);
            }
        }
        /// <summary>
        /// Target pin; the setter writes under a key other than the one the getter reads.
        /// </summary>
        public IMyInputPin Target
        {
            get
            {
                return GetSingleReference <IMyInputPin>("LL:rF9TIwJFVeSb");
            }
            set
            {
                AddReference ("LL:ralU1gJFVeSb", value);
            }
        }
    }
}
