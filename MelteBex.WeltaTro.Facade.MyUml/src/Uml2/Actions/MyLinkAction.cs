using System.Collections.Generic;
using System.Linq;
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
    /// Link inputs are not stored as references but picked from the owned elements by type.
    /// </summary>
    internal class MyLinkAction : MyAction, IMyLinkAction
    {
        public MyLinkAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public IEnumerable <IMyInputPin> InputValues
        {
            get
            {
                // OfType filters lazily, so each enumeration reflects the owned elements at that
                // moment.
                return OwnedElements.OfType <IMyInputPin>();
            }
        }
    }
}
