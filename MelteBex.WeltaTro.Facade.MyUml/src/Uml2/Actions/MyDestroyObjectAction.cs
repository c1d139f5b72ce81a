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
    /// Destroy-object action with two boolean flags and one target input pin.
    /// </summary>
    internal class MyDestroyObjectAction : MyAction, IMyDestroyObjectAction
    {
        public MyDestroyObjectAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.DestroyObjectAction ;
            }
        }
        /// <summary>
        /// Reads fall back to false when the property is absent.
        /// </summary>
        public bool IsDestroyLinks
        {
            get
            {
                return IntermediateObject.GetPropertyValue ("LL:hrung", "isDestroyLinks", false );
            }
            set
            {
                // The setter replaces IntermediateObject with the returned object; dropping the
                // assignment would lose the update.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty ("LL:bCFF5E9310074AA687471C7A31504C3D", "isDestroyLinks", value.ToInvariantString () );
            }
        }
        /// <summary>
        /// Same pattern as IsDestroyLinks: false when unset, stored as invariant text.
        /// </summary>
        public bool IsDestroyOwnedObjects
        {
            get
            {
                return IntermediateObject.GetPropertyValue ("LL:lKFF5E9310074AA687471C7A31504C3D", "isDestroyOwnedObjects", false );
            }
            set
            {
                IntermediateObject = IntermediateObject.AddOrUpdateProperty ("LL:jKFF5E9310074AA687471C7A31504C3D", "isDestroyOwnedObjects", value.ToInvariantString () );
            }
        }
        /// <summary>
        /// Target pin; the getter uses the non-nullable single lookup.
        /// </summary>
        public IMyInputPin Target
        {
            get
            {
                return GetSingleReference <IMyInputPin>("LL:pKFF5E9310074AA687471C7A31504C3D");
            }
            set
            {
                AddReference ("LL:oKFF5E9310074AA687471C7A31504C3D", value);
            }
        }
    }
}
