/*
 * Declares a requirement usage that is also an assert constraint usage and an invariant. It adds
 * two required derived ends: SatisfiedRequirement, which is itself a requirement usage, and
 * SatisfyingFeature, which may be any feature.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMySatisfyRequirementUsage : IMyRequirementUsage, IMyConstraintUsage, IMyBooleanExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage, IMyAssertConstraintUsage, IMyInvariant
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyRequirementUsage SatisfiedRequirement { get;}

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyFeature SatisfyingFeature { get;}
    }
}
