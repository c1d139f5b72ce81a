/*
 * Builds a flat lookup from guid to model object for everything reachable from a factory's roots,
 * including diagrams and their nodes and edges. Named roots contribute all their descendants. Any
 * diagram owners among those descendants also add their owned diagrams with nodes and edges, which
 * the descendant walk does not return. Other roots are added on their own. A cancellation request
 * stops the scan and returns the entries collected so far.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Grpc.Core.Logging;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Threading;

namespace AlraNex.DiffAndMerge.Implementation.Utils
{
    public static class MyUmlFactoryExtensions
    {
        /// We have to load all children, otherwise the referenced diagrams are not found
        /// Query is BFS with Added[] since we can not change the ICommonalities.IModelObject.Childs
        public static Dictionary<string, IModelObject> GetFullMergeTree(this IFactory factory, ILogger logger,
            CancellationToken ct)
        {
            var allElements = new Dictionary<string, IModelObject>();
            
            var roots = factory.GetRootModelObjects();
            foreach (var rootObject in roots)
            {
                // Cancellation is only checked between roots, so a root that has started is always
                // finished.
                if (ct.IsCancellationRequested)
                {
                    break;
                }
                if (rootObject is IMyNamedElement namedElement)
                {
                    foreach (var descendant in namedElement.GetDescendantsAndSelf())
                    {
                        // Descendants already added through an earlier root are skipped, which
                        // keeps the first object for each guid.
                        if (!allElements.ContainsKey(descendant.Guid))
                        {
                            allElements.Add(descendant.Guid, descendant);

                            // Add ownedDiagrams since IModelObject.Childs does not contain them
                            if (descendant is IDiagramOwner owner)
                            {
                                foreach (var ownedDiagram in owner.OwnedDiagrams)
                                {
                                    // These adds are not guarded, so a diagram, node or edge whose
                                    // guid is already present throws an ArgumentException.
                                    allElements.Add(ownedDiagram.Guid, ownedDiagram);
                                    foreach (var node in ownedDiagram.GraphNodes)
                                    {
                                        allElements.Add(node.Guid, node);
                                    }
                                    foreach (var edge in ownedDiagram.GraphEdges)
                                    {
                                        allElements.Add(edge.Guid, edge);
                                    }
                                }
                            }
                        }
                    }
                    // GetDescendantsAndSelf already includes a named root, so the plain root
                    // handling below is skipped for it.
                    continue;
                }
                // A duplicate guid here only logs a warning and keeps the earlier object.
                if (allElements.ContainsKey(rootObject.Guid))
                {
                    logger.Warning("Could not add root element with guid '{0}', key already exists.", rootObject.Guid);
                }
                else
                {
                    allElements.Add(rootObject.Guid, rootObject);
                }
            }
            return allElements;
        }
    }
}
