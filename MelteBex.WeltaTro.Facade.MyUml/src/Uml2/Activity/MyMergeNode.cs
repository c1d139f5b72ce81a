/*
 * Wraps an intermediate object and facade as a merge node; it adds nothing to MyControlNode except
 * reporting MergeNode as its UML type.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MyMergeNode : MyControlNode, IMyMergeNode
    {
        public MyMergeNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.MergeNode;
    }
}
