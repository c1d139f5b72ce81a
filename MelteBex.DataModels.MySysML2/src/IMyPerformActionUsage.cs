/*
 * Declares an action usage that is also an event occurrence usage, with exactly one derived
 * PerformedAction. It also declares a NamingFeature operation, which IMyReferenceUsage declares as
 * well.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyPerformActionUsage : IMyActionUsage, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage, IMyEventOccurrenceUsage
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyActionUsage PerformedAction { get;}

        //operations
        IMyFeature NamingFeature();
    }
}
