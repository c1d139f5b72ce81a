/*
 * Exposes a structured classifier's parts, connectors and roles as LINQ filters over its owned
 * elements.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure
{
	internal class MyStructuredClassifier : MyClassifier, IMyStructuredClassifier
	{
		public MyStructuredClassifier(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		/// <summary>
		/// Only owned properties whose aggregation kind is Composite count as parts, and any other
		/// aggregation kind is left out.
		/// </summary>
		public IEnumerable<IMyProperty> Parts => OwnedElements.OfType<IMyProperty>().Where(property => property.AggregationKind == AggregationKinds.Composite);

		public IEnumerable<IMyConnector> OwnedConnectors => OwnedElements.OfType<IMyConnector>();

		/// <summary>
		/// Roles take every owned connectable element, with no aggregation check as Parts has.
		/// </summary>
		public IEnumerable<IMyConnectableElement> Roles => OwnedElements.OfType<IMyConnectableElement>();
	}
}
