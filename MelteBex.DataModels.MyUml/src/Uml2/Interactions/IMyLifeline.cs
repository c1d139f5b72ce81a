/*
 * Adds an optional value selector to a lifeline. The lifeline is already a named element and a
 * classifier representer through its base interfaces. The selector is tied to the Selector link
 * string given in its Implementation attribute.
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
	public partial interface IMyLifeline : IMyNamedElement, IClassifierRepresenter
	{
		/// <summary>
		/// Optional; null leaves the lifeline without a selector.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Selector")]
		[Constraint(UpperBound = 1)]
		IMyValueSpecification Selector
		{
			get;
			// No LowerBound is given, so the Constraint allows zero values; at most one selector
			// can be set.
			set;
		}

	}

}
