/*
 * Declares an expression that instantiates exactly one type and takes any number of argument
 * expressions, all derived and read-only.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyInstantiationExpression : IMyExpression
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyExpression> Argument { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyType InstantiatedType { get; }
    }
}
