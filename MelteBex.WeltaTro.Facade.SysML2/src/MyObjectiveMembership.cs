/*
 * Exposes the owned member feature of an objective membership as a requirement usage.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyObjectiveMembership : MyFeatureMembership, IMyObjectiveMembership
    {
        // Constructors
        public MyObjectiveMembership (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)  {}

        // Methods

        // Derived properties

        public IMyRequirementUsage OwnedObjectiveRequirement
        {
            // The as cast gives null when there is no owned feature or when it is not a
            // requirement usage.
            get => OwnedMemberFeature as IMyRequirementUsage;
        }
    }
} // end namespace MelteBex.WeltaTro.Facade.SysML2
