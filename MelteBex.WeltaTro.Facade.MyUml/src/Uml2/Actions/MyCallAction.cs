using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Dependencies;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Shared base for call actions; it holds the synchronous flag and the results found through
    /// references.
    /// </summary>
    internal class MyCallAction : MyInvocationAction, IMyCallAction
    {
        public MyCallAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.CallAction;

        public bool IsSynchronous
        {
            get => IntermediateObject.GetPropertyValue<bool>("isSynchronous");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("isSynchronous", value.ToInvariantString());
        }

        public IEnumerable<IMyOutputPin> Results 
        { 
            // Results are read from "result" references, so the order and contents follow the
            // stored links.
            get { return GetOutReferences<IMyOutputPin>("result"); }
        }
    }
}
