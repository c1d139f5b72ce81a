/*
 * Declares the two-way mapping between intermediate objects and facade model objects, with lookups
 * of facade interface and implementation types and of meta info by type; all behavior lives in the
 * implementations.
 */
using System;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade
{
    /// <summary>
    /// Maps intermediate objects to the facade objects of an <see cref="IWeltaTroFacade"/> and back.
    /// </summary>
    public interface IIntermediateToFacade
    {
        IModelObject CreateFacadeObject(IIntermediateObject intermediateObject, IFacade factory);
        /// <summary>
        /// The nullable return lets an implementation answer null when it has no implementation
        /// type.
        /// </summary>
        Type? GetFacadeImplementationType(IModelObject modelObject);
        Type GetFacadeInterfaceType(IIntermediateObject intermediateObject);
        IIntermediateObject GetIntermediateObject(IModelObject modelObject);
        MetaInfo GetMetaInfoFromType<T>();
        MetaInfo GetMetaInfoFromType(Type type);
        IIntermediateObject ProvideDefaultProperties(IIntermediateObject intermediateObject, Type myUmlType);
    }
}
