using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
    using MelteBex.Model;
    using MelteBex.Model.Association1;
#endif
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;

    public class MyBehavior
        : MyClass
        , IMyBehavior
    {
        public MyBehavior(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
        
        /// <summary>
        /// Parameters are exactly the directed features. No other features are included.
        /// </summary>
        public IEnumerable<IMyFeature> Parameter
        {
            get
            {
                    return DirectedFeature;
            }
        }

        public IEnumerable<IMyStep> Step
        {
            get
            {
                    // Searches all features, not only owned ones, and keeps those that are
                    // IMyStep.
                    return this.Feature.OfType<IMyStep>();
            }
        }
    }
}
