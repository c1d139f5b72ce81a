using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <inheritdoc />
	internal class MyActivityNode : MyNamedElement, IMyActivityNode
	{
		/// <inheritdoc />
		public IEnumerable<IMyActivityEdge> Outgoings => base.Outgoings.OfType<IMyActivityEdge>();

		/// <inheritdoc />
		public IEnumerable<IMyActivityEdge> Incomings => base.Incomings.OfType<IMyActivityEdge>();

		/// <inheritdoc />
		public MyActivityNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public IMyActivity Activity => Owner as IMyActivity;
	}
}
