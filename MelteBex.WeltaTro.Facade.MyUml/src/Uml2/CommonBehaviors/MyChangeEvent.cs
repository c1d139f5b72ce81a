using System;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // GenericTypesQueries exists nowhere
using static MelteBex.DataModels.WeltaTro.MetaData.GenericTypesQueries;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	
	internal class MyChangeEvent : MyEvent, IMyChangeEvent
	{
		public MyChangeEvent(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.ChangeEvent;

		public IMyValueSpecification ChangeExpression
		{
			// The first owned value specification is taken as the change expression, and owned
			// elements here are unordered.
			get => OwnedElementsUnordered.OfType<IMyValueSpecification>().FirstOrDefault();
			set
			{
				// Null is rejected up front, so the later null checks never come into play.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				var oldId = ChangeExpression?.Identifier;
				// An old expression is deleted only when it is a different element, so assigning
				// the current one again keeps it.
				if (oldId != null && value?.Identifier != oldId)
				{
					OwningFacade.DeleteModelObjects(new[] { oldId });
				}
				
				if (value != null)
				{
					// Taking ownership makes the new value the one the getter finds.
					value.Owner = this;
				}
			}
		}

		public IMyProperty MonitoredProperty
		{
			get => GetNullableSingleReference<IMyProperty>(UMR.Uml2.MonitoredProperty);
			set => AddReference(UMR.Uml2.MonitoredProperty, value);
		}
	}
}
