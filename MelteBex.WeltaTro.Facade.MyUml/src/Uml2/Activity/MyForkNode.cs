/*
 * Wraps an intermediate object and facade as a fork node; it adds nothing to MyControlNode except
 * reporting ForkNode as its UML type.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MyForkNode : MyControlNode, IMyForkNode
    {
        public MyForkNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ForkNode;
    }
}
