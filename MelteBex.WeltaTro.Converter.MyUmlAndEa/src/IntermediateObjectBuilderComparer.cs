/*
 * Treats two builders as equal when their identifiers match, so hashed collections deduplicate
 * builders by identifier.
 */
using System.Collections.Generic;

using MelteBex.WeltaTro.Contracts;

internal class IntermediateObjectBuilderComparer : IEqualityComparer<IntermediateObjectBuilder>
{
    public bool Equals(IntermediateObjectBuilder x, IntermediateObjectBuilder y)
    {
        if (x is not null && y is not null)
        {
            return x.Identifier == y.Identifier;
        }

        // Two nulls are equal; exactly one null is not.
        return x is null && y is null;
    }

    public int GetHashCode(IntermediateObjectBuilder obj)
    {
        return obj.Identifier.GetHashCode();
    }
}
