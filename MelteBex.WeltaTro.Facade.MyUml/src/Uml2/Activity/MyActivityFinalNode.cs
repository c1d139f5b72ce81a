using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.ActivityFinalNode)]
	internal class MyActivityFinalNode : MyFinalNode, IMyActivityFinalNode
	{
		/// <inheritdoc />
		public MyActivityFinalNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public override AllUmlTypes UmlType => AllUmlTypes.ActivityFinalNode;

    }
}
