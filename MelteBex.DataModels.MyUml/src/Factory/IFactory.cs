using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Factory
{
    /// <summary>
    /// Contract for creating, looking up, importing and deleting model objects, all addressed by
    /// their guid strings.
    /// </summary>
    public interface IFactory
    {
        /// <summary>
        /// Strategy used to build qualified namespaces for the objects this factory manages.
        /// </summary>
        public INamespaceStrategy NamespaceStrategy { get; set; }

        /// <summary>
        /// Looks up a single model object by its guid; the contract does not define the result for
        /// an unknown guid.
        /// </summary>
        public IModelObject GetModelObjectByGuid(string guid);

        /// <summary>
        /// Return the model objects which are directly stored at the root of the repository.
        /// </summary>
        /// <returns>root model objects of the repository</returns>
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.ICommonalities.IModelObject> GetRootModelObjects();

        /// <summary>
        /// Creates an object of type T under the owner with the given guid; proposedGuid defaults
        /// to null when the caller has no guid to propose.
        /// </summary>
        public T CreateNewModelObject<T>(string ownerGuid, string proposedGuid = null)
          where T : MelteBex.DataModels.MyUml.Uml2.ICommonalities.IModelObject;

        /// <summary>
        /// <para>
        /// Imports the given model objects into the current EA project. The model objects can be document specific model objects, that do not
        /// actually belong to the EA project (e. g. from other documents or the model hierarchie itself).
        /// Returns a dictionary with the guid pairs. The first guid of the pair represents the guid of the input
        /// element, the second guid is the guid of the equivalent element in the EA project.</para>
        /// <para>
        /// The guid of the input element is located on position 0, the resulting element can be found at position 1.
        /// If the input element was imported the first time, the dictionary contains no entry for position 0. Only the new guid is
        /// present.</para>
        /// <para>
        /// The import only works for elements. Attributes and so on are not imported. But all references are saved. If those references
        /// belong to a different package, they import this package in the package tree first.
        /// </para>
        /// <para>Example:</para>
        /// <para>
        /// If the class Employee was imported:
        /// Dictionary {{undefined}: "{55EE2DBE-C7A7-4084-A6EA-762FCD4AF6A1}"}
        /// or if it was imported a second time:
        /// Dictionary {{55EE2DBE-C7A7-4084-A6EA-762FCD4AF6A1: "{AE75414A-8DA1-41ed-B047-917054C3C16C}"}.
        /// Therefore the GUID of the original element in the imported being is at key position and the Guid of the new element outside
        /// is at the value position.
        /// </para>
        /// <para>Parameters: (Model elements; either you are using them directly from this document or you are using
        /// the UId TaggedValue)</para>
        /// </summary>
        Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements);

        /// <summary>
        /// Deletes the given model objects by their guid.
        /// </summary>
        /// <param name="guids">Guids to delete</param>
        public IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params string[] guids);

        /// <summary>
        /// Deletes the given elements from the project model elements hierarchy.
        /// </summary>
        /// <param name="objectModels">Object to delete</param>
        public IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params IModelObject[] objectModels);
    }
}
