/*
 * Adds optional "result" and "value" pins to a structural-feature action and reports
 * WriteStructuralFeatureAction as its UmlType. Both are read with GetNullableSingleReference and
 * declared nullable, so an element without them gives null.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyWriteStructuralFeatureAction : MyStructuralFeatureAction, IMyWriteStructuralFeatureAction
	{
		public MyWriteStructuralFeatureAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		public override AllUmlTypes UmlType => AllUmlTypes.WriteStructuralFeatureAction;

		public IMyOutputPin? Result
		{
			// The key "result" is shared with other action types, but here it is read as an
			// optional output pin.
			get => GetNullableSingleReference<IMyOutputPin>("result");
			set => AddReference("result", value);
		}

		public IMyInputPin? Value
		{
			get => GetNullableSingleReference<IMyInputPin>("value");
			set => AddReference("value", value);
		}
	}
}
