/*
 * Narrows the call action base to operation calls, adding two references: the operation being
 * called and the input pin that supplies the target.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyCallOperationAction : MyCallAction, IMyCallOperationAction
    {
        public MyCallOperationAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.CallOperationAction;

        public IMyOperation Operation
        {
            // The operation uses the single-reference lookup rather than the nullable lookup used
            // for optional pins.
            get => GetSingleReference<IMyOperation>("operation");
            set => AddReference("operation", value);
        }

        public IMyInputPin Target
        {
            // The target is kept as a "target" reference, while Inputs filters owned elements, so
            // whether this pin is listed there depends on who owns it.
            get => GetSingleReference<IMyInputPin>("target");
            set => AddReference("target", value);
        }
    }
}
