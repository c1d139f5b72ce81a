/*
 * Exposes a value-specification action's "result" output pin and "value" specification as single
 * named references. Each getter and its setter use the same key, and UmlType reports
 * ValueSpecificationAction.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyValueSpecificationAction : MyAction, IMyValueSpecificationAction
    {
	    public MyValueSpecificationAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
	    
	    public override AllUmlTypes UmlType => AllUmlTypes.ValueSpecificationAction;

		public IMyOutputPin Result
		{
			get => GetSingleReference<IMyOutputPin>("result");
			set => AddReference("result", value);
		}

		public IMyValueSpecification Value
		{
			// The property named Value reads the reference stored under the key "value", here a
			// value specification and not a pin.
			get => GetSingleReference<IMyValueSpecification>("value");
			set => AddReference("value", value);
		}
	}
}
