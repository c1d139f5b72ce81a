using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	/// <summary>
	/// Decision node; it only supplies its UML type.
	/// </summary>
	internal class MyDecisionNode : MyControlNode, IMyDecisionNode
	{
		public MyDecisionNode(IIntermediateObject cue, IWeltaTroFacade cuf)
			: base(cue, cuf)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.DecisionNode;
	}
}
