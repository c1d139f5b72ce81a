/*
 * Wraps an output pin over an intermediate object; flags, multiplicity and parameter lookup come
 * from MyPin, and only the UML type tag is set here.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MyOutputPin : MyPin, IMyOutputPin
    {
        public MyOutputPin(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.OutputPin;
    }
}
