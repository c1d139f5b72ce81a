/*
 * Keeps a directed graph of MergeEntry vertices keyed by their Guid, with each edge indexed twice:
 * under its source Guid in roots and under its target Guid in targets. AddEdge writes to both
 * indexes, so OutEdges and InEdges each need only one lookup. Vertices and edges are stored
 * separately: adding an edge does not add its endpoints as vertices. Each edge set is a plain
 * HashSet shared across threads, so every read or write of a set happens under a lock on that set.
 * Readers get copied lists, not the live sets.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.DiffAndMerge.DataContracts.Model;

public class MergeGraph
{
    private readonly ConcurrentDictionary<string, MergeEntry> vertices;
    private readonly ConcurrentDictionary<string, HashSet<Edge>> roots;
    private readonly ConcurrentDictionary<string, HashSet<Edge>> targets;

    private void AddEdgeToNode(ConcurrentDictionary<string, HashSet<Edge>> graph, string id, Edge edge)
    {
        // Creates the set on first use for this id; an Edge equal to one already in the set is not
        // added a second time.
        var edges = graph.GetOrAdd(id, new HashSet<Edge>());
        lock (edges)
        {
            edges.Add(edge);
        }        
    }




    public IEnumerable<Edge> Edges
    {
        get
        {
            // Reads only the source index, so each stored edge is listed once; each set is copied
            // under its lock as the sequence is enumerated.
            return roots.Values.SelectMany(n => { lock (n) { return n.ToList(); } });
        }
    }
    public IDictionary<string, MergeEntry> VertexDictionary => vertices;
    public IEnumerable<MergeEntry> Vertices => vertices.Values;
    public int VertexCount => vertices.Count;
    public MergeGraph() 
    {
        this.vertices = new ConcurrentDictionary<string, MergeEntry>();
        this.roots = new ConcurrentDictionary<string, HashSet<Edge>>();
        this.targets =new ConcurrentDictionary<string, HashSet<Edge>>();
    }

    public IEnumerable<Edge> OutEdges(string key)
    {
        // A null key yields no edges instead of letting the dictionary lookup throw.
        if (key == null) return Enumerable.Empty<Edge>();
        if (roots.TryGetValue(key, out var outEdges))
        {
            lock (outEdges)
            {
                // Copies under the lock so the caller can enumerate while other threads keep
                // adding edges.
                return outEdges.ToList();
            }
        }
        return Enumerable.Empty<Edge>();
    }
    public IEnumerable<Edge> OutEdges(MergeEntry element)
    {
        return OutEdges(element.Guid);
    }

    public IEnumerable<Edge> InEdges(string key)
    {
        if (key == null) return Enumerable.Empty<Edge>();
        if (targets.TryGetValue(key, out var edges))
        {
            lock (edges)
            {
                return edges.ToList();
            }
        }
        return Enumerable.Empty<Edge>();
    }

    public bool ContainsVertex(MergeEntry entry)
    {
        return vertices.ContainsKey(entry.Guid);
    }
    public bool AddVertex(MergeEntry entry)
    {
        // If a vertex with the same Guid is already present, it is kept and false is returned.
        return vertices.TryAdd(entry.Guid, entry);
    }

    public void AddVertexRange(IEnumerable<MergeEntry> entries)
    {
        foreach (var entry in entries)
        {
            AddVertex(entry);
        }
    }

    public IEnumerable<MergeEntry> Roots()
    {
        // Collects the Guids that have at least one incoming edge; this runs when enumeration
        // starts, because the method is an iterator.
        var withIncomingEdges = this.targets.Where(n => n.Value.Count != 0).Select(c=>c.Key).ToHashSet();
        foreach ( MergeEntry entry in vertices.Values)  
        {
            if (!withIncomingEdges.Contains(entry.Guid))
            {
                yield return entry;
            }
            
        }
    }

    public void AddEdge(Edge edge)
    {
        // The endpoints do not have to be registered vertices for the edge to be stored.
        this.AddEdgeToNode(roots, edge.Source.Guid, edge);
        this.AddEdgeToNode(targets, edge.Target.Guid, edge);
    }
}
