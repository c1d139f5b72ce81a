using System;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade
{
    /// <summary>
    /// Type map of one modelling language: element kind of an intermediate object, facade interface
    /// of a kind and the wrapper class implementing an interface.
    /// </summary>
    /// <typeparam name="T">The enumeration of the language's element kinds.</typeparam>
    public interface IFacadeTypeFactory<T> where T : Enum
    {
        /// <summary>The kind that stands for "no specific type".</summary>
        T NoneFacadeType { get; }

        T GetEnumType(IIntermediateObject intermediateObject);

        Type GetFacadeInterface(T objectType);

        Type? GetFacadeImplementation(Type facadeInterface);
    }
}
