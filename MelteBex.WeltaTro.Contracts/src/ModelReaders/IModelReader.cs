using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ObjectStore;

namespace MelteBex.WeltaTro.Contracts.ModelReaders
{
    /// <summary>
    ///     The definition of a model reader that provides API for accessing model properties
    ///     like elements or references.
    /// </summary>
    public interface IModelReader
    {

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        IIntermediateObject GetObject(Identifier identifier);

        /// <summary>
        ///     Gets the elements with the specified identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        IEnumerable<IIntermediateElement> GetElements(Identifier identifier);
 
        /// <summary>
        ///     Gets all outgoing references with this identifier as source.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns></returns>
        IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier);

        /// <summary>
        ///     Gets out references with the specified group name.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <returns></returns>
        IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName);
        
        
        /// <summary>
        ///     Gets all in references with this identifier as target.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns></returns>
        IEnumerable<IntermediateReference> GetInReferences(Identifier identifier);
        

        /// <summary>
        ///     Gets in references with the specified group name.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <returns></returns>
        IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName);

        /// <summary>
        ///     Gets the identifiers of all root-level objects
        /// </summary>
        /// <returns></returns>
        IEnumerable<Identifier> GetRootIdentifiers();
        /// <summary>
        /// Overload that applies ReadOptions when selecting the root identifiers.
        /// </summary>
        IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options);

        /// <summary>
        ///     Gets all root-level objects without sorting them in any way
        /// </summary>
        /// <returns></returns>
        IEnumerable<IIntermediateObject> GetRootObjects();

        /// <summary>
        /// Advises that an element has changed.
        /// </summary>
        /// <param name="identifier"></param>
        void AdviseObjectChange(Identifier identifier);

        /// <summary>
        ///     Returns the ModelErrors of this model reader.
        /// </summary>
        /// <returns></returns>
        /// <see cref="MelteBex.WeltaTro.Contracts.ErrorHandling.ModelErrors" />
        ModelErrors GetModelErrors();

        /// <summary>
        /// Gets the owned.
        /// </summary>
        /// <param name="ownerId">The owner id.</param>
        IEnumerable<Identifier> GetOwned(Identifier ownerId);

        /// <summary>
        /// Gets the owner of an element.
        /// </summary>
        /// <param name="child">The child.</param>
        Identifier GetOwner(Identifier child);

        /// <summary>
        ///     A collection of the context profiles that should be applied within this model reader.
        /// </summary>
        ICollection<IModelView> Profiles { get; set; }

        /// <summary>
        /// Metadata of the model as a whole, separate from per-object MetaInfo.
        /// </summary>
        ModelMetadata Metadata { get; }
        
        /// <summary>
        /// Approximate count only. Use it for sizing or progress estimates, not as an exact total.
        /// </summary>
        long ApproximateElementCount { get; }
    }
}
