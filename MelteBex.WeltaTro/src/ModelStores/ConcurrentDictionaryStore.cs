/*
 * Caches objects by identifier and indexes each reference twice, once under its source and once
 * under its target. Inner concurrent dictionaries serve as sets, with a byte value that is always
 * 0. Edge reads return list snapshots, so later changes do not show in a result already taken.
 * Removing an object leaves its references in both indexes; only RemoveReference and Clear drop
 * them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.ModelStores
{
    /// <summary>
    /// Cache of a model reader: objects by identifier and references indexed by source and by
    /// target. Safe for concurrent use.
    /// </summary>
    public sealed class ConcurrentDictionaryStore : IModelStore
    {
        private readonly ConcurrentDictionary<Identifier, IIntermediateObject> _objects = new ConcurrentDictionary<Identifier, IIntermediateObject>();
        private readonly ConcurrentDictionary<Identifier, ConcurrentDictionary<IntermediateReference, byte>> _out = new ConcurrentDictionary<Identifier, ConcurrentDictionary<IntermediateReference, byte>>();
        private readonly ConcurrentDictionary<Identifier, ConcurrentDictionary<IntermediateReference, byte>> _in = new ConcurrentDictionary<Identifier, ConcurrentDictionary<IntermediateReference, byte>>();

        public long ElementCount => _objects.Count;

        /// <summary>
        /// True when the object was not stored before.
        /// </summary>
        public bool AddOrUpdate(IIntermediateObject intermediateObject)
        {
            var added = true;
            // A null identifier makes ConcurrentDictionary throw ArgumentNullException. The update
            // delegate runs only when the key already exists and turns the result false: storing X
            // twice gives true, then false, with the second object replacing the first.
            _objects.AddOrUpdate(intermediateObject.Identifier, intermediateObject, (_, _) =>
            {
                added = false;
                return intermediateObject;
            });
            return added;
        }

        public bool Remove(Identifier identifier) => identifier != null && _objects.TryRemove(identifier, out _);

        public bool Clear()
        {
            _objects.Clear();
            _out.Clear();
            _in.Clear();
            return true;
        }

        public IIntermediateObject Get(Identifier identifier) => identifier != null && _objects.TryGetValue(identifier, out var o) ? o : null;

        /// <summary>
        /// Sources of the ownership references ("owner", in either spelling) pointing at parent.
        /// </summary>
        public IEnumerable<Identifier> GetOwned(Identifier parent) =>
            InEdges(parent).Where(r => string.Equals(r.GroupName, Consts.IN_OUT_REF_NAME, StringComparison.OrdinalIgnoreCase)).Select(r => r.Source);

        public IEnumerable<IntermediateReference> InEdges(Identifier identifier) => Edges(_in, identifier);

        /// <summary>
        /// Group names match exactly here, while GetOwned ignores case.
        /// </summary>
        public IEnumerable<IntermediateReference> InEdges(Identifier identifier, string groupName) => InEdges(identifier).Where(r => r.GroupName == groupName);

        public IEnumerable<IntermediateReference> OutEdges(Identifier identifier) => Edges(_out, identifier);

        public IEnumerable<IntermediateReference> OutEdges(Identifier identifier, string groupName) => OutEdges(identifier).Where(r => r.GroupName == groupName);

        public void AddReference(IntermediateReference reference)
        {
            // Without a source the reference is not stored at all, even when it has a target.
            if (reference?.Source == null)
            {
                return;
            }

            // Indexer assignment makes re-adding an equal reference overwrite its entry instead of
            // duplicating it.
            _out.GetOrAdd(reference.Source, _ => new ConcurrentDictionary<IntermediateReference, byte>())[reference] = 0;
            // A reference with no target can be reached only through OutEdges.
            if (reference.Target != null)
            {
                _in.GetOrAdd(reference.Target, _ => new ConcurrentDictionary<IntermediateReference, byte>())[reference] = 0;
            }
        }

        public void RemoveReference(IntermediateReference reference)
        {
            // Each index is cleaned on its own, and a missing entry is skipped; inner dictionaries
            // left empty stay in place.
            if (reference?.Source != null && _out.TryGetValue(reference.Source, out var outs))
            {
                outs.TryRemove(reference, out _);
            }

            if (reference?.Target != null && _in.TryGetValue(reference.Target, out var ins))
            {
                ins.TryRemove(reference, out _);
            }
        }

        public void Dispose() => Clear();

        private static IEnumerable<IntermediateReference> Edges(ConcurrentDictionary<Identifier, ConcurrentDictionary<IntermediateReference, byte>> index, Identifier identifier)
        {
            // A null identifier, or one never indexed, gives an empty sequence.
            return identifier != null && index.TryGetValue(identifier, out var references) ? references.Keys.ToList() : Enumerable.Empty<IntermediateReference>();
        }
    }
}
