/*
 * Read-only description of one model property: its name, bag name, CLR and declaring types,
 * whether it is enumerable, its constraints and its implementation.
 */
using System;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public interface IBasePropertyDefinition
    {
        bool IsEnumerable { get; }
        string Name { get; }
        string BagName { get; }
        Type Type { get; }
        Type DeclaringType { get; }
        IConstraintDefinition Constraints { get; }
        IImplementationDefinition Implementation { get; }
    }
}
