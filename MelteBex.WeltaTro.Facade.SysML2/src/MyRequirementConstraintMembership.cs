/*
 * Presents an intermediate object as a requirement constraint membership. The owned constraint is
 * the owned member feature cast to a constraint usage, and the referenced constraint follows that
 * usage's referenced feature target. Kind is a stored string property that falls back to the enum
 * default.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyRequirementConstraintMembership : MyFeatureMembership, IMyRequirementConstraintMembership
    {
        public MyRequirementConstraintMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyConstraintUsage OwnedConstraint => OwnedMemberFeature as IMyConstraintUsage;

        public IMyConstraintUsage ReferencedConstraint => OwnedConstraint.ReferencedFeatureTarget() as IMyConstraintUsage;

        public RequirementConstraintKind Kind { get => IntermediateObject.GetPropertyValue<RequirementConstraintKind>("mygrammar", "reqkind", default(RequirementConstraintKind)); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("mygrammar", "reqkind", value.ToInvariantString()); }
    }
}
