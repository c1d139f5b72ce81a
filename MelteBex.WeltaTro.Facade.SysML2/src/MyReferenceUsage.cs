/*
 * Presents an intermediate object as a reference usage. The reference flag comes from a stored
 * property and defaults to false. Naming goes to the owning transition usage's trigger payload
 * parameter when this instance is that transition's InputParameter(2).
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyReferenceUsage : MyUsage, IMyReferenceUsage
    {
        public MyReferenceUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public bool IsReference
        {
            get => IntermediateObject.GetPropertyValue("UmReferenceUsage", "__isReference", false);
        }

        public new IMyFeature NamingFeature()
        {
            // The InputParameter(2) check compares object references. Any other owner, or no
            // owner, falls back to the inherited naming.
            if (OwningType != null
                && OwningType is IMyTransitionUsage
                && (OwningType as IMyTransitionUsage).InputParameter(2)==this)
            {
                var payload = (OwningType as IMyTransitionUsage).TriggerPayloadParameter();
                return payload;
            }
            else
            {
                return base.NamingFeature();
            }
        }
    }
}
