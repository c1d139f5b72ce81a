/*
 * Central buffer node that only reports its UML type as data store node, inheriting everything
 * else through the central buffer and object node bases.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyDataStoreNode : MyCentralBufferNode, IMyDataStoreNode
	{
		public MyDataStoreNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.DataStoreNode;
	}
}
