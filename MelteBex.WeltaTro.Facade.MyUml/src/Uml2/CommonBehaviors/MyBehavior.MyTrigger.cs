using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Exceptions;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    /// <summary>
    /// A trigger's only own data is the event reference it points at.
    /// </summary>
    internal class MyTrigger : MyNamedElement, IMyTrigger
    {
        public MyTrigger(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.Trigger; } }

        public IMyEvent Event
        {
            get
            {
                // A required single reference, unlike the nullable lookups used for optional
                // references.
                return GetSingleReference<IMyEvent>("Event");
            }
            set
            {
                // The event is referenced, not owned, so deleting the trigger does not go through
                // this setter.
                AddReference("Event", value);
            }
        }
    }
}
