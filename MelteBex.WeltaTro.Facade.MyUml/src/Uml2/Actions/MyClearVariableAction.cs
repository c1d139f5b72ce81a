/*
 * Wraps a stored model object as a clear variable action; everything but its UML type comes from
 * the variable action base.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyClearVariableAction : MyVariableAction, IMyClearVariableAction
    {
        public MyClearVariableAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ClearVariableAction;
    }
}
