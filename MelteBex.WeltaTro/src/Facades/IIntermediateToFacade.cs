using System;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facades
{
    /// <summary>
    /// Defines a synchronization between the (with the generator) generated and implemented classes
    /// in intermediate layer and the facades for the underlying technology repositories.
    /// </summary>
    public interface IIntermediateToFacade
    {
        /// <summary>
        /// Creates the facade object than can be returned via the API.
        /// </summary>
        /// <param name="intermediateObject">The intermediate object.</param>
        /// <param name="factory">The current factory that creates model elements.</param>
        IModelObject CreateFacadeObject(IIntermediateObject intermediateObject, IFactory factory);
        /// <summary>
        /// Returns the concrete class that implements the facade for the given model object.
        /// </summary>
        Type GetFacadeImplementationType(IModelObject modelObject);
        /// <summary>
        /// Gets the 'full interface' type that should be returned to users.
        /// </summary>
        Type GetFacadeInterfaceType(IIntermediateObject intermediateObject);

        /// <summary>
        /// Gets the intermediate object that corresponds to a facade object.
        /// </summary>
        /// <param name="modelObject">The type that has been created by the API.</param>
        IIntermediateObject GetIntermediateObject(IModelObject modelObject);
        /// <summary>
        /// Generic form of the type-based lookup below, taking the type from the type argument.
        /// </summary>
        MetaInfo GetMetaInfoFromType<T>();
        /// <summary>
        /// Returns the meta information registered for the given facade or intermediate type.
        /// </summary>
        MetaInfo GetMetaInfoFromType(Type type);

        /// <summary>
        /// Fills default values to a Intermediate Object if it is not already set. 
        /// </summary>
        /// <param name="intermediateObject">The intermediate object.</param>
        /// <param name="myUmlType">The runtime type that is assignabled to the intermediateObject</param>
        /// <returns> Intermediate Object where the properties are filled with default values</returns>
        IIntermediateObject ProvideDefaultProperties(IIntermediateObject intermediateObject, Type myUmlType);
    }
}
