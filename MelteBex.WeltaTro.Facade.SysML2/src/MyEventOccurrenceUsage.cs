/*
 * Resolves an event occurrence usage to the occurrence it stands for. It also reports whether the
 * usage is a reference, read from the IsReference Boolean property with false as the fallback.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    public class MyEventOccurrenceUsage : MyOccurrenceUsage, IMyEventOccurrenceUsage
    {
        public MyEventOccurrenceUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyOccurrenceUsage EventOccurrence
        {
            get
            {
                // With no referenced feature target, the usage is its own event occurrence; a
                // target that is not an occurrence usage yields null. ReferencedFeatureTarget is
                // called up to three times.
                return this.ReferencedFeatureTarget() is null
                    ? this
                    : !(this.ReferencedFeatureTarget() is IMyOccurrenceUsage)
                    ? null
                    : this.ReferencedFeatureTarget() as IMyOccurrenceUsage;
            }
        }

        public bool IsReference
        {
            get
            {
                return this.IntermediateObject.GetPropertyValue("IsReference", "Boolean", false);
            }
        }
    }
}
