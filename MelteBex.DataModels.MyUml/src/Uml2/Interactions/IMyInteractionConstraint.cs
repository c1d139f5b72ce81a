/*
 * Extends IMyConstraint with two optional value specifications, MinInt and MaxInt, each settable
 * and declared with only an upper bound of 1. IMyInteractionOperand uses this type for its Guard.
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
	public partial interface IMyInteractionConstraint : IMyConstraint
	{
		/// <summary>
		/// The Ash key matches the property name. With no lower bound declared, a constraint may
		/// set neither value, one, or both.
		/// </summary>
		[Implementation(ImplementationType.Ash, "MinInt")]
		[Constraint(UpperBound = 1)]
		IMyValueSpecification MinInt
		{
			get;
			set;
		}

		/// <summary>
		/// Declared independently of MinInt; nothing here compares the two values.
		/// </summary>
		[Implementation(ImplementationType.Ash, "MaxInt")]
		[Constraint(UpperBound = 1)]
		IMyValueSpecification MaxInt
		{
			get;
			set;
		}

	}

}
