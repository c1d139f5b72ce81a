using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// Both members are derived and optional. AnalysisCaseDefinition holds at most one definition,
/// unlike the many-valued definition lists elsewhere.
/// </summary>
public interface IMyAnalysisCaseUsage : IMyCaseUsage
{
    /// <summary>
    /// Gets the AnalysisCaseDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyAnalysisCaseDefinition AnalysisCaseDefinition { get; }

    /// <summary>
    /// Gets the ResultExpression.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyExpression ResultExpression { get; }
}
