using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// Rational literal whose value is typed as int.
    /// </summary>
    public interface IMyLiteralRational : IMyLiteralExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        int Value { get; set; }
    }
}
