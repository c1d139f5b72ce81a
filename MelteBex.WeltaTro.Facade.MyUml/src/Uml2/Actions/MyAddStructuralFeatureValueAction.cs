using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.InfrastructureLibrary;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ValueSpecifications;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Adds the replace-all flag and an optional insertion pin to a structural feature write.
    /// </summary>
    internal class MyAddStructuralFeatureValueAction : MyWriteStructuralFeatureAction, IMyAddStructuralFeatureValueAction
    {
        public MyAddStructuralFeatureValueAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.AddStructuralFeatureValueAction;

        public bool IsReplaceAll
        {
            get => IntermediateObject.GetPropertyValue<bool>("isReplaceAll");
            // Stored as invariant text through AddOrUpdateProperty, which creates the property
            // when it is missing.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("isReplaceAll", value.ToInvariantString());
        }

        public IMyInputPin InsertAt
        {
            // The nullable getter gives null when no "insertAt" reference is set.
            get => GetNullableSingleReference<IMyInputPin>("insertAt");
            set => AddReference("insertAt", value);
        }
    }
}
