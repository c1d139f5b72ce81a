/*
 * Gives operation-owning types a single read-only sequence of IMyOperation values. The member is
 * flagged Private. Unlike the owned diagrams and regions, it is not marked derived.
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

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
	[Class(true)]
	public partial interface IOperationOwner
	{
		/// <summary>
		/// Upper bound uint.MaxValue and read-only: callers can only enumerate, because this
		/// interface offers no way to add or remove operations.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyOperation> OwnedOperations
		{
			get;
		}

	}

}
