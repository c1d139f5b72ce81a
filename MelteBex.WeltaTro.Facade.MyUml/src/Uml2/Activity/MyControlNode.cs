/*
 * Base for control nodes that adds nothing to the activity node base and does not override
 * UmlType.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyControlNode : MyActivityNode, IMyControlNode
	{
		public MyControlNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}
	}
}
