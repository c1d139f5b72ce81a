using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.Definitions;

namespace MelteBex.DataModels.WeltaTro.ModelTyping
{
    /// <summary>
    /// Provides type definitions for a data model.
    /// </summary>
    /// <typeparam name="T">Type of the unknown type enum, e.g., <see cref="Uml2.AllUmlTypes"/> or <see cref="MySysML2.AllSysMLTypes"/>.</typeparam>
    public interface IObjectTypeDefinitions<T>
        where T : Enum
    {

        /// <summary>
        /// Mapping from the data model type name to a <see cref="ISpecificTypeDefinition{T}"/>.
        /// </summary>
        Dictionary<string, ISpecificTypeDefinition<T>> TypeDefinitions { get; }

        /// <summary>
        /// Mapping from a general type to all special types, e.g., for <see cref="Classes.IMyNamed"/>
        /// all those types implementing that interface. 
        /// </summary>
        Dictionary<Type, IEnumerable<Type>> GeneralToSpecialTypes { get; }

        /// <summary>
        /// Gets a collection of all type names contained in <see cref="TypeDefinitions"/>.
        /// </summary>
        IEnumerable<string> TypeNames { get; }

        /// <summary>
        /// Nullable result: returns null when the name is unknown, unlike GetTypeDefinition.
        /// </summary>
        ISpecificTypeDefinition<T>? TypeDefByName(string typeName);
        /// <summary>
        /// Uses GeneralToSpecialTypes to list the types that implement or derive from the given
        /// type.
        /// </summary>
        IEnumerable<Type> GetSpecializationsFor(Type generalType);
        /// <summary>
        /// Enum overload; resolves the type first, then lists its specializations.
        /// </summary>
        IEnumerable<Type> GetSpecializationsFor(T objectType);
        /// <summary>
        /// Name overload of the same lookup.
        /// </summary>
        IEnumerable<Type> GetSpecializationsFor(string typeName);
        /// <summary>
        /// Interface type name for an enum value; GetInterfaceType below returns the Type itself.
        /// </summary>
        string GetInterfaceTypeName(T objectType);
        /// <summary>
        /// May return null; ObjectTypeExtension then falls back to a root interface.
        /// </summary>
        Type? GetInterfaceType(T objectType);
        /// <summary>
        /// The three overloads look up by enum value, name and CLR type.
        /// </summary>
        ISpecificTypeDefinition<T> GetTypeDefinition(T objectType);
        ISpecificTypeDefinition<T> GetTypeDefinition(string typeName);
        ISpecificTypeDefinition<T> GetTypeDefinition(Type type);
        /// <summary>
        /// Direct interfaces only; GetInterfaces also includes inherited ones.
        /// </summary>
        IEnumerable<Type> GetDirectInterfaces(string typeName);
        IEnumerable<Type> GetInterfaces(string typeName);
        /// <summary>
        /// onlyWithDefaultValues limits the search to properties that have a default value.
        /// </summary>
        IValuePropertyDefinition GetPropertyDefinition(
            string typeName,
            string propertyName,
            bool onlyWithDefaultValues = false);
        /// <summary>
        /// Same filter as above, applied to all value properties of the type.
        /// </summary>
        IEnumerable<IValuePropertyDefinition> GetPropertyDefinitions(
            string typeName,
            bool onlyWithDefaultValues = false);
        /// <summary>
        /// References are kept apart from value properties.
        /// </summary>
        IReferencePropertyDefinition GetReferenceDefinition(string typeName, string referenceName);
        IEnumerable<IReferencePropertyDefinition> GetReferenceDefinitions(string typeName);

    }
}
