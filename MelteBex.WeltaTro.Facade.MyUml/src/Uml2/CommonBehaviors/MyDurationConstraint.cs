using System;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // GenericTypesQueries exists nowhere
using static MelteBex.DataModels.WeltaTro.MetaData.GenericTypesQueries;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	
	internal class MyDurationConstraint : MyIntervalConstraint, IMyDurationConstraint
	{
		public MyDurationConstraint(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.DurationConstraint;

		public IMyDurationInterval Specification
		{
			// SingleOrDefault throws when more than one duration interval is owned, so the setter
			// deletes the old one to keep at most one.
			get => OwnedElementsUnordered.OfType<IMyDurationInterval>().SingleOrDefault();
			set
			{
				// A specification is required, so null is refused before anything is deleted.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				var oldId = Specification?.Identifier;
				// Passing in the current specification leaves it alone; any other value deletes
				// the old one first.
				if (oldId != null && value?.Identifier != oldId)
				{
					OwningFacade.DeleteModelObjects(new[] { oldId });
				}
				
				if (value != null)
				{
					// Ownership links the new interval so that the getter finds it.
					value.Owner = this;
				}
			}
		}

		public bool FirstEvent
		{
			// Reads false when not stored.
			get => IntermediateObject.GetPropertyValue(UMP.Uml2.CommonBehaviors.FirstEvent, UMP.Uml2.MetaValues.False);
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UMP.Uml2.CommonBehaviors.FirstEvent, value.ToInvariantString());
		}

		public bool SecondEvent
		{
			// Reads false when not stored, independent of FirstEvent.
			get => IntermediateObject.GetPropertyValue(UMP.Uml2.CommonBehaviors.SecondEvent, UMP.Uml2.MetaValues.False);
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UMP.Uml2.CommonBehaviors.SecondEvent, value.ToInvariantString());
		}
	}
}
