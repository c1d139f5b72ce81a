using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// An intermediate repository to access model data. Responsible for the management of revisions,
/// views and reading of models.
/// </summary>
public interface IIntermediateRepository : IDisposable
{
    /// <summary>
    /// The injections of the model.
    /// </summary>
    ICollection<IModelInjection> ModelInjections { get; }
    /// <summary>
    /// An ObjectId that depicts an empty model.
    /// </summary>
    ObjectId EmptyModel { get; }

    /// <summary>
    ///     Gets the view of the current repository if no write adapter is given. Otherwise, this method gets a view where
    ///     all changes
    ///     that happened by invocation of this method are applied to. If ObjectId is
    ///     <code>ObjectId.EMPTY</code> a new and empty view is
    ///     created without any stored data. The differences between all
    ///     views are not calculated until a dialog of an adapter is called.
    /// </summary>
    /// <param name="root">the root element of the model the view should be based on</param>
    /// <param name="writeAdapter">the adapter to write the model to. Should be null in most cases.</param>
    /// <returns>the view of this repository build on the given model</returns>
    IModelView GetView(ObjectId root, IWriteAdapter writeAdapter = null);

    /// <summary>
    ///     Gets all technology views that have been loaded in this repository. Technology views are
    ///     views that are based
    ///     on a so called technology profile. This profile is set in the context of this repository and
    ///     the current model view.
    ///     Example: a model contains UML and SysML elements. In order to decide which of them violate against constraints,
    ///     this profile has to be chosen from the list of loaded _technologyViews.
    /// </summary>
    /// <returns>the technology views of this repository</returns>
    /// <see cref="GetView(ObjectId, IWriteAdapter)" />
    IList<IModelView> GetTechnologyViews();

    /// <summary>
    ///     Gets the definitions of the profiles that are in use of the model views of
    ///     this repository. These contain profiles that have been replaced using the
    ///     injection mechanism.
    /// </summary>
    IProfileStore UmlProfileStore { get; }


    /// <summary>
    ///     Clears the complete repository and all model views
    /// </summary>
    void Clear();

    /// <summary>
    ///     Reads the model from the provided readAdapter and builds up the intermediate repository structure. This process
    ///     can be
    ///     influenced by providing ModelInjections beforehand.
    /// </summary>
    /// <param name="readAdapter">the readAdapter that reads the model from a storage</param>
    /// <returns>a ObjectId that returns the new model version</returns>
    /// <see cref="ModelInjections" />
    ObjectId Read(IModelReader readAdapter);

    /// <summary>
    ///     Reads the model from the provided readAdapter and builds up the intermediate repository structure. This process
    ///     can be
    ///     influenced by providing ModelInjections beforehand.
    /// </summary>
    /// <param name="readAdapter">the readAdapter that reads the model from a storage</param>
    /// <param name="options">the ReadOptions that specify how to read the model</param>
    /// <returns>a ObjectId that returns the new model version</returns>
    /// <see cref="ModelInjections" />
    /// <see cref="ReadOptions" />
    ObjectId Read(IModelReader readAdapter, ReadOptions options);

    /// <summary>
    /// Returns the object with the ObjectId.
    /// </summary>
    /// <param name="id">The ObjectId.</param>
    /// <returns></returns>
    IObject GetObject(ObjectId id);

    /// <summary>
    /// Adds an object tree to the repository.
    /// </summary>
    /// <param name="tree">The object tree.</param>
    void AddObject(IObject tree);

    /// <summary>
    /// Returns all object ids for all profiles that are part of the intermediate repository.
    /// </summary>
    IEnumerable<ObjectId> ProfileOids { get; }

    /// <summary>
    ///     Creates a new intermediate object in this repository. The repository is then responsible for the incrementation of
    ///     the
    ///     version numbers.
    /// </summary>
    /// <param name="metaInfo">MetaInfo of the element (EATaggedValues and version)</param>
    /// <param name="identifier">The WeltaTro identifier of this element</param>
    /// <returns></returns>
    IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier);

    /// <summary>
    ///     Saves the differences between two model views by using the write adapter provided. The model view 1 represents the
    ///     old view, the second view the difference the model should be update to. Returns identifiers that were part of
    ///     'from' but were
    ///     removed in 'to'.
    /// </summary>
    /// <param name="from">the model that the save changes shall be applied to</param>
    /// <param name="to">the model that consists of the save operations</param>
    /// <param name="writeAdapter">the write adapter to be used that is responsible for writing</param>
    /// <param name="options">the save options</param>
    /// <returns></returns>
    ISet<Identifier> Save(ObjectId from, ObjectId to, IWriteAdapter writeAdapter, SaveOptions options);

    /// <summary>
    ///     Saves the differences between two model views by using the write adapter provided. The model view 1 represents the
    ///     old view, the second view the difference the model should be update to. Returns identifiers that were part of
    ///     'from' but were
    ///     removed in 'to'.
    /// </summary>
    /// <param name="from">the model that the save changes shall be applied to</param>
    /// <param name="to">the model that consists of the save operations</param>
    /// <param name="writeAdapter">the write adapter to be used that is responsible for writing</param>
    /// <param name="options">the save options</param>
    /// <returns></returns>
    Task<ISet<Identifier>> SaveAsync(ObjectId from, ObjectId to, IAsyncWriteAdapter writeAdapter, SaveOptions options);

    /// <summary>
    ///     Tells this repository that an identifier has been changed.
    /// </summary>
    /// <param name="identifier">the identifier that has been changed</param>
    void AdviseObjectChange(Identifier identifier);

    /// <summary>
    ///     Gets the errors for this model by evaluation all model errors in all model views provided.
    /// </summary>
    /// <param name="revision">the revision to get the errors for</param>
    /// <returns></returns>
    ModelErrors GetModelErrors(ObjectId revision);

    /// <summary>
    ///     Gets the differences between two model views. The first parameter represents the old view, the second the new one.
    ///     Therefore it should never be null.
    /// </summary>
    /// <param name="view1">the old view</param>
    /// <param name="view2">the new view</param>
    /// <returns></returns>
    HashSet<Identifier> Diff(IModelView view1, IModelView view2);


    /// <summary>
    ///     Gets the differences between two model views. The first parameter represents the old view, the second the new one.
    ///     Therefore it should never be null. By using the reference constraints you can further specify what has
    ///     to be contained in the difference.
    /// </summary>
    /// <param name="view1">the old view</param>
    /// <param name="view2">the new view</param>
    /// <param name="outConstraints">last failing constraint when traversing out references</param>
    /// <param name="inConstraints">last failing constraint when traversing in references</param>
    /// <returns></returns>
    HashSet<Identifier> Diff(IModelView view1, IModelView view2,
        ReferenceConstraints outConstraints,
        ReferenceConstraints inConstraints
    );
}
