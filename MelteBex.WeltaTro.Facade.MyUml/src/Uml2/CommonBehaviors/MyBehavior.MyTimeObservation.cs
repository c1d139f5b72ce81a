using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Exceptions;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MyTimeObservation : MyObservation, IMyTimeObservation
    {
        public MyTimeObservation(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.TimeObservation; } }

        /// <summary>
        /// Stored as an invariant string and read back as a bool, defaulting to false when absent.
        /// </summary>
        public bool FirstEvent
        {
            get
            {
                return IntermediateObject.GetPropertyValue("FirstEvent", "FirstEvent", false);
            }
            set
            {
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("FirstEvent", "FirstEvent", value.ToInvariantString());
            }
        }

        public IMyNamedElement Event
        {
            get
            {
                // Any named element may be the observed event; the type is not narrowed further.
                return GetSingleReference<IMyNamedElement>("Event");
            }
            set
            {
                // The reference kind named in the setter must match the "Event" name read by the
                // getter.
                AddReference("Event", value);
            }
        }
    }
}
