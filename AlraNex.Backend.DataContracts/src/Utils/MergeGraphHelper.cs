using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Utils;

public static class MergeGraphHelper
{
    /// <summary>
    /// Get the other vertex of an edge, returning the target vertex if the source vertex is given, and vice versa.
    /// </summary>
    public static MergeEntry GetOtherVertex(this Edge edge, MergeEntry vertex)
    {
        // If vertex is neither endpoint, Source is returned; on a self-loop Target is returned.
        return edge.Source == vertex ? edge.Target : edge.Source;
    }
}
