using System;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyExpansionNode : MyObjectNode, IMyExpansionNode
	{
		public IMyExpansionRegion RegionAsInput
		{
			get
			{
				// A node with no edges counts as input when its owner is an expansion region.
				if(!Incomings.Any() && !Outgoings.Any())
				{
					return Owner as IMyExpansionRegion;
				}

				var firstIncome = Incomings.FirstOrDefault();
				// Only the first incoming and the first outgoing edge are checked; an incoming edge
				// from an element inside the owner marks an output, an outgoing edge into it an input.
				if(firstIncome != null && OwnerInternal.OwnedElementsUnordered.OfType<IMyUmlElement>().Contains(firstIncome.Source))
				{
					return null;
				}

				var firstOutcome = Outgoings.FirstOrDefault();
				if(firstOutcome != null && OwnerInternal.OwnedElementsUnordered.OfType<IMyUmlElement>().Contains(firstOutcome.Target))
				{
					return Owner as IMyExpansionRegion;
				}

				return null;
			}
			// Region membership is derived from the edges, so there is nothing to store.
			set => throw new NotImplementedException();
		}

		public IMyExpansionRegion RegionAsOutput
		{
			get
			{
				// Output is the complement of input, so a node is never both.
				if(RegionAsInput == null)
				{
					return Owner as IMyExpansionRegion;
				}

				return null;
			}
			set => throw new NotImplementedException();
		}

		public MyExpansionNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.ExpansionNode;
	}
}
