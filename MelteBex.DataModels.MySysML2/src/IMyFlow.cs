/*
 * Declares a flow that is both a connector and a step. It exposes derived views of what it
 * carries: payload types, the payload feature, the source output and target input features, and
 * its flow ends.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFlow : IMyConnector, IMyStep
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyClassifier> PayloadType { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyFeature TargetInputFeature { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyFeature SourceOutputFeature { get; }

        /// <summary>
        /// An upper bound of 2 caps the flow ends at two, so a flow may have zero, one or two of
        /// them.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 2, IsDerived = true)]
        IEnumerable<IMyFlowEnd> FlowEnd { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyPayloadFeature PayloadFeature { get; }

        /// <summary>
        /// Read through the Association role, so the interactions come from the connector's
        /// associations.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        [Implementation(ImplementationType.Role, "Association")]
        IEnumerable<IMyInteraction> Interaction { get; }
    }
}
