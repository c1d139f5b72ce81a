/*
 * Presents an object flow edge over an intermediate object, adding the multicast and multireceive
 * flags as stored boolean properties on top of MyActivityEdge.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    internal class MyObjectFlow : MyActivityEdge, IMyObjectFlow
    {
        public MyObjectFlow(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ObjectFlow;

        public bool IsMulticast
        {
            // Both flags read as false when unset; each setter writes the value as an invariant
            // string and stores the object returned by AddOrUpdateProperty back into
            // IntermediateObject.
            get => IntermediateObject!.GetPropertyValue("IsMulticast", false);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsMulticast", value.ToInvariantString());
        }

        public bool IsMultireceive
        {
            get => IntermediateObject!.GetPropertyValue("IsMultireceive", false);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsMultireceive", value.ToInvariantString());
        }
    }
}
