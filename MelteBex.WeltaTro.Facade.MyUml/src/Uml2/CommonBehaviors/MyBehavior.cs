using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // GenericTypesQueries exists nowhere
using static MelteBex.DataModels.WeltaTro.MetaData.GenericTypesQueries;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	
	internal class MyBehavior : MyClass, IMyBehavior
	{
		public MyBehavior(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		/// <summary>
		/// When the property is not stored or cannot be found, the behavior reads as reentrant
		/// (true).
		/// </summary>
		public bool IsReentrant
		{
			get => IntermediateObject.GetPropertyValue(UMP.Uml2.CommonBehaviors.IsReentrant, UMP.Uml2.MetaValues.True, ignoreNonExistentProperty:true);
			// The returned object has to be assigned back to IntermediateObject to keep the
			// change.
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UMP.Uml2.CommonBehaviors.IsReentrant, value.ToInvariantString());
		}

		/// <summary>
		/// The owning class is the nearest ancestor that is a class, which may lie above the direct
		/// owner.
		/// </summary>
		public IMyClass Class => this.GetFirstAncestorOfType<IMyClass>();

		public IMyBehavioralFeature Specification
		{
			get => GetNullableSingleReference<IMyBehavioralFeature>(UMR.Uml2.Specification);
			set => AddReference(UMR.Uml2.Specification, value);
		}

		public IEnumerable<IMyParameter> OwnedParameters => this.GetOwnedParameters();
	}
}
