/*
 * Declares a fragment that ties a constraint to one lifeline, with a required Invariant and a
 * required Covered, both settable.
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
	public partial interface IMyStateInvariant : IMyInteractionFragment
	{
		/// <summary>
		/// Typed as plain IMyConstraint rather than IMyInteractionConstraint, and flagged Private
		/// and derived, with bounds 1..1.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
		IMyConstraint Invariant
		{
			get;
			set;
		}

		/// <summary>
		/// Same declaration as IMyOccurrenceSpecification.Covered. The two interfaces are siblings
		/// under IMyInteractionFragment, so the property is declared in both rather than inherited.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Covered")]
		[Constraint(LowerBound = 1, UpperBound = 1)]
		IMyLifeline Covered
		{
			get;
			set;
		}

	}

}
