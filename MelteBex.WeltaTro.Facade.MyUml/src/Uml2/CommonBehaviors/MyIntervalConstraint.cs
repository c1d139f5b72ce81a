#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;
#endif
using System;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyIntervalConstraint
	/// </summary>
	internal class MyIntervalConstraint
		:  MyConstraint
		, IMyIntervalConstraint
	{
		/// <summary>
		/// The appointed specification, after adding the values as owned elements.
		/// </summary>
		public IMyInterval Specification
		{
			// SingleOrDefault throws if more than one interval is owned, so the setter keeps at
			// most one.
			get { return OwnedElementsUnordered.OfType<IMyInterval>().SingleOrDefault(); }
			set
			{
				// Null is rejected, so the interval cannot be cleared through this setter.
				if (value == null) { throw new ArgumentNullException(); }

				var previousValue = (IModelObject)Specification;
				var previousValueId = previousValue?.Identifier;
				// The old interval is deleted only when it differs from the new one; reassigning
				// the same interval keeps it.
				if (previousValueId != null
					&& value?.Identifier != previousValueId)
				{
					OwningFacade.DeleteModelObjects(previousValueId);
				}
				if (value != null)
				{
					// Taking ownership is what makes the getter find the new interval among owned
					// elements.
					value.Owner = this;
				}
			}
		}

		public MyIntervalConstraint(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.IntervalConstraint;
	}
}
