/*
 * Describes a port definition formed by conjugating another port definition. It declares exactly
 * one derived original port definition and exactly one derived owned port conjugation. It also
 * provides an effective name.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyConjugatedPortDefinition : IMyPortDefinition
{
    /// <summary>
    /// Gets the OriginalPortDefinition.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    IMyPortDefinition OriginalPortDefinition { get; }

    /// <summary>
    /// Gets the OwnedPortConjugator.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    IMyPortConjugation OwnedPortConjugator { get; }

    string EffectiveName();
}
