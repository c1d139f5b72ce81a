/*
 * Holds the multiplicity and modelling rules for a property: lower and upper bounds, subsetted and
 * redefined property names, and derived, read-only and from-model flags.
 */
using System.Collections.Generic;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public interface IConstraintDefinition
    {
        /// <summary>
        /// Upper-bound value that means the property has no limit.
        /// </summary>
        const uint INFINITE = uint.MaxValue;
        uint LowerBound { get; }
        uint UpperBound { get; }
        IEnumerable<string> SubSetOf { get; }
        string Redefines { get; }
        bool IsDerived { get; }
        bool IsReadOnly { get; }

        bool IsFromModel { get; }
    }
}
