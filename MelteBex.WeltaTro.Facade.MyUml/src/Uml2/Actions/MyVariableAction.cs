/*
 * Exposes the "variable" reference shared by variable actions. UmlType is not overridden here, so
 * it comes from the base action class.
 */
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyVariableAction : MyAction, IMyVariableAction
    {
	    public MyVariableAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
	    
        public IMyVariable Variable
        {
            get => GetSingleReference<IMyVariable>("variable");
            set => AddReference("variable", value);
        }
    }
}
