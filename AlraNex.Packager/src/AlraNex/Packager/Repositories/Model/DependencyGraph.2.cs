using MelteBex.WeltaTro.Contracts;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using AlraNex.Packager.Dependencies;

namespace AlraNex.Packager.Repositories.Model
{
    /// <summary>
    /// The dependency graph represents the dependencies between weltatro resources. It contains the nodes and edges, and some metadata about the cycles in the graph.
    /// </summary>
    public sealed class DependencyGraph
    {
        private readonly HashSet<Identifier> _nodes;

        private readonly HashSet<Tuple<Identifier, Identifier>> _edges;

        private readonly HashSet<Identifier> _stubNodes;

        private readonly Identifier _stubsRootIdentifier;

        private readonly HashSet<Tuple<Identifier, Identifier>> _cycleEdges;

        /// <summary>
        /// Lists are compared by reference here, so two lists with the same identifiers can both be
        /// kept.
        /// </summary>
        private readonly HashSet<IList<Identifier>> _cycles;

        private DependencyMetadata _metadata;

        /// <summary>
        /// Collection of nodes of the graph.
        /// A node is a weltatro identifier.
        /// </summary>
        public HashSet<Identifier> Nodes { get { return _nodes; } }

        /// <summary>
        /// Collection of directed edges of the graph.
        /// A directed edge is a tupple containing the source and target node of the edge.
        /// [0] is the source node, [1] is the target node.
        /// </summary>
        public HashSet<Tuple<Identifier, Identifier>> Edges { get { return _edges; } }

        /// <summary>
        /// Collection of stub nodes, simmilar to the normal nodes.
        /// A stub node is used to represent a dependency that is not part of the current unit of work.
        /// </summary>
        public HashSet<Identifier> StubNodes { get { return _stubNodes; } }

        /// <summary>
        /// Identifier of the root stub node.
        /// </summary>
        public Identifier StubsRootIdentifier { get { return _stubsRootIdentifier; } }
        
        /// <summary>
        /// Collection of cycle edges.
        /// A cycle edge ocurrs when a node has a dependency that is later set as the source node in an edge.
        /// While this could be resolved in most cases to derive a valid dependency tree, it is included here for information purposes.
        /// </summary>
        public HashSet<Tuple<Identifier, Identifier>> CycleEdges { get { return _cycleEdges; } }
        /// <summary>
        /// Collection of collection of identifiers representing a cycle.
        /// </summary>
        public HashSet<IList<Identifier>> Cycles { get { return _cycles; } }

        /// <summary>
        /// Metadata.
        /// </summary>
        public DependencyMetadata Metadata { get { return _metadata; } internal set { _metadata = value; } }

        /// <summary>
        /// The sets are stored by reference, not copied, so later changes by the caller show
        /// through the graph's properties.
        /// </summary>
        public DependencyGraph(
            HashSet<Identifier> nodes, 
            HashSet<Tuple<Identifier, Identifier>> edges,
            HashSet<Identifier> stubNodes,
            Identifier stubsRootIdentifier,
            HashSet<Tuple<Identifier, Identifier>> cycleEdges,
            HashSet<IList<Identifier>> cycles
            )
        {
            // No argument is checked here; a null set only fails when ToString or another reader
            // enumerates it.
            _nodes = nodes;
            _edges = edges;
            _stubNodes = stubNodes;
            _stubsRootIdentifier = stubsRootIdentifier;
            _cycleEdges = cycleEdges;
            _cycles = cycles;
        }

        /// <summary>
        /// Writes nodes, edges, cycles and stubs as separate sections; order within a section
        /// follows HashSet enumeration and is not stable.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Nodes: ");

            foreach (var node in Nodes)
            {
                sb.AppendLine(string.Format("  > {0}", node));
            }

            sb.AppendLine("Dependencies:");
            foreach (var edge in Edges)
            {
                // Item1 is the source and Item2 the target, so "A > B" reads as an edge from A to
                // B.
                sb.AppendLine(string.Format("  {0} > {1}", edge.Item1, edge.Item2));
            }

            sb.AppendLine("Cycles:");
            foreach (var cycle in Cycles)
            {
                // A cycle listed as A, B, A prints as "A > B > A".
                sb.AppendLine($"  {string.Join(" > ", cycle)}");
            }

            sb.AppendLine("Stubs:");
            foreach (var node in StubNodes)
            {
                sb.AppendLine(string.Format("  > {0}", node));
            }

            sb.Append("Stubs Root Guid: ");
            // Throws if StubsRootIdentifier is null, since ToString is called on it directly.
            sb.AppendLine(StubsRootIdentifier.ToString());
        
            return sb.ToString();
        }

    }
}
