/*
 * Conditional node whose clauses come back in an order that respects each clause's predecessor
 * list, with two flags stored as properties and result pins read as references.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyConditionalNode : MyStructuredActivityNode, IMyConditionalNode
	{
		public MyConditionalNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public IEnumerable<IMyClause> Clauses
		{
			get
			{
				var orderedOwnedElements = OwnedElements.OfType<IMyClause>().ToList();
				var orderedClauses = new List<IMyClause>();

				while(orderedClauses.Count != orderedOwnedElements.Count)
				{
					var added = false;
					// Where is evaluated lazily, so a clause added earlier in the same pass
					// already counts: owned order A, B, C with B after A and C after B fills in
					// one pass, while C, B, A needs three.
					foreach (var clause in orderedOwnedElements.Where(candidate => !orderedClauses.Contains(candidate) && candidate.PredecessorClauses.All(orderedClauses.Contains)))
					{
						added = true;
						orderedClauses.Add(clause);
					}

					if (!added)
					{
						break;
					}
				}

				// Clauses that never qualify, such as those in a cycle or waiting on a clause not
				// owned here, are appended in owned order.
				if (orderedClauses.Count != orderedOwnedElements.Count)
				{
					orderedClauses.AddRange(orderedOwnedElements.Where(clause => !orderedClauses.Contains(clause)));
				}

				return orderedClauses;
			}
		}

		public override AllUmlTypes UmlType => AllUmlTypes.ConditionalNode;

		public bool IsAssured
		{
			get => IntermediateObject.GetPropertyValue(nameof(IsAssured), nameof(IsAssured), false);
			set => IntermediateObject =
				IntermediateObject.AddOrUpdateProperty(nameof(IsAssured), nameof(IsAssured), value.ToInvariantString());
		}

		public bool IsDeterminate
		{
			get => IntermediateObject.GetPropertyValue(nameof(IsDeterminate), nameof(IsDeterminate), false);
			set => IntermediateObject =
				IntermediateObject.AddOrUpdateProperty(nameof(IsDeterminate), nameof(IsDeterminate), value.ToInvariantString());
		}

		public IEnumerable<IMyOutputPin> Results => GetOutReferences<IMyOutputPin>(nameof(Results));
	}
}
