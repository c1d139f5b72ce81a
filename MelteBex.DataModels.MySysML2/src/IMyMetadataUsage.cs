/*
 * Declares an item usage that is also a metadata feature, with an optional derived metadata
 * definition.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyMetadataUsage : IMyItemUsage, IMyMetadataFeature
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyMetaclass MetadataDefinition { get; }
    }
}
