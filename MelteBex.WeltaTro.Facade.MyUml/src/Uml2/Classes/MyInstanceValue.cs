/*
 * Value specification that points at one instance specification and takes its value text from it.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

internal class MyInstanceValue(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyValueSpecification(intermediateObject, owningFacade), IMyInstanceValue
{
    public override AllUmlTypes UmlType => AllUmlTypes.InstanceValue;

    public IMyInstanceSpecification? Instance
    {
        // Read from and written to InstanceInstance.
        get => GetSingleReference<IMyInstanceSpecification>(Reference.InstanceInstance);
        set => AddReference(Reference.InstanceInstance, value);
    }

    public override string? ValueString
    {
        get
        {
            // Instance is read once into a local, so the reference lookup runs only a single time.
            // With no instance, the value text is null rather than empty.
            var instance = Instance;
            if (instance is null)
                return null;
            return instance.ValueString;
        }
    }
}
