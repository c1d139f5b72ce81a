/*
 * Presents an activity element over its intermediate object: two boolean flags are stored as
 * properties of that object, while edges come from a shared query and nodes come from filtering
 * owned elements. Each flag setter replaces IntermediateObject with the result of
 * AddOrUpdateProperty, so later reads see the updated object.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.Activity)]
	internal class MyActivity : MyBehavior, IMyActivity
	{
		/// <inheritdoc />
		public MyActivity(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public override AllUmlTypes UmlType => AllUmlTypes.Activity;

		/// <inheritdoc />
		public bool IsReadOnly
        {
			// False is passed as the value to fall back on when the property is not set.
			get { return IntermediateObject.GetPropertyValue(bte.okt(22803), bte.okt(22798), false); }
			// ToInvariantString keeps the stored text of the flag the same whatever the current
			// culture.
			set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(bte.okt(22788), bte.okt(23029), value.ToInvariantString()); }
		}

		/// <inheritdoc />
		public bool IsSingleExecution
		{
			get { return IntermediateObject.GetPropertyValue(bte.okt(23013), bte.okt(22977), false); }
			set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(bte.okt(22983), bte.okt(22945), value.ToInvariantString()); }
		}

		/// <inheritdoc />
		public IEnumerable<IMyActivityEdge> Edges => ElementsQueries.GetActivityEdges(this);

		/// <inheritdoc />
		public IEnumerable<IMyActivityNode> Nodes => OwnedElements.OfType<IMyActivityNode>();
	}
}
