/*
 * References another interaction, supplies arguments and gates, and can optionally receive a
 * return value into a property. It also inherits IDiagramOwner, so an interaction use carries
 * OwnedDiagrams, HasCompositeDiagram and CompositeDiagram alongside these members.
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

namespace MelteBex.DataModels.MyUml.Uml2.Interactions
{
	public partial interface IMyInteractionUse : IMyInteractionFragment, IDiagramOwner
	{
		/// <summary>
		/// Required, bounds 1..1.
		/// </summary>
		[Implementation(ImplementationType.Ash, "RefersTo")]
		[Constraint(LowerBound = 1, UpperBound = 1)]
		IMyInteraction RefersTo
		{
			get;
			set;
		}

		/// <summary>
		/// Holds IMyArgument values and is read-only. It differs from IMyMessage.Arguments, which
		/// holds IMyValueSpecification values.
		/// </summary>
		[Implementation(ImplementationType.Ash, "InteractionUseArgument")]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyArgument> Arguments
		{
			get;
		}

		/// <summary>
		/// Read-only gates under the Ash key "InteractionUseGates".
		/// </summary>
		[Implementation(ImplementationType.Ash, "InteractionUseGates")]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyGate> ActualGates
		{
			get;
		}

		/// <summary>
		/// Optional, and pairs with ReturnValueRecipient below; the two setters are independent of
		/// each other.
		/// </summary>
		[Implementation(ImplementationType.Ash, "InteractionUseReturnvalue")]
		[Constraint(UpperBound = 1)]
		IMyValueSpecification ReturnValue
		{
			get;
			set;
		}

		/// <summary>
		/// The Ash key is spelled "InteractionUseReturnvalueRecpt", and that exact string must be
		/// matched wherever the key is used.
		/// </summary>
		[Implementation(ImplementationType.Ash, "InteractionUseReturnvalueRecpt")]
		[Constraint(UpperBound = 1)]
		IMyProperty ReturnValueRecipient
		{
			get;
			set;
		}

	}

}
