/*
 * Object node that only reports its UML type as central buffer node; everything else comes from
 * the object node base.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyCentralBufferNode : MyObjectNode, IMyCentralBufferNode
	{
		public MyCentralBufferNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.CentralBufferNode;
	}
}
