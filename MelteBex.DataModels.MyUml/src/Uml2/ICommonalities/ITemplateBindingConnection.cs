/*
 * Describes a link from a classifier to a template signature, together with the parameter
 * substitutions it carries. BoundElement and TemplateSignature use the Ash keys "Source" and
 * "Target", the same keys IDirectable uses for its two ends.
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
	public partial interface ITemplateBindingConnection
	{
		/// <summary>
		/// A derived, read-only sequence flagged Private. Substitutions can only be enumerated
		/// here.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions
		{
			get;
		}

		/// <summary>
		/// Optional classifier end with upper bound 1 and no declared lower bound.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Source")]
		[Constraint(UpperBound = 1)]
		IMyClassifier BoundElement
		{
			get;
			set;
		}

		/// <summary>
		/// Declared derived with upper bound 1, and it exposes both a getter and a setter.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Target")]
		[Constraint(UpperBound = 1, IsDerived = true)]
		IMyTemplateSignature TemplateSignature
		{
			get;
			set;
		}

	}

}
