using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// Rational literal whose value is typed as double, so a fraction is kept.
    /// </summary>
    public interface IMyLiteralRational : IMyLiteralExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        double Value { get; set; }
    }
}
