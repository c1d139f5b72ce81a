using System;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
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
    internal class MyTimeConstraint : MyIntervalConstraint, IMyTimeConstraint
    {
        /// <summary>
        /// The specification is the single owned time interval; with more than one owned interval,
        /// SingleOrDefault throws.
        /// </summary>
        public IMyTimeInterval Specification
        {
			get { return OwnedElementsUnordered.OfType<IMyTimeInterval>().SingleOrDefault(); }
			set
			{
				if (value == null) throw new ArgumentNullException();
                // The current interval is read before the new one is attached, so its identifier
                // can still be compared.
                var existing = (IModelObject)Specification;
                var existingId = existing == null ? null : existing.Identifier;
                // The old interval is deleted only when it is a different object; assigning the
                // same interval keeps it and just re-sets its owner.
                if (existingId != null && ((IModelObject)value)?.Identifier != existingId)
	                    OwningFacade.DeleteModelObjects(new[] {existingId});
                if (value != null)
                {
					// Ownership is what makes the getter find the value, since the getter searches
					// owned elements.
					value.Owner = this;
                }
			}
		}

        public MyTimeConstraint(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.TimeConstraint; } }

        public bool FirstEvent
        {
            get
            {
                return IntermediateObject.GetPropertyValue("FirstEvent", "FirstEvent", false);
            }
            set
            {
                // Booleans are stored as invariant strings so they read back the same under any
                // culture.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("FirstEvent", "FirstEvent", value.ToInvariantString());
            }
        }
    }
}
