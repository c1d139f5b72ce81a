/*
 * Wraps an intermediate object as an input pin; multiplicity, flags and parameter lookup come from
 * MyPin, and only the UML type is overridden here.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MyInputPin : MyPin, IMyInputPin
    {
        public MyInputPin(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.InputPin;
    }
}
