/*
 * Declares a multiplicity given by bound expressions: an optional lower bound and a required upper
 * bound. HasBounds checks the range against an int pair, and ValueOf resolves a bound expression
 * to a nullable int.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyMultiplicityRange : IMyMultiplicity
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyExpression LowerBound { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyExpression UpperBound { get; }

        /// <summary>
        /// Bound holds one or two expressions, matching the optional lower bound plus the required
        /// upper one.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 2, IsDerived = true)]
        IEnumerable<IMyExpression> Bound { get; }

        bool HasBounds(int Lower, int Upper);

        int? ValueOf(IMyExpression Bound);
    }
}
