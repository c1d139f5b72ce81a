/*
 * Describes a type that classifies. It exposes its owned subclassification relationships as a
 * derived sequence that may be empty.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyClassifier : IMyType
{
    /// <summary>
    /// Gets the OwnedSubclassification.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMySubclassification> OwnedSubclassification { get; }
}
