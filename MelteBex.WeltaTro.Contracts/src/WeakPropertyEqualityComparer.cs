using System.Collections.Generic;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// This comparer treats the properties as equal in the case that both
/// the properties name and namespace are identical.
/// </summary>
public class WeakPropertyEqualityComparer: IEqualityComparer<IntermediateProperty>
{
    public bool Equals(IntermediateProperty x, IntermediateProperty y)
    {
        return (x.Name == y.Name) && (x.Namespace == y.Namespace);
    }

    /// <summary>
    /// Uses the same two fields as Equals so equal properties get equal hashes. A null Name or
    /// Namespace throws here, while Equals accepts nulls.
    /// </summary>
    public int GetHashCode(IntermediateProperty obj)
    {
        var hash = 17;
        hash = hash * 31 + obj.Name.GetHashCode();
        hash = hash * 31 + obj.Namespace.GetHashCode();
        return hash;
    }
}
