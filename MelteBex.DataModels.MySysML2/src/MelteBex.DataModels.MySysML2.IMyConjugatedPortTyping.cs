/*
 * Describes a feature typing that refers to a conjugated port definition. ConjugatedPortDefinition
 * is settable and marked as a subset of the OwningType role. PortDefinition is derived and
 * read-only. Each of the two holds exactly one value.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyConjugatedPortTyping : IMyFeatureTyping
{
    /// <summary>
    /// Gets the PortDefinition.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    IMyPortDefinition PortDefinition { get; }

    /// <summary>
    /// Gets or sets the ConjugatedPortDefinition.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "OwningType")]
    IMyConjugatedPortDefinition ConjugatedPortDefinition { get; set; }
}
