/*
 * Presents a subsetting under cross-subsetting names: the crossed feature reads and writes the
 * subsetted feature, and the crossing feature reads the subsetting feature, so both pairs share
 * the base subsetting's storage.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyCrossSubsetting : MySubsetting, IMyCrossSubsetting
    {
        public MyCrossSubsetting(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyFeature CrossedFeature
        {
            get
            {
                return this.SubsettedFeature;
            }
            set => this.SubsettedFeature = value;
        }

        public IMyFeature CrossingFeature
        {
            get
            {
                return this.SubsettingFeature;
            }
        }
    }
}
