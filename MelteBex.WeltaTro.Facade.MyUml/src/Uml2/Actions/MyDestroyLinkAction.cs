using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Adds nothing but its own kind tag; all link members come from the base write-link action.
    /// </summary>
    internal class MyDestroyLinkAction : MyWriteLinkAction, IMyDestroyLinkAction
    {
        public MyDestroyLinkAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        /// <summary>
        /// Overrides the kind so that a destroy link reports itself instead of its base.
        /// </summary>
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.DestroyLinkAction ;
            }
        }
    }
}
