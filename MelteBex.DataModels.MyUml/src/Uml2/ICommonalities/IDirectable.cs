/*
 * Declares a directed pair of ends, a settable Source and Target, both typed as the general
 * IMyUmlElement and each declared with bounds 1..1. IMyInformationFlow inherits it.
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

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
	[Class(true)]
	public partial interface IDirectable
	{
		/// <summary>
		/// Bounds 1..1, so a complete instance has exactly one source. The Ash key "Source" is the
		/// same string ITemplateBindingConnection uses for BoundElement.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Source")]
		[Constraint(LowerBound = 1, UpperBound = 1)]
		IMyUmlElement Source
		{
			get;
			set;
		}

		/// <summary>
		/// Same shape as Source, under the key "Target", which ITemplateBindingConnection reuses
		/// for TemplateSignature.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Target")]
		[Constraint(LowerBound = 1, UpperBound = 1)]
		IMyUmlElement Target
		{
			get;
			set;
		}

	}

}
