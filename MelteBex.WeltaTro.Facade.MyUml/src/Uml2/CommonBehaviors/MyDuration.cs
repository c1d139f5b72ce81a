using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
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
	internal class MyDuration : MyValueSpecification, IMyDuration
	{
		public MyDuration(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Duration;

		/// <summary>
		/// The text comes from the owned expression and is null when there is none.
		/// </summary>
		public override string ValueString => Expression?.ValueString;

		public IMyValueSpecification Expression
		{
			// The first owned value specification in unordered owned elements acts as the
			// expression.
			get => OwnedElementsUnordered.OfType<IMyValueSpecification>().FirstOrDefault();

			set
			{
				// Null is allowed, which only deletes the current expression and leaves none.
				var oldId = Expression?.Identifier;
				// The old expression is deleted before the new one is attached, unless both are
				// the same element.
				if (oldId != null && value?.Identifier != oldId)
				{
					OwningFacade.DeleteModelObjects(new[] { oldId });
				}
				
				if (value != null)
				{
					// Becoming owned is what lets the getter return this value afterwards.
					value.Owner = this;
				}
			}
		}

		/// <summary>
		/// Observations are references, not owned elements.
		/// </summary>
		public IEnumerable<IMyObservation> Observations => GetOutReferences<IMyObservation>(UMR.Uml2.Observations);
	}
}
