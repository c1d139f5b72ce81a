/*
 * Declares a usage with an optional derived IsReference flag. Its NamingFeature operation returns
 * a feature, and IMyPerformActionUsage declares the same operation.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyReferenceUsage : IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool IsReference { get;}

        //operations
        IMyFeature NamingFeature();
    }
}
