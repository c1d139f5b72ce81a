/*
 * Wraps an intermediate object and facade as an initial node; it adds nothing to MyControlNode
 * except reporting InitialNode as its UML type.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MyInitialNode : MyControlNode, IMyInitialNode
    {
        public MyInitialNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.InitialNode;
    }
}
