/*
 * Orders intermediate properties by ordinal name, and by ordinal namespace when names tie; the
 * shared Instance avoids allocating a comparer for every sort.
 */
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Contracts;
internal class IntermediatePropertyComparer: IComparer<IntermediateProperty>
{
    public static IntermediatePropertyComparer Instance { get; } = new IntermediatePropertyComparer();
    public int Compare(IntermediateProperty x, IntermediateProperty y)
    {
        int result = string.CompareOrdinal(x.Name, y.Name);
        if (result == 0)
        {
            result = string.CompareOrdinal(x.Namespace, y.Namespace);
        }

        return result;
    }
}
