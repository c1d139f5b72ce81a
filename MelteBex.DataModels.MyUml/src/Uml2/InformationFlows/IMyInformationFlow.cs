/*
 * Models a flow between two ends that conveys classifiers and may be realized by relationships or
 * connectors. It combines IMyDirectedRelationship, IConnection and IDirectable, so it inherits
 * IDirectable's required Source and Target.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

namespace MelteBex.DataModels.MyUml.Uml2.InformationFlows
{
	public partial interface IMyInformationFlow : IMyDirectedRelationship, IConnection, IDirectable
	{
		/// <summary>
		/// Lower bound 1, so a complete flow conveys at least one classifier. The collection is
		/// read-only, and its Ash key "ConveyedInformationFlowItem" differs from the property name.
		/// </summary>
		[Implementation(ImplementationType.Ash, "ConveyedInformationFlowItem")]
		[Constraint(LowerBound = 1, UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyClassifier> ConveyedClassifiers
		{
			get;
		}

		/// <summary>
		/// The only member here without an Implementation attribute; it is derived and read-only.
		/// </summary>
		[Constraint(UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyRelationship> Realizations
		{
			get;
		}

		/// <summary>
		/// Read-only, with any number of connectors, under the singular Ash key
		/// "RealizingConnector".
		/// </summary>
		[Implementation(ImplementationType.Ash, "RealizingConnector")]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyConnector> RealizingConnectors
		{
			get;
		}

	}

}
