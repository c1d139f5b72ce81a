using System;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Class representing a graph edge that contains two MergeEntries.
    /// </summary>
    public class Edge
    {
        /// <summary>
        /// Gets or sets the source element of the Edge.
        /// </summary>
        public MergeEntry Source { get; set; }
        /// <summary>
        /// Gets or sets the target element of the Edge.
        /// </summary>
        public MergeEntry Target { get; set; }

        /// <summary>
        /// Creates an instance of the Edge class.
        /// </summary>
        /// <param name="source">The source element to be set.</param>
        /// <param name="target">The target element to be set.</param>
        public Edge(MergeEntry source, MergeEntry target)
        {
            Source = source;
            Target = target;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A null argument or any other type compares unequal.
            Edge edge = obj as Edge;
            if (edge == null) { return false; }

            // The comparison is directional: an edge A -> B only equals another edge A -> B.
            // Source and Target must be non-null.
            return Source.Equals(edge.Source) && Target.Equals(edge.Target);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash is 13 + 7*source + 7*target. For example, hashes 1 and 2 give 13 + 7 + 14 =
            // 34.
            int hash = 13;
            hash = (Source.GetHashCode() * 7) + hash;
            hash = (Target.GetHashCode() * 7) + hash;
            return hash;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("{0} -> {1}", Source.Guid, Target.Guid);
        }
    }
}
