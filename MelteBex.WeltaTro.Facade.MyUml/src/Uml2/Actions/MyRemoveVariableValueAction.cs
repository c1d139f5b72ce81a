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
    /// Variable counterpart of the structural feature removal, with the same pair of members.
    /// </summary>
    internal class MyRemoveVariableValueAction : MyWriteVariableAction, IMyRemoveVariableValueAction
    {
        public MyRemoveVariableValueAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.RemoveVariableValueAction ;
            }
        }
        /// <summary>
        /// Defaults to false; the read and write keys differ.
        /// </summary>
        public bool IsRemoveDuplicates
        {
            get
            {
                return IntermediateObject.GetPropertyValue ("LL:i2GU8HOn6cBg", "isRemoveDuplicates", false );
            }
            set
            {
                // The reassignment keeps the updated object.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty ("LL:iQETiw8HOn6cBg", "isRemoveDuplicates", value.ToInvariantString () );
            }
        }
        /// <summary>
        /// Optional position pin; the getter may return null.
        /// </summary>
        public IMyInputPin RemoveAt
        {
            get
            {
                return GetNullableSingleReference <IMyInputPin>("LL:vt6dWXdXPp9h");
            }
            set
            {
                AddReference ("LL:vX6dWXdXPp9h", value);
            }
        }
    }
}
