/*
 * Declares a relationship that chains one feature to another, with both ends mapped onto
 * relationship roles: the chaining feature onto Target and the chained feature onto
 * OwningRelatedElement.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFeatureChaining : IMyRelationship
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "Target")]
        IMyFeature ChainingFeature { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "OwningRelatedElement")]
        IMyFeature FeatureChained { get; }
    }
}
