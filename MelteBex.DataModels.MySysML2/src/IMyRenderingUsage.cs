/*
 * Declares a part usage with at most one derived RenderingDefinition. IMyRenderingDefinition in
 * turn lists its Rendering usages, so the two interfaces refer to each other.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRenderingUsage : IMyPartUsage, IMyItemUsage, IMyOccurrenceUsage, IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyRenderingDefinition RenderingDefinition { get;}
    }
}
