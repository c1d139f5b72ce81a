/*
 * Wraps an intermediate object and facade as an interruptible activity region; it adds nothing to
 * MyActivityGroup except reporting InterruptibleActivityRegion as its UML type.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MyInterruptibleActivityRegion : MyActivityGroup, IMyInterruptibleActivityRegion
    {
        public MyInterruptibleActivityRegion(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.InterruptibleActivityRegion;
    }
}
