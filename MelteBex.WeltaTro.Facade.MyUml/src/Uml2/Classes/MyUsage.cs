using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.Usage)]
	internal class MyUsage : MyDependency, IMyUsage
	{
		/// <inheritdoc />
		public MyUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public override AllUmlTypes UmlType => AllUmlTypes.Usage;
	}
}
