namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    /// <summary>
    /// Wraps a fork node; adds nothing beyond the UML type tag reported to the facade.
    /// </summary>
    internal class MyForkNode : MyControlNode, IMyForkNode
    {
        public MyForkNode(IIntermediateObject cue, IWeltaTroFacade cuf)
            : base(cue, cuf)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ForkNode;
    }
}
