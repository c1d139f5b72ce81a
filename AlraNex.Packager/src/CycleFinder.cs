/*
 * Finds cycles in a directed graph given as (from, to) pairs. FindCycles builds a successor map
 * and runs depth-first searches from nodes not yet expanded. The shared missing set lets each node
 * expand at most once across all searches, while each branch extends its own immutable path. A
 * cycle is stored from the repeated node to its repeat, so it begins and ends with the same node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

internal static class CycleFinder
{    
    internal static HashSet<IList<T>> FindCycles<T>(Tuple<T,T>[] relations)
    {
        if(relations == null || !relations.Any()) return new HashSet<IList<T>>();

        var successors = GetSuccessors(relations);
        var cycles = new HashSet<IList<T>>();
        var missing = new HashSet<T>(successors.Keys);

        while(missing.Count > 0)
        {
            var start = missing.First();
            var visited = ImmutableList<T>.Empty.Add(start);
            Search(successors, visited, missing, start, cycles);
        }

        return cycles;
    }

    internal static HashSet<Tuple<T,T>> ToEdges<T>(HashSet<IList<T>> cycles)
    {
        var relations = new HashSet<Tuple<T, T>>();

        foreach (var cycle in cycles)
        {
            // The loop stops at Count - 1 because the start node repeats at the end, so [a, b, a]
            // yields the edges a→b and b→a.
            for (var i = 0; i < cycle.Count - 1; i++)
            {
                relations.Add(new Tuple<T, T>(cycle.ElementAt(i), cycle.ElementAt(i + 1)));
            }
        }

        return relations;
    }

    private static void Search<T>(Dictionary<T, HashSet<T>> successors, ImmutableList<T> visited, HashSet<T> missing, T node, HashSet<IList<T>> cycles)
    {
        // Nodes without outgoing edges are never in missing, so the method also returns here
        // before successors[node] would be looked up for them.
        if(!missing.Remove(node)) return;  // not missing -> successors are missing, too, -> nothing to do here

        foreach (var successor in successors[node])
        {
            // visited does not yet hold successor, so the Contains check asks whether successor is
            // already on the current path.
            var path = visited.Add(successor);

            if (visited.Contains(successor))
            {
                var cycle = GetFrom(path);
                cycles.Add(cycle);
            }
            else
            {
                Search(successors, path, missing, successor, cycles);
            }
        }
    }
    
    private static T[] GetFrom<T>(ImmutableList<T> list)
    {
        // Example: in the path [a, b, c, b], the last item b first occurs at index 1, giving the
        // cycle [b, c, b].
        var index = list.IndexOf(list.Last());
        var cycle = list.Skip(index).ToArray();

        return cycle;
    }
    
    private static Dictionary<T, HashSet<T>> GetSuccessors<T>(Tuple<T, T>[] relations)
    {
        var successors = new Dictionary<T, HashSet<T>>(relations.Length/2);

        foreach (var relation in relations)
        {
            if (!successors.ContainsKey(relation.Item1))
            {
                var successor = new HashSet<T>();
                successor.Add(relation.Item2);
                successors.Add(relation.Item1, successor);
                continue;
            }

            successors[relation.Item1].Add(relation.Item2);
        }

        return successors;
    }
}
