using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Remove form of a structural feature write, with a duplicate flag and an optional position.
    /// </summary>
    internal class MyRemoveStructuralFeatureValueAction : MyWriteStructuralFeatureAction, IMyRemoveStructuralFeatureValueAction
    {
        public MyRemoveStructuralFeatureValueAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.RemoveStructuralFeatureValueAction ;
            }
        }
        /// <summary>
        /// False when unset; stored as invariant text.
        /// </summary>
        public bool IsRemoveDuplicates
        {
            get
            {
                return IntermediateObject.GetPropertyValue ("LL:i1GU8HOn6cBg", "isRemoveDuplicates", false );
            }
            set
            {
                // The reassignment keeps the updated object.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty ("LL:iPETiw8HOn6cBg", "isRemoveDuplicates", value.ToInvariantString () );
            }
        }
        /// <summary>
        /// Position pin is optional, so the nullable lookup may return null.
        /// </summary>
        public IMyInputPin RemoveAt
        {
            get
            {
                return GetNullableSingleReference <IMyInputPin>("LL:vs6dWXdXPp9h");
            }
            set
            {
                AddReference ("LL:vW6dWXdXPp9h", value);
            }
        }
    }
}
