/*
 * Models an action that tests two inputs for identity, exposed as the "first" and "second" input
 * pins and the "result" output pin. Each one is a single named reference, read with
 * GetSingleReference and written with AddReference under the same key. UmlType reports
 * TestIdentityAction.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyTestIdentityAction : MyAction, IMyTestIdentityAction
	{
		public MyTestIdentityAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		public override AllUmlTypes UmlType => AllUmlTypes.TestIdentityAction;
        
		public IMyInputPin First
		{
			get => GetSingleReference<IMyInputPin>("first");
			set => AddReference("first", value);
        }

		public IMyOutputPin Result
		{
			get => GetSingleReference<IMyOutputPin>("result");
			set => AddReference("result", value);
        }

		public IMyInputPin Second
		{
			get => GetSingleReference<IMyInputPin>("second");
			set => AddReference("second", value);
        }
	}
}
