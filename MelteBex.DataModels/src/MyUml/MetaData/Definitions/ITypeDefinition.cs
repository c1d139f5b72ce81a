/*
 * Describes a model type through its interface type: abstract and extension flags, its direct and
 * all implemented interfaces, and separate lists of value properties and references.
 */
using System;
using System.Collections.Generic;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public interface ITypeDefinition
    {
        Type InterfaceType { get; }
        bool IsAbstract { get; }
        bool IsExtension { get; }
        IEnumerable<Type> DirectInterfaces { get; }
        IEnumerable<Type> ImplementedInterfaces { get; }
        IEnumerable<IValuePropertyDefinition> Properties { get; }
        IEnumerable<IReferencePropertyDefinition> References { get; }
    }
}
