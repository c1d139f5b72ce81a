using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // GenericTypesQueries exists nowhere
using static MelteBex.DataModels.WeltaTro.MetaData.GenericTypesQueries;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Components
{
	internal class MyConnector : MyNamedConnectorBase, IMyConnector
	{
		public MyConnector(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Connector;

		public ConnectorKind Kind
		{
			// When the kind is not stored, it reads as the Assembly value.
			get => IntermediateObject.GetPropertyValue<ConnectorKind>(UMP.Uml2.MetaProperties.Kind, UMP.Uml2.MetaValues.ConnectorKind.Assembly);
            // The result is assigned back to IntermediateObject because the update hands back the
            // object to keep.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UMP.Uml2.MetaProperties.Kind, value.ToInvariantString());
		}

		public bool IsStatic
		{
			get => IntermediateObject.GetPropertyValue(UMP.Uml2.MetaProperties.IsStatic, UMP.Uml2.MetaValues.False);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UMP.Uml2.MetaProperties.IsStatic, value.ToInvariantString());
		}

		/// <summary>
		/// Ends come from outgoing End references, so their order is the order the references give.
		/// </summary>
		public IEnumerable<IMyConnectorEnd> Ends => GetOutReferences<IMyConnectorEnd>(UMR.Uml2.End);
	}
}
