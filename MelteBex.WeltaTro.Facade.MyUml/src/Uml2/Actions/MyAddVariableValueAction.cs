using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ValueSpecifications;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Adds the replace-all flag and an optional insertion pin to a variable write, stored the same
    /// way as for structural features.
    /// </summary>
    internal class MyAddVariableValueAction : MyWriteVariableAction, IMyAddVariableValueAction
    {
        public MyAddVariableValueAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.AddVariableValueAction;

        public bool IsReplaceAll
        {
            get => IntermediateObject.GetPropertyValue<bool>("isReplaceAll");
            // The flag is kept as invariant text, and the setter swaps in the updated
            // IntermediateObject.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("isReplaceAll", value.ToInvariantString());
        }

        public IMyInputPin InsertAt
        {
            // Null when no "insertAt" reference exists, because this getter uses the nullable
            // lookup.
            get => GetNullableSingleReference<IMyInputPin>("insertAt");
            set => AddReference("insertAt", value);
        }
    }
}
