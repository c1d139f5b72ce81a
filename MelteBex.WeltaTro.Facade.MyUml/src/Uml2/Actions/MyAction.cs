using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Dependencies;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ManagingTraceability;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ValueSpecifications;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Base of all action wrappers; pins are split by type from the owned elements, so the order
    /// follows ownership.
    /// </summary>
    internal class MyAction : MyExecutableNode, IMyAction
    {
        public IMyClassifier Context
        {
            // The context is the first enclosing class, even though the property is typed as a
            // classifier; with no class above it, this gives null.
            get { return this.GetFirstAncestorOfType<IMyClass>(); }
        }

        public MyAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public bool IsLocallyReentrant
        {
            get => IntermediateObject.GetPropertyValue<bool>("isLocallyReentrant");
            // Writing replaces IntermediateObject with the updated object, so a value read before
            // the write is stale.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("isLocallyReentrant", value.ToInvariantString());
        }

        public IEnumerable<IMyInputPin> Inputs
        { 
            // Subtypes such as value pins also pass this filter, since OfType matches derived
            // types.
            get { return this.OwnedElements.OfType<IMyInputPin>(); }
        }

        public IEnumerable<IMyOutputPin> Outputs
        { 
            get { return this.OwnedElements.OfType<IMyOutputPin>(); }
        }
    }
}
