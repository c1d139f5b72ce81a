using System.Collections.Generic;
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
	internal class MyComponent : MyClass, IMyComponent
	{
		public MyComponent(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Component;

		public bool IsIndirectlyInstantiated
		{
			// A stored value that cannot be found reads as false instead of failing, because of
			// ignoreNonExistentProperty.
			get => IntermediateObject.GetPropertyValue(UMP.Uml2.MetaProperties.IsIndirectlyInstantiated, UMP.Uml2.MetaValues.False, ignoreNonExistentProperty:true);
            // The object is replaced with the one AddOrUpdateProperty returns, so the setter has
            // to assign it back or the change is lost.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UMP.Uml2.MetaProperties.IsIndirectlyInstantiated, value.ToInvariantString());
		}

		/// <summary>
		/// Classifiers are followed through outgoing references, not ownership.
		/// </summary>
		public IEnumerable<IMyClassifier> Classifiers => GetOutReferences<IMyClassifier>(UMR.Uml2.Classifiers);
	}
}
