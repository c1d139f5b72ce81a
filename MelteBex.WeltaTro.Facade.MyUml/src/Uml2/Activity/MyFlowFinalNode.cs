/*
 * Wraps an intermediate object and facade as a flow final node; everything except the reported UML
 * type comes from the MyFinalNode base.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MyFlowFinalNode : MyFinalNode, IMyFlowFinalNode
    {
        public MyFlowFinalNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.FlowFinalNode;
    }
}
