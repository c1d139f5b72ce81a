using System.Collections.Generic;
using System.Linq;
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
    /// Opaque action exposing body and language text together with its pins.
    /// </summary>
    internal class MyOpaqueAction : MyAction, IMyOpaqueAction
    {
        public MyOpaqueAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.OpaqueAction ;
            }
        }
        /// <summary>
        /// Yields an empty sequence, never null, when no body property exists.
        /// </summary>
        public IEnumerable <string> Bodies
        {
            get
            {
                return IntermediateObject.GetPropertyValue ("LL:qo9f9v61kqg9", "body", Enumerable.Empty <string>());
            }
        }
        /// <summary>
        /// Same empty default as Bodies when no language is stored.
        /// </summary>
        public IEnumerable <string> Languages
        {
            get
            {
                return IntermediateObject.GetPropertyValue ("LL:qo9f9vx1kqg9", "language", Enumerable.Empty <string>());
            }
        }
        /// <summary>
        /// Aliases the base Inputs so that this interface exposes them under its own name.
        /// </summary>
        public IEnumerable <IMyInputPin> InputValues
        {
            get
            {
                return Inputs;
            }
        }
        /// <summary>
        /// Aliases the base Outputs in the same way.
        /// </summary>
        public IEnumerable <IMyOutputPin> OutputValues
        {
            get
            {
                return Outputs;
            }
        }
    }
}
