/*
 * Type definition that also gives its kind as a value of enum T.
 */
using System;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public interface ISpecificTypeDefinition<T> : ITypeDefinition where T : Enum
    {
        T Type { get; }
    }
}
