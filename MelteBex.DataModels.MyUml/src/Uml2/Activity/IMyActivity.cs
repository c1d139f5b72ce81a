/*
 * Activity contract that combines behavior, class, classifier and templateable-element interfaces
 * with owner interfaces for diagrams, behaviors, triggers, operations, parameters, and activity
 * nodes and edges. It adds two required Boolean flags.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyActivity : Uml2.CommonBehaviors.IMyBehavior, Uml2.Classes.IMyClass, Uml2.Classes.IMyBehavioredClassifier, Uml2.Classes.IMyClassifier, Uml2.Classes.IMyClassifierPure, Uml2.Templates.IMyTemplateableElement, IDiagramOwner, IBehaviorOwner, ITriggerOwner, IOperationOwner, IParameterOwner, IActivityNodeAndEdgesOwner
	{
		/// <summary>
		/// IsReadOnly and IsSingleExecution both default to false. As non-nullable Booleans they
		/// always hold a value, which matches their lower bound of 1.
		/// </summary>
		[DefaultValue( false )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Boolean IsReadOnly
		{
			get;
			set;
		}

		[DefaultValue( false )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Boolean IsSingleExecution
		{
			get;
			set;
		}

	}
}
