/*
 * Describes a usage typed by data types. It has any number of derived attribute definitions and an
 * IsReference flag, which is derived and has no setter here.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyAttributeUsage : IMyUsage
{
    /// <summary>
    /// Gets the AttributeDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyDataType> AttributeDefinition { get; }

    /// <summary>
    /// Gets the IsReference.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    bool IsReference { get; }
}
