/*
 * Declares a fragment that contains further fragments and an optional guard constraint. Because it
 * is itself an IMyInteractionFragment, its Fragments can include combined fragments that have
 * operands of their own.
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
	public partial interface IMyInteractionOperand : IMyInteractionFragment
	{
		/// <summary>
		/// Read-only, with any number of fragments, under the Ash key "InteractionFragment" rather
		/// than the property name.
		/// </summary>
		[Implementation(ImplementationType.Ash, "InteractionFragment")]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyInteractionFragment> Fragments
		{
			get;
		}

		/// <summary>
		/// Optional, upper bound 1. It is typed IMyInteractionConstraint, so a guard can carry
		/// MinInt and MaxInt.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Guard")]
		[Constraint(UpperBound = 1)]
		IMyInteractionConstraint Guard
		{
			get;
			set;
		}

	}

}
