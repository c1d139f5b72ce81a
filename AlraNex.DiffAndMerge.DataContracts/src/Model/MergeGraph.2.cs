using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Represents a graph of <see cref="MergeEntry"/>s and <see cref="Edge"/>s between them.
    /// </summary>
    public class MergeGraph
    {
        /// <summary>
        /// Vertices are keyed by MergeEntry.Guid. Each edge is stored twice: under its source GUID
        /// for out-edges and under its target GUID for in-edges.
        /// </summary>
        private readonly ConcurrentDictionary<string, MergeEntry> _vertexDictionary;
        private readonly ConcurrentDictionary<string, HashSet<Edge>> _outEdgeDictionary;
        private readonly ConcurrentDictionary<string, HashSet<Edge>> _inEdgeDictionary;
        
        private void AddEdgeIntoEdgeDictionary(ConcurrentDictionary<string, HashSet<Edge>> dictionary, string key, Edge edge)
        {
            // Under a race GetOrAdd may build a set that is thrown away, but every caller gets
            // back the one stored set. HashSet is not thread-safe, so writes lock on that set.
            HashSet<Edge> edgeList = dictionary.GetOrAdd(key, new HashSet<Edge>());
            lock (edgeList)
            {
                // Edge.Equals makes an identical source and target pair a no-op.
                edgeList.Add(edge);
            }
        }

        /// <summary>
        /// Gets all Edges the graph contains.
        /// </summary>
        public IEnumerable<Edge> Edges => _outEdgeDictionary.Values.SelectMany(x => { lock (x) { return x.ToList(); } });

        /// <summary>
        /// Gets the vertices the graph contains.
        /// </summary>
        public IDictionary<string, MergeEntry> VertexDictionary => _vertexDictionary;
        /// <summary>
        /// Gets the vertices the graph contains.
        /// </summary>
        public IEnumerable<MergeEntry> Vertices => _vertexDictionary.Values;
        /// <summary>
        /// Gets the number of vertices the graph contains.
        /// </summary>
        public int VertexCount => _vertexDictionary.Count;

        /// <summary>
        /// Initializes a new instance of the <see cref="MergeGraph"/> class.
        /// </summary>
        public MergeGraph()
        {
            _vertexDictionary = new ConcurrentDictionary<string, MergeEntry>();
            _outEdgeDictionary = new ConcurrentDictionary<string, HashSet<Edge>>();
            _inEdgeDictionary = new ConcurrentDictionary<string, HashSet<Edge>>();
        }

        /// <summary>
        /// Returns all edges that are originating from an element identified by its GUID in the graph.
        /// </summary>
        /// <param name="key">The GUID of the Element.</param>
        /// <returns>A list of out-going edges from the specified element.</returns>
        public IEnumerable<Edge> OutEdges(string key)
        {
            // A null key yields no edges instead of reaching the dictionary, which does not accept
            // null keys.
            if (key == null)
            {
                return Enumerable.Empty<Edge>();
            }

            HashSet<Edge> edgeList;
            if (_outEdgeDictionary.TryGetValue(key, out edgeList))
            {
                lock (edgeList)
                {
                    // A copy is taken under the lock, so callers can enumerate while other threads
                    // add edges.
                    return edgeList.ToList();
                }
            }
            
            return Enumerable.Empty<Edge>();
        }

        /// <summary>
        /// Returns all edges that are originating from a specified MergeEntry in the graph.
        /// </summary>
        /// <param name="element">The element as MergeEntry.</param>
        /// <returns>A list of out-going edges from the specified element.</returns>
        public IEnumerable<Edge> OutEdges(MergeEntry element)
        {
            return OutEdges(element.Guid);
        }

        /// <summary>
        /// Returns all edges pointing to a specified element as MergeEntry.
        /// </summary>
        /// <param name="element">The element as MergeEntry.</param>
        /// <returns>A list of in-going edges for the specified element.</returns>
        public IEnumerable<Edge> InEdges(MergeEntry element)
        {
            return InEdges(element.Guid);
        }

        /// <summary>
        /// Returns all edges pointing to a specified element identified by its GUID.
        /// </summary>
        /// <param name="key">The GUID of the Element.</param>
        /// <returns>A list of in-going edges for the specified element.</returns>
        public IEnumerable<Edge> InEdges(string key)
        {
            if (key == null)
            { 
                return Enumerable.Empty<Edge>();
            }

            HashSet<Edge> edges;
            if (_inEdgeDictionary.TryGetValue(key, out edges))
            {
                lock (edges)
                {
                    return edges.ToList();
                }
            }
            
            return Enumerable.Empty<Edge>();
        }
 
        /// <summary>
        /// Returns all edges that are originating from an element identified by its GUID in the graph.
        /// </summary>
        /// <param name="element">The element as MergeEntry.</param>
        /// <param name="referencesOut">
        /// Outputs the list of references originating from the element
        /// identified by the specified GUID, if found. Otherwise, outputs an empty list.
        /// </param>
        /// <returns><c>true</c> if at least one outgoing reference was found; otherwise, <c>false</c>.</returns>
        public bool TryGetOutEdges(MergeEntry element, out IEnumerable<Edge> referencesOut)
        {
            // An entry without a GUID cannot have stored edges, so the method reports false.
            string key = element.Guid;
            if (key == null)
            {
                referencesOut = Enumerable.Empty<Edge>();
                return false;
            }

            HashSet<Edge> edgeList;
            if (_outEdgeDictionary.TryGetValue(key, out edgeList))
            {
                lock (edgeList)
                {
                    referencesOut = edgeList.ToList();
                }
                // The result is true whenever a set exists for the key.
                return true;
            }
            
            referencesOut = Enumerable.Empty<Edge>();
            return false;
        }

        /// <summary>
        /// Determines if the <see cref="MergeGraph"/> contains an element identified by the specified <see cref="MergeEntry"/>.
        /// </summary>
        /// <param name="entry">The <see cref="MergeEntry"/> to test for.</param>
        public bool ContainsVertex(MergeEntry entry)
        {
            // A null GUID makes ConcurrentDictionary throw ArgumentNullException.
            return _vertexDictionary.ContainsKey(entry.Guid);
        }

        /// <summary>
        /// Adds a new vertex to the <see cref="MergeGraph"/>.
        /// A vertex can be any element of the model like a class or package etc.
        /// </summary>
        /// <param name="entry">The entry to be added as vertex.</param>
        /// <returns>True if the vertex was new, false otherwise.</returns>
        public bool AddVertex(MergeEntry entry)
        {
            // When a vertex with the same GUID already exists, the first entry is kept and the
            // result is false.
            return _vertexDictionary.TryAdd(entry.Guid, entry);
        }

        /// <summary>
        /// Adds all vertices of the specified collection.
        /// </summary>
        /// <param name="entries">The <see cref="MergeEntry"/>s which shall be added at once.</param>
        public void AddVertexRange(IEnumerable<MergeEntry> entries)
        {
            foreach (MergeEntry entry in entries)
            {
                // The result is ignored, so duplicate GUIDs in the range are skipped without
                // notice.
                AddVertex(entry);
            }
        }

        /// <summary>
        /// Computes and returns all roots of this Graph.
        /// </summary>
        /// <returns>An IEnumerable of all the roots of the Graph</returns>
        public IEnumerable<MergeEntry> Roots()
        {
            // set of all elements that have an in-edge
            var toRemove = new HashSet<string>(
                _inEdgeDictionary
                .Where(a => a.Value.Count > 0)
                .Select(b => b.Key));

            // return all elements that don't have any in-edges
            foreach (MergeEntry el in _vertexDictionary.Values)
            {
                // A root is any vertex whose GUID has no in-edges. Edges to GUIDs that were never
                // added as vertices do not affect this.
                if (!toRemove.Contains(el.Guid))
                {
                    yield return el;
                }
            }
        }
        
        /// <summary>
        /// Adds a new edge to the <see cref="MergeGraph"/>.
        /// An edge is a directed connection between two merge entries.
        /// </summary>
        /// <param name="edge">The edge to be added.</param>
        public void AddEdge(Edge edge)
        {
            // Neither endpoint has to be a vertex already. The edge is recorded in both directions
            // so OutEdges and InEdges can each find it directly.
            AddEdgeIntoEdgeDictionary(_outEdgeDictionary, edge.Source.Guid, edge);
            AddEdgeIntoEdgeDictionary(_inEdgeDictionary, edge.Target.Guid, edge);
        }
    }
}
