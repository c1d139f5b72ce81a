using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.ModelStores
{
	/// <summary>
	/// Defines a model store, i.e. works independently from the metamodel definitions. For most of the use cases use the facades and most of the rest use the repositories.
	/// </summary>
	public interface IModelStore : System.IDisposable
	{
		/// <summary>
		/// Adds or updates an intermediate object.
		/// </summary>
		/// <param name="intermediateObject">Intermediate object.</param>
		/// <returns>True if its stored and false otherwise.</returns>
		bool AddOrUpdate(IIntermediateObject intermediateObject);
		
		/// <summary>
		/// Removes the object stored for the specified identifier.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		/// <returns>True if the object belonging to the identifier was removed, false otherwise.</returns>
		bool Remove(Identifier identifier);
		
		/// <summary>
		/// Clears the model store.
		/// </summary>
		/// <returns>True if its cleared and false otherwise.</returns>
		bool Clear();
		
		/// <summary>
		/// Gets the specified object by their identifier.
		/// </summary>
		/// <param name="identifier">The identifier of the object.</param>
		/// <returns>The object if it exists, null otherwise.</returns>
		IIntermediateObject Get(Identifier identifier);
		
		/// <summary>
		/// Gets the owned elements of the parent specified by its identifier.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <returns>Owned elements of the parent.</returns>
		IEnumerable<Identifier> GetOwned(Identifier parent);
		
		/// <summary>
		/// Gets the edges which are coming into the element specified by its identifier, this is only of relevance for connectors.
		/// </summary>
		/// <param name="identifier">The identifier of the target element.</param>
		/// <returns>The edges which are directed into the element.</returns>
		IEnumerable<IntermediateReference> InEdges(Identifier identifier);
		
		/// <summary>
		/// Gets the edges which are coming into the element specified by its identifier, this is only of relevance for connectors, filtered by groupName.
		/// </summary>
		/// <param name="identifier">The identifier of the target element.</param>
		/// <param name="groupName">The name of the reference group, the edges should belong to.</param>
		/// <returns>The edges which are directed into the element.</returns>
		IEnumerable<IntermediateReference> InEdges(Identifier identifier, string groupName);
		
		/// <summary>
		/// Gets the edges which are originating from the element specified by its identifier, this is only of relevance for connectors.
		/// </summary>
		/// <param name="identifier">The identifier of the source element.</param>
		/// <returns>The edges which are originated from the specified element.</returns>
		IEnumerable<IntermediateReference> OutEdges(Identifier identifier);
		
		/// <summary>
		/// Gets the edges which are originating from the element specified by its identifier, this is only of relevance for connectors, filtered by groupName.
		/// </summary>
		/// <param name="identifier">The identifier of the source element.</param>
		/// <param name="groupName">The name of the reference group, the edges should belong to.</param>
		/// <returns>The edges which are originated from the specified element.</returns>
		IEnumerable<IntermediateReference> OutEdges(Identifier identifier, string groupName);
		
		/// <summary>
		/// Adds the specified reference.
		/// </summary>
		/// <param name="reference">The reference to be added (only relevant for connector objects).</param>
		void AddReference(IntermediateReference reference);
		
		/// <summary>
		/// Removes the specified reference.
		/// </summary>
		/// <param name="reference">The reference which should be removed (only relevant for connector objects).</param>
		void RemoveReference(IntermediateReference reference);
		
		/// <summary>
		/// Gets the count of elements managed by the model store.
		/// </summary>
		/// <value>
		/// The elements count.
		/// </value>
		long ElementCount { get; }
	}
}
