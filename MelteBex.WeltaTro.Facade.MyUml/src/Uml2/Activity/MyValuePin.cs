using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.InfrastructureLibrary;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ValueSpecifications;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <summary>
    /// Adds nothing to an input pin but its UML type, which is how callers tell a value pin from a
    /// plain input pin.
    /// </summary>
    internal class MyValuePin : MyInputPin, IMyValuePin
    {
        public MyValuePin(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ValuePin;
    }
}
