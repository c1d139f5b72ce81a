/*
 * Expansion region whose mode is stored as a property, defaulting to iterative, and whose input
 * and output elements are owned expansion nodes sorted by each node's own edge-based test.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyExpansionRegion : MyStructuredActivityNode, IMyExpansionRegion
	{
		public MyExpansionRegion(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.ExpansionRegion;

		public ExpansionKind Mode
		{
			get => IntermediateObject.GetPropertyValue(nameof(Mode), nameof(Mode), ExpansionKind.Iterative);
			set => IntermediateObject =
				IntermediateObject.AddOrUpdateProperty(nameof(Mode), nameof(Mode), value.ToInvariantString());
		}

		/// <summary>
		/// A node whose RegionAsInput is null takes RegionAsOutput from its owner, and a node with
		/// no edges counts as input; both lists are recomputed on each enumeration.
		/// </summary>
		public IEnumerable<IMyExpansionNode> InputElements => OwnedElements.OfType<IMyExpansionNode>().Where(node => node.RegionAsInput != null);
		public IEnumerable<IMyExpansionNode> OutputElements => OwnedElements.OfType<IMyExpansionNode>().Where(node => node.RegionAsOutput != null);
	}
}
