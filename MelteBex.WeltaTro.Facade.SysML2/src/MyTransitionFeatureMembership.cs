using System;

using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif

namespace MelteBex.WeltaTro.Facade.SysML2
{
    /// <summary>
    /// Feature membership of a transition, which joins a step to the transition together with the
    /// kind of role it plays.
    /// </summary>
    public class MyTransitionFeatureMembership : MyFeatureMembership, IMyTransitionFeatureMembership
    {
        public MyTransitionFeatureMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade) { }

        public IMyStep TransitionFeature
        {
            get
            {
                // Null when the owned member feature is not a step, rather than throwing.
                return this.OwnedMemberFeature as IMyStep;
            }
        }
        
        public TransitionFeatureKind Kind 
        { 
            get
            {
                // An absent kind reads as the enum default value.
                return this.IntermediateObject.GetPropertyValue<TransitionFeatureKind>("sysml.MySysML2", "kind", default(TransitionFeatureKind));
            }
            set
            {
                // The enum is stored as its invariant string form so that it round-trips through
                // the string-based store.
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("sysml.MySysML2", "kind", ((Enum)value).ToInvariantString());
            }
        }
    }
}
