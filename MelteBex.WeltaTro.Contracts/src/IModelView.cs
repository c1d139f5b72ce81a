using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// The intermediate model view.
    /// </summary>
    /// <seealso cref="MelteBex.WeltaTro.Contracts.ModelReaders.IModelReader" />
    public interface IModelView : IModelReader
    {
        /// <summary>
        /// Gets the current revision.
        /// </summary>
        ObjectId CurrentRevision { get; }
        /// <summary>
        /// Gets the version of the model that the model resides on.
        /// </summary>
        /// <value>
        /// The version of the model the model resides on.
        /// </value>
        long Version { get; set; }

        /// <summary>
        /// Switches the current view to another revision of the model.
        /// </summary>
        /// <param name="modelRevision">The model revision.</param>
        void SwitchToRevision(ObjectId modelRevision);

        /// <summary>
        /// Adds an object to this model view.
        /// </summary>
        /// <param name="intermediateObject">The intermediate object.</param>
        void AddObject(IIntermediateObject intermediateObject);
        
        /// <summary>
        /// Adds a reference.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="target">The target.</param>
        void AddReference(Identifier source, string groupName, Identifier target);

        /// <summary>
        /// Deletes the object from this model view.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>returns the deleted ownees</returns>
        HashSet<Identifier> DeleteObject(Identifier identifier);

        /// <summary>
        /// Deletes a reference.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="target">The target.</param>
        void DeleteReference(Identifier source, string groupName, Identifier target);

        /// <summary>
        /// Deletes all out references given the source and the group name.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="groupName">Name of the group.</param>
        void DeleteReferences(Identifier source, string groupName);

        /// <summary>
        /// Sets the owner of a given element.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <param name="owner">The owner.</param>
        void SetOwner(Identifier child, Identifier owner);

        /// <summary>
        /// Same shape as IIntermediateRepository.CreateNewObject, but called on a single view.
        /// </summary>
        IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier);

        /// <summary>
        /// params lets callers pass one or many identifiers. The result pairs identifiers for what
        /// was copied under targetIdentifier.
        /// </summary>
        IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier,
            params Identifier[] identifiers);

        /// <summary>
        /// Save overloads: the ones without a write adapter or save options leave the choice to the
        /// implementation. Pass both explicitly when the target or the writing behaviour matters.
        /// </summary>
        void Save(IWriteAdapter writeAdapter, SaveOptions saveOptions);
        void Save(IWriteAdapter writeAdapter);
        void Save(SaveOptions saveOptions);
        void Save();

        /// <summary>
        /// Copies the objects of this model view in the target view with the given identifiers. Copies the whole owns tree.
        /// </summary>
        /// <param name="targetView">The target model view.</param>
        /// <param name="identifiers">The object ids.</param>
        /// <param name="targetOwner">The new owner for the first hierarchy layer of objects to be copied.</param>
        /// <returns>A <see cref="HashSet{Identifier}"/> containing all copied objects, not only the given ones.</returns>
        HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers,
            Identifier targetOwner);

        /// <summary>
        /// Copies the objects of this model view in the target view with the given identifiers. Copies the whole owns tree including non-owning dependencies.
        /// </summary>
        /// <param name="targetView">The target model view.</param>
        /// <param name="identifiers">The object ids.</param>
        /// <param name="exceptWith">The given objects except the objects from this parameter are copied.</param>
        /// <param name="targetOwner">The new owner for the first hierarchy layer of objects to be copied.</param>
        /// <param name="ignoreDependencies">if true; non-owning dependencies should be ignored</param>
        /// <returns>A <see cref="HashSet{Identifier}"/> containing all copied objects, not only the given ones.</returns>
        HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers,
            ICollection<Identifier> exceptWith,
            Identifier targetOwner, bool ignoreDependencies = false);

        /// <summary>
        /// Copies and adds objects to target view with the given identifiers. Copies and adds whole owns tree including non-owning dependencies.
        /// </summary>
        /// <param name="targetView">The target model view.</param>
        /// <param name="identifiers">The object ids.</param>
        /// <param name="exceptWith">The given objects except the objects from this parameter are copied.</param>
        /// <param name="targetOwner">The new owner for the first hierarchy layer of objects to be copied.</param>
        /// <param name="ignoreDependencies">if true; non-owning dependencies should be ignored</param>
        /// <returns>A <see cref="HashSet{Identifier}"/> containing all copied objects, not only the given ones.</returns>
        HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers,
            ICollection<Identifier> exceptWith,
            Identifier targetOwner, bool ignoreDependencies = false);

        /// <summary>
        /// Synchronizes the objects given by their ids in the target view. All intermediate elements
        /// at the specified objects will be copied to the target view. Dependent subobjects will be copied as well.
        /// All changes that happened at the objects of this view will be applied to the target view.
        /// All objects that are affected between these two views that have not been copied will be set to
        /// "forceUpdate" and the changes will be diffed against the element in the target view.
        /// If a Write Adapter is used, these changes will be then only written to the model when "forceUpdate" is enabled.
        /// </summary>
        /// <param name="targetView">The target model view.</param>
        /// <param name="identifiers">The identifiers.</param>
        /// <param name="targetOwner">The new owner for the first hierarchy layer of objects to be copied.</param>
        /// <seealso cref="IIntermediateRepository.Save(ObjectId, ObjectId, IWriteAdapter, SaveOptions)"/>
        void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner);

        /// <summary>
        /// Gets the object id for a given identifier, if the object exists.
        /// </summary>
        /// <param name="identifier">The identifier to search the object for.</param>
        /// <returns>The object id of the object that resides in this view.</returns>
        ObjectId GetOid(Identifier identifier);
    }
}
