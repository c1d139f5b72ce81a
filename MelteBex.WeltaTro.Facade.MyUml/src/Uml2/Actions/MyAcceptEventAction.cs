using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Dependencies;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.InfrastructureLibrary;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ValueSpecifications;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Its results come from "result" references, while its triggers are the owned elements of
    /// trigger type.
    /// </summary>
    internal class MyAcceptEventAction : MyAction, IMyAcceptEventAction
    {
        public MyAcceptEventAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.AcceptEventAction;

        public bool IsUnmarshall
        {
            get => IntermediateObject.GetPropertyValue<bool>("isUnmarshall");
            // The value is stored as invariant text, so a reader on any culture parses the same
            // flag.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("isUnmarshall", value.ToInvariantString());
        }

        public IEnumerable<IMyOutputPin> Results 
        { 
            // Results follow outgoing "result" references and not owned pins, so an output pin
            // listed here can also appear in Outputs.
            get { return GetOutReferences<IMyOutputPin>("result"); }
        }

        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger> Triggers 
        { 
            // The full namespace avoids a clash with the imported facade CommonBehaviors
            // namespace.
            get { return OwnedElements.OfType<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger>(); }
        }
    }
}
