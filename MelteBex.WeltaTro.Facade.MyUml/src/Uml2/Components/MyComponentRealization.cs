using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // GenericTypesQueries exists nowhere
using static MelteBex.DataModels.WeltaTro.MetaData.GenericTypesQueries;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Components
{
	/// <summary>
	/// Abstraction maps onto the realization's target and RealizingClassifier onto its source.
	/// </summary>
	internal class MyComponentRealization : MyRealization, IMyComponentRealization
	{
		public MyComponentRealization(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.ComponentRealization;

		public IMyComponent Abstraction
		{
			// A target that is not a component reads as null rather than throwing.
			get => Target as IMyComponent;
            set => Target = value;
		}

		public IMyClassifier RealizingClassifier
        {
			get => Source as IMyClassifier;
            // The realizing classifier is required, so null is rejected before the source changes.
            set =>  Source = value ?? throw new ArgumentNullException();
		}
	}
}
