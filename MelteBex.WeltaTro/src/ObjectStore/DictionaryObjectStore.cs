using System.Collections.Concurrent;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.ObjectStore
{
    /// <summary>
    /// In-memory object store of the intermediate repository, keyed by object id; safe for
    /// concurrent readers and writers.
    /// </summary>
    public sealed class DictionaryObjectStore : IObjectStore
    {
        private readonly ConcurrentDictionary<ObjectId, IObject> _objects = new ConcurrentDictionary<ObjectId, IObject>();

        public bool Add(IObject @object) => _objects.TryAdd(@object.ObjectId, @object);

        public IObject Get(ObjectId oid) => _objects.TryGetValue(oid, out var @object) ? @object : null;

        public bool Remove(ObjectId oid) => _objects.TryRemove(oid, out _);

        public bool Clear()
        {
            _objects.Clear();
            return true;
        }

        public IObject this[string oid] => Get(ObjectId.FromString(oid));

        public IObject this[ObjectId oid] => Get(oid);

        public void Dispose() => _objects.Clear();
    }
}
