/*
 * Wraps a stored model object as a broadcast signal action, adding its UML type and the signal it
 * sends to the invocation action base.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyBroadcastSignalAction : MyInvocationAction, IMyBroadcastSignalAction
    {
        public MyBroadcastSignalAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.BroadcastSignalAction;

        public IMySignal Signal
        {
            // The signal uses the single-reference lookup, not the nullable one used for optional
            // pins such as insertAt.
            get => GetSingleReference<IMySignal>("signal");
            set => AddReference("signal", value);
        }
    }
}
