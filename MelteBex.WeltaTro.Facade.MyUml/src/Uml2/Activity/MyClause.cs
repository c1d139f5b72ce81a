/*
 * Clause of a conditional node, exposing its test and body nodes, body outputs, decider pin and
 * neighbouring clauses as references looked up by property name.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyClause : MyNamedElement, IMyClause
	{
		public MyClause(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Clause;

		/// <summary>
		/// Each collection is read fresh from the outgoing references stored under the property's
		/// own name, so nothing is cached in this class.
		/// </summary>
		public IEnumerable<IMyExecutableNode> Bodies => GetOutReferences<IMyExecutableNode>(nameof(Bodies));
		public IEnumerable<IMyOutputPin> BodyOutputs => GetOutReferences<IMyOutputPin>(nameof(BodyOutputs));
		public IMyOutputPin Decider
		{
			get => GetSingleReference<IMyOutputPin>(nameof(Decider));
			set => AddReference(nameof(Decider), value);
		}

		/// <summary>
		/// This list is what the conditional node uses to put its clauses in order.
		/// </summary>
		public IEnumerable<IMyClause> PredecessorClauses => GetOutReferences<IMyClause>(nameof(PredecessorClauses));

		public IEnumerable<IMyClause> SuccessorClauses => GetOutReferences<IMyClause>(nameof(SuccessorClauses));

		public IEnumerable<IMyExecutableNode> Tests => GetOutReferences<IMyExecutableNode>(nameof(Tests));
	}
}
