/*
 * Extends a variable action with an optional "value" input pin and reports WriteVariableAction as
 * its UmlType. The pin is read as a nullable single reference, so its absence gives null.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyWriteVariableAction : MyVariableAction, IMyWriteVariableAction
    {
	    public MyWriteVariableAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
	    
	    public override AllUmlTypes UmlType => AllUmlTypes.WriteVariableAction;

		public IMyInputPin? Value
        {
            get => GetNullableSingleReference<IMyInputPin>("value");
            // Writes under "value", the same key the getter reads.
            set => AddReference("value", value);
        }
    }
}
