/*
 * Maps the "object" input pin and the "structuralFeature" typed element of a structural-feature
 * action onto named references of the element. Each getter reads a single reference under the same
 * key that its setter passes to AddReference.
 */
using MelteBex.DataModels.MyUml.Uml2.Actions;
using System;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyStructuralFeatureAction : MyAction, IMyStructuralFeatureAction
	{
		public MyStructuralFeatureAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		public IMyInputPin Object
		{
			get => GetSingleReference<IMyInputPin>("object");
			set => AddReference("object", value);
		}

		public IMyTypedElement StructuralFeature
		{
			get => GetSingleReference<IMyTypedElement>("structuralFeature");
			set => AddReference("structuralFeature", value);
		}
	}
}
