/*
 * Declares an action usage with three derived argument expressions and no setters. PayloadArgument
 * is bounded 1..1 and must be present. ReceiverArgument and SenderArgument are bounded 0..1, so
 * callers should expect either to have no value.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMySendActionUsage : IMyActionUsage, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyExpression ReceiverArgument { get;}

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyExpression PayloadArgument { get;}

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyExpression SenderArgument { get;}
    }
}
