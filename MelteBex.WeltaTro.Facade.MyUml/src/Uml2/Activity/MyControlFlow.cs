/*
 * Activity edge that only reports its UML type as control flow; all edge behaviour comes from the
 * activity edge base.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyControlFlow : MyActivityEdge, IMyControlFlow
	{
		public MyControlFlow(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.ControlFlow;
	}
}
