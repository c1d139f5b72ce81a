/*
 * Declares an occurrence usage whose definitions are structures; they are derived, and there may
 * be none or many.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyItemUsage : IMyOccurrenceUsage
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyStructure> ItemDefinition { get; }
    }
}
