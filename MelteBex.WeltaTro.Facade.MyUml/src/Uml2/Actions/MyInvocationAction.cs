using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Base for invocation actions; adds arguments and an optional port.
    /// </summary>
    internal class MyInvocationAction : MyAction, IMyInvocationAction
    {
        public MyInvocationAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        /// <summary>
        /// Read-only sequence with no setter; arguments are reached only through outgoing
        /// references.
        /// </summary>
        public IEnumerable <IMyInputPin> Arguments
        {
            get
            {
                return GetOutReferences <IMyInputPin>("LL:w65B6D419C3E45E7823CC77002F34159");
            }
        }
        /// <summary>
        /// Port is optional, so the getter uses the nullable lookup and may return null.
        /// </summary>
        public IMyPort OnPort
        {
            get
            {
                return GetNullableSingleReference <IMyPort>("LL:veb526b8c7c64822b38b352bff5a4a70");
            }
            set
            {
                AddReference ("LL:veb526b8c7c64822b38b352bff5a4a7G0", value);
            }
        }
    }
}
