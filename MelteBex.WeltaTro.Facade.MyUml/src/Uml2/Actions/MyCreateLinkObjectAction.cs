using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.InfrastructureLibrary;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ValueSpecifications;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Adds a result pin to link creation, read through a required reference, unlike the nullable
    /// result of ClearStructuralFeatureAction.
    /// </summary>
    internal class MyCreateLinkObjectAction : MyCreateLinkAction, IMyCreateLinkObjectAction
    {
        public MyCreateLinkObjectAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.CreateLinkObjectAction;
        
        public IMyOutputPin Result
        {
            // Uses the single-reference lookup, where ClearStructuralFeatureAction uses the
            // nullable one for its result.
            get => GetSingleReference<IMyOutputPin>("result");
            set => AddReference("result", value);
        }
    }
}
