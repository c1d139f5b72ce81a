using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // GenericTypesQueries exists nowhere
using static MelteBex.DataModels.WeltaTro.MetaData.GenericTypesQueries;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	
	/// <summary>
	/// The name is not stored on the argument; it comes from its value specification.
	/// </summary>
	internal class MyArgument : MyNamedElement, IMyArgument
	{
		public MyArgument(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override string Name
		{
			// The value is null when there is no value specification or when it is not a named
			// element.
			get => (ValueSpecification as IMyNamedElement)?.Name;
			// Renaming an argument always throws, since the name can only be derived.
			set => throw new NotImplementedException("AH Here!");
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Argument;

		public IMyParameter Parameter
		{
			// Null means no parameter is referenced.
			get => GetNullableSingleReference<IMyParameter>(UMR.Uml2.Parameter);
			set => AddReference(UMR.Uml2.Parameter, value);
		}

		public IMyValueSpecification ValueSpecification
		{
			get => GetNullableSingleReference<IMyValueSpecification>(UMR.Uml2.ValueSpecification);
			set => AddReference(UMR.Uml2.ValueSpecification, value);
		}
	}
}
