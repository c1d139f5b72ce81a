using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.None)]
	internal class MyActivityGroup : MyNamedElement, IMyActivityGroup
	{
		/// <inheritdoc />
		public MyActivityGroup(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public IEnumerable<IMyActivityEdge> Edges => ElementsQueries.GetActivityEdges(this);

		/// <inheritdoc />
		public IEnumerable<IMyActivityNode> Nodes => OwnedElements.OfType<IMyActivityNode>();
		
		/// <inheritdoc />
		public IMyActivity InActivity => this.GetFirstAncestorOfType<IMyActivity>();

		/// <inheritdoc />
		public IEnumerable<IMyActivityGroup> SubGroups => OwnedElements.OfType<IMyActivityGroup>();

		/// <inheritdoc />
		public IMyActivityGroup SuperGroup => Owner as IMyActivityGroup;
	}
}
