/*
 * Base for final nodes that adds nothing to the control node base and does not override UmlType.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyFinalNode : MyControlNode, IMyFinalNode
	{
		public MyFinalNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}
	}
}
