/*
 * Binds an activity parameter node to its parameter, which is stored as a single reference on the
 * underlying element and read back through the base class's reference helpers.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.ActivityParameterNode)]
	internal class MyActivityParameterNode : MyObjectNode, IMyActivityParameterNode
	{
		/// <inheritdoc />
		public MyActivityParameterNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public override AllUmlTypes UmlType => AllUmlTypes.ActivityParameterNode;

		/// <inheritdoc />
		public IMyParameter Parameter
		{
			// Uses the non-nullable single-reference lookup, unlike the nullable variant that the
			// other files here use for optional references.
			get { return GetSingleReference<IMyParameter>(bte.okt(23019)); }
			set { AddReference(bte.okt(22999), value); }
		}

    }
}
