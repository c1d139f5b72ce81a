using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Adds a result pin to the base structural feature action.
    /// </summary>
    internal class MyReadStructuralFeatureAction : MyStructuralFeatureAction, IMyReadStructuralFeatureAction
    {
        public MyReadStructuralFeatureAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        /// <summary>
        /// Kind tag that separates the read form from other structural feature actions.
        /// </summary>
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.ReadStructuralFeatureAction ;
            }
        }
        /// <summary>
        /// Output pin holding the value read.
        /// </summary>
        public IMyOutputPin Result
        {
            get
            {
                return GetSingleReference <IMyOutputPin>("LL:rmRU8HOn6cBg");
            }
            set
            {
                AddReference ("LL:ruwhLQJFVeSb", value);
            }
        }
    }
}
