/*
 * Holds an already computed dependency graph and renders it as text: sets of node identifiers,
 * directed edge pairs, stub nodes with their root identifier, and detected cycles. The constructor
 * keeps the caller's sets as given, and the properties hand out those same instances, so changes
 * made through either side are seen by both. Metadata is the only member that can change after
 * construction, through its internal setter.
 */
#nullable enable

using AlraNex.Packager.Dependencies;
using MelteBex.DataModels.WeltaTro.MetaData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlraNex.Packager.Repositories.Model
{
    public sealed class DependencyGraph
    {
        private readonly HashSet<Identifier> _nodes;
        /// <summary>
        /// Each edge is a pair printed as Item1 &gt; Item2. Tuple compares its items, so whether
        /// two pairs count as duplicates depends on how Identifier compares.
        /// </summary>
        private readonly HashSet<Tuple<Identifier, Identifier>> _edges;
        private readonly HashSet<Identifier> _stubNodes;
        private readonly Identifier _stubsRootIdentifier;
        private readonly HashSet<Tuple<Identifier, Identifier>> _cycleEdges;
        private readonly HashSet<IList<Identifier>> _cycles;

        /// <summary>
        /// Null until it is assigned through the internal Metadata setter, because the constructor
        /// does not set it.
        /// </summary>
        private DependencyMetadata? _metadata;

        public HashSet<Identifier> Nodes => _nodes;
        public HashSet<Tuple<Identifier, Identifier>> Edges => _edges;
        public HashSet<Identifier> StubNodes => _stubNodes;
        /// <summary>
        /// this the root identifier of the stub nodes
        /// this is a concrete project and could be visited in the UI as a model (directory) as well
        /// </summary>
        public Identifier StubsRootIdentifier => _stubsRootIdentifier;
        public HashSet<Tuple<Identifier, Identifier>> CycleEdges => _cycleEdges;
        public HashSet<IList<Identifier>> Cycles => _cycles;

        public DependencyMetadata? Metadata
        {
            get => _metadata;
            internal set => _metadata = value;
        }

        public DependencyGraph(HashSet<Identifier> nodes, HashSet<Tuple<Identifier, Identifier>> edges, HashSet<Identifier> stubNodes,
            Identifier stubsRootIdentifier, HashSet<Tuple<Identifier, Identifier>> cycleEdges, HashSet<IList<Identifier>> cycles)
        {
            _nodes = nodes;
            _edges = edges;
            _stubNodes = stubNodes;
            _stubsRootIdentifier = stubsRootIdentifier;
            _cycleEdges = cycleEdges;
            _cycles = cycles;
        }

        /// <summary>
        /// Writes five sections in a fixed order: nodes, dependencies, cycles, stubs, then the stub
        /// root; Metadata is not included. Hash sets have no defined order, so lines inside a
        /// section can come out in any order. A cycle list A, B, C prints as "  A &gt; B &gt; C".
        /// </summary>
        public override string ToString()
        {
            StringBuilder graphStringBuilder = new();

            graphStringBuilder.AppendLine("Nodes: ");
            foreach (Identifier node in Nodes)
            {
                graphStringBuilder.AppendLine($"  > {node}");
            }

            graphStringBuilder.AppendLine("Dependencies:");
            foreach (var dependency in Edges)
            {
                graphStringBuilder.AppendLine($"  {dependency.Item1} > {dependency.Item2}");
            }

            graphStringBuilder.AppendLine("Cycles:");
            foreach (IList<Identifier> cycle in Cycles)
            {
                graphStringBuilder.AppendLine($"  {string.Join(" > ", cycle)}");
            }

            graphStringBuilder.AppendLine("Stubs:");
            foreach (Identifier node in StubNodes)
            {
                graphStringBuilder.AppendLine($"  > {node}");
            }

            graphStringBuilder.Append("Stubs Root Guid: ");
            graphStringBuilder.AppendLine(StubsRootIdentifier.ToString());

            return graphStringBuilder.ToString();
        }
    }
}
