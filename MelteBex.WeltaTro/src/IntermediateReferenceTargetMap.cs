/*
 * Groups intermediate references by target identifier so callers can fetch every reference to a
 * target; references without a target are ignored.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

internal class IntermediateReferenceTargetMap {
    private readonly Dictionary<Identifier, HashSet<IntermediateReference>> map = new Dictionary<Identifier, HashSet<IntermediateReference>>();

    public void Add(IntermediateReference r) {
        if (r == null) {
            return;
        }

        if (r.Target != null) {
            if (!map.ContainsKey(r.Target)) {
                map.Add(r.Target, new HashSet<IntermediateReference>());
            }

            // The set stores a reference added twice only once.
            map[r.Target].Add(r);
        }
    }

    public ISet<IntermediateReference> Get(Identifier targetId) {
        if (map.TryGetValue(targetId, out HashSet<IntermediateReference>? refs)) {
            return refs;
        }

        // An unknown target yields an empty set instead of null, so callers can iterate without
        // checking.
        return ImmutableHashSet.Create<IntermediateReference>();
    }
}
