using System.Linq;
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
using Microsoft.Extensions.Logging;
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MyTimeEvent : MyEvent, IMyTimeEvent, IMyTimeEventExt
    {
        public MyTimeEvent(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.TimeEvent; } }

        /// <summary>
        /// Defaults to false when the property was never stored.
        /// </summary>
        public bool IsRelative
        {
            get
            {
                return IntermediateObject.GetPropertyValue("IsRelative", "IsRelative", false);
            }
            set
            {
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsRelative", "IsRelative", value.ToInvariantString());
            }
        }
        public IMyProperty TimeProviderProperty
        {
            get
            {
                // The time provider is optional, unlike the required single references read
                // elsewhere.
                return GetNullableSingleReference<IMyProperty>("TimeProviderProperty");
            }
            set
            {
                AddReference("TimeProviderProperty", value);
            }
        }
        public IMyTimeExpression When
        {
			// Unlike the time constraint's specification, this uses FirstOrDefault, so several
			// owned time expressions do not throw; the first found wins.
			get { return OwnedElementsUnordered.OfType<IMyTimeExpression>().FirstOrDefault(); }
			set
			{
				// A time event cannot be left without a When expression through this setter.
				if (value == null) throw new System.ArgumentNullException();
                var existing = (IModelObject)When;
                var existingId = existing == null ? null : existing.Identifier;
                // Deleting the old expression first keeps the first-found lookup from returning a
                // stale one after the new owner is set.
                if (existingId != null && ((IModelObject)value)?.Identifier != existingId)
	                    OwningFacade.DeleteModelObjects(new[] {existingId});
                if (value != null)
                {
					// Setting the owner is what links the expression; no reference is written.
					value.Owner = this;
                }
			}
		}
    }
}
