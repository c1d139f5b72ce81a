/*
 * Describes an interaction fragment that runs from a Start occurrence to a Finish occurrence. Both
 * ends are single, required references of the same type, so only the property names tell them
 * apart. The interface has no logic of its own; its rules are Constraint attributes.
 */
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
	[Class(true)]
	public partial interface IMyExecutionSpecification : IMyInteractionFragment
	{
		/// <summary>
		/// Exactly one start occurrence is required.
		/// </summary>
		[Constraint(LowerBound = 1, UpperBound = 1)]
		IMyOccurrenceSpecification Start
		{
			get;
			// The lower bound of one is attribute metadata, not part of the signature, so
			// assigning null still compiles.
			set;
		}

		/// <summary>
		/// Exactly one finish occurrence is required.
		/// </summary>
		[Constraint(LowerBound = 1, UpperBound = 1)]
		IMyOccurrenceSpecification Finish
		{
			// Finish has the same type as Start, so swapped assignments compile without any error.
			get;
			set;
		}

	}

}
