/*
 * Describes a case definition for analysis. It adds a derived result expression that may be
 * absent, since its bounds are zero and one.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyAnalysisCaseDefinition : IMyCaseDefinition
{
    /// <summary>
    /// Gets the ResultExpression.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyExpression ResultExpression { get; }
}
