/*
 * Wraps a stored model object as an action that clears a structural feature, adding its UML type
 * and an optional result pin to the structural feature action base.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyClearStructuralFeatureAction : MyStructuralFeatureAction, IMyClearStructuralFeatureAction
    {
        public MyClearStructuralFeatureAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ClearStructuralFeatureAction;

        public IMyOutputPin Result
        {
            // The nullable lookup gives null when no "result" reference is set, unlike the result
            // of MyCreateLinkObjectAction.
            get => GetNullableSingleReference<IMyOutputPin>("result");
            set => AddReference("result", value);
        }
    }
}
