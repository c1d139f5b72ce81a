using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.ObjectStore
{
	/// <summary>
	/// Defines a typed object store with observable queries, where objects can be stored by their ObjectId. All objects in the model exist as object in the queryable storage.
	/// </summary>
	public interface IObjectStore : System.IDisposable
	{
		/// <summary>
		/// Adds the specified object to the object store.
		/// </summary>
		/// <param name="object">The object which should be added to the object store.</param>
		bool Add(IObject @object);
		
		/// <summary>
		/// Gets the specified object from the object store.
		/// </summary>
		/// <param name="oid">The object identifier of the object which should be returned.</param>
		IObject Get(ObjectId oid);
		
		/// <summary>
		/// Removes the specified object from the object store.
		/// </summary>
		/// <param name="oid">The object identifier specifying the object id.</param>
		bool Remove(ObjectId oid);
		
		/// <summary>
		/// Clears the object store.
		/// </summary>
		bool Clear();
		
		/// <summary>
		/// Get the object with the specified object id as string.
		/// </summary>
		/// <param name="oid">The object id as string.</param>
		/// <returns>The object belonging to the oid.</returns>
		IObject this[string oid] { get; }
		
		/// <summary>
		/// Get the object with the specified object id.
		/// </summary>
		/// <param name="oid">The object id.</param>
		/// <returns>The object belonging to the oid.</returns>
		IObject this[ObjectId oid] { get; }
	}
}
