/*
 * Extension methods over IModelReader that walk the ownership tree given by GetOwned from one or
 * more roots and turn the visited identifiers into identifier sequences, element sequences or a
 * dataflow block. The walks come in several orders: stack-based pre-order, recursive filtered
 * post-order, queue-based breadth-first with duplicate skipping, and a fully built post-order.
 * FindUnreferencedElements combines a tree walk with a reachability pass over in- and
 * out-references to find elements nothing reaches. Most walks query the reader lazily while the
 * result is enumerated, so the reader must stay usable until enumeration ends. The static logger
 * is the only shared field.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks.Dataflow;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.Generic;
using System.Threading;


#pragma warning disable CA1510 // Use ArgumentNullException throw helper

namespace MelteBex.WeltaTro.Extensions;

public static class ModelReaderExtensions
{
    /// <summary>
    /// Created under the IModelReader category and used for the debug messages in
    /// FindUnreferencedElements and the duplicate warning in CachedIdentifierQueue.
    /// </summary>
    private static readonly ILogger logger = LogManager.CreateLogger<IModelReader>();

    public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader, IEnumerable<Identifier> roots)
    {
        // Walks are concatenated in root order, and a root unknown to the reader contributes
        // nothing.
        return roots.SelectMany(modelReader.GetAllIdentifiers);
    }

    public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader, Identifier root)
    {
        // Depth-first pre-order with an explicit stack; children are popped in reverse GetOwned
        // order, so a root R with children A, B yields R, then B and its subtree, then A.
        var stack = new Stack<Identifier>();
        // Only the root is checked with GetObject; identifiers returned by GetOwned are yielded
        // without that check.
        if (modelReader.GetObject(root) is not null)
        {
            stack.Push(root);
        }

        while (stack.Count != 0)
        {
            var currentId = stack.Pop();

            // Yielded before its children are pushed, and GetOwned for it runs only when
            // enumeration resumes.
            yield return currentId;

            foreach (var child in modelReader.GetOwned(currentId))
            {
                stack.Push(child);
            }
        }
    }

    public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader, IEnumerable<Identifier> roots, Func<IReadOnlyIntermediateObject, bool> includeFunc)
    {
        return roots.SelectMany(root => modelReader.GetAllIdentifiers(root, includeFunc));
    }

    public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader, Identifier root, Func<IReadOnlyIntermediateObject, bool> includeFunc)
    {
        // Starting with current equal to root keeps the root's subtree searched even when the
        // predicate rejects the root itself.
        return modelReader.GetAllIdentifiers(root, root, includeFunc);
    }

    public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader, Identifier root, Func<Identifier, bool> includeFunc)
    {
        return modelReader.GetAllIdentifiers(root, root, includeFunc);
    }

    /// <summary>
    /// Filtered post-order: a rejected node other than the root cuts off its whole subtree, while a
    /// rejected root is itself left out but its children are still searched. With root R rejected,
    /// child A accepted and A's child B rejected, only A is yielded.
    /// </summary>
    private static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader, Identifier current, Identifier root, Func<IReadOnlyIntermediateObject, bool> includeFunc)
    {
        var currentObject = modelReader.GetObject(current);
        if (currentObject is null)
        {
            yield break;
        }

        // The predicate runs once per visited node, before any of its children are visited.
        var include = includeFunc(currentObject);
        if (!include && current != root)
        {
            yield break;
        }

        foreach (var child in modelReader.GetOwned(current))
        {
            foreach (var id in modelReader.GetAllIdentifiers(child, root, includeFunc))
            {
                yield return id;
            }
        }

        // Yielded after all descendants, so children always come before their owners.
        if (include)
        {
            yield return current;
        }
    }

    /// <summary>
    /// Same filtered walk as above, but the predicate sees only the identifier; GetObject is still
    /// called so identifiers unknown to the reader are skipped.
    /// </summary>
    private static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader, Identifier current, Identifier root, Func<Identifier, bool> includeFunc)
    {
        if (modelReader.GetObject(current) is null)
        {
            yield break;
        }

        var include = includeFunc(current);
        if (!include && current != root)
        {
            yield break;
        }

        foreach (var child in modelReader.GetOwned(current))
        {
            foreach (var id in modelReader.GetAllIdentifiers(child, root, includeFunc))
            {
                yield return id;
            }
        }

        if (include)
        {
            yield return current;
        }
    }

    /// <summary>
    /// Find unreferenced elements in the model
    /// </summary>
    /// <param name="modelReader">The <see cref="IModelReader"/></param>
    /// <param name="rootElement">The starting identifier (usually root)</param>
    /// <param name="includeRoot">If set to true then root is included in the analysis and can be returned if not referenced. Otherwise (default) it is not analyzed and always included in the result</param>
    /// <returns><see cref="ISet{T}"/> of <see cref="Identifier"/> of non-referenced elements</returns>
    public static ISet<Identifier> FindUnreferencedElements(this IModelReader modelReader, Identifier rootElement, bool includeRoot = false)
    {
        // A null reader yields an empty set instead of an exception.
        if (modelReader is null)
        {
            logger.LogDebug("No Reader");
            return new HashSet<Identifier>();
        }

        if (modelReader.GetObject(rootElement) is null)
        {
            logger.LogDebug("Root not found in Reader");
            return new HashSet<Identifier>();
        }

        // allObjects is the whole tree including the root and decides what counts as outside;
        // toAnalyze is the candidate set that becomes the result.
        var allObjects = new HashSet<Identifier>(modelReader.GetAllIdentifiers(rootElement));
        var toAnalyze = new HashSet<Identifier>(allObjects);
        if (!includeRoot)
        {
            toAnalyze.Remove(rootElement);
        }

        // With includeRoot false, a root with no owned elements leaves nothing to analyze.
        if (toAnalyze.Count <= 0)
        {
            logger.LogDebug("Root {rootElement} is empty", rootElement);
            return new HashSet<Identifier>();
        }

        var referenced = new HashSet<Identifier>();

        // Initialize the queue with all objects that have references from objects outside of the "model" tree
        foreach (var id in toAnalyze)
        {
            // Seeds the marking: an element counts as referenced when at least one incoming
            // reference has a source outside the tree, so references from the root or its
            // descendants alone never seed it.
            if (modelReader.GetInReferences(id).Where(reference => !allObjects.Contains(reference.Source)).Any()) // If there are refs from outside of the root "model" tree the element is referenced
            {
                referenced.Add(id);
            }
        }

        var queue = new Queue<Identifier>(referenced);

        // Process the queue to mark all referenced objects
        while (queue.Count > 0)
        {
            // From each marked element, marking spreads to candidates it references and to
            // candidates that are sources of incoming references flagged Aggregation or
            // Composition. Example: outside X refers to A, A refers to B, C has a Composition
            // reference to B, and D has none; A is seeded, B follows from A, C follows from B, and
            // the result is {D}.
            var currentId = queue.Dequeue();

            // Find all objects that this object references
            var refObjects = modelReader.GetOutReferences(currentId)
                        .Where(reference => toAnalyze.Contains(reference.Target))
                        .Select(reference => reference.Target)
                        .Concat(modelReader.GetInReferences(currentId)
                        .Where(reference => (reference.Constraints & (ReferenceConstraints.Aggregation | ReferenceConstraints.Composition)) != 0)
                        .Where(reference => toAnalyze.Contains(reference.Source))
                        .Select(reference => reference.Source)
                        );

            // Add unmarked objects to the queue
            foreach (var id in refObjects)
            {
                // HashSet.Add returns false for an already marked element, so each element is
                // queued at most once and reference cycles end.
                if (!referenced.Add(id)) continue;
                queue.Enqueue(id);
            }
        }

        // Unreferenced are the ones that are part of the model but not referenced/stored now
        toAnalyze.ExceptWith(referenced);

        // Returns the candidate set itself after removal of the marked elements; it is newly built
        // on each call.
        return toAnalyze;
    }

    public static IEnumerable<Identifier> GetInReferences(this IModelReader modelReader, IReadOnlyIntermediateObject targetObject, string groupName)
    {
        // Maps the references in the named group to their source identifiers; targetObject is
        // dereferenced, so it must not be null.
        return modelReader.GetInReferences(targetObject.Identifier, groupName).Select(reference => reference.Source);
    }

    public static IEnumerable<Identifier> GetOutReferences(this IModelReader modelReader, IReadOnlyIntermediateObject sourceObject, string groupName)
    {
        return modelReader.GetOutReferences(sourceObject.Identifier, groupName).Select(reference => reference.Target);
    }

    public static IEnumerable<IntermediateReference> GetReferences(this IModelReader modelReader, IReadOnlyIntermediateObject readOnlyIntermediateObject)
    {
        // Outgoing references are listed first, followed by incoming ones.
        return modelReader.GetOutReferences(readOnlyIntermediateObject.Identifier).Concat(modelReader.GetInReferences(readOnlyIntermediateObject.Identifier));
    }

    public static IIntermediateObject GetOwnerObject(this IModelReader modelReader, Identifier childId)
    {
        // Two reader calls: first the owner's identifier, then the object for it.
        return modelReader.GetObject(modelReader.GetOwner(childId));
    }

    public static IEnumerable<IIntermediateObject> GetOwnedObjects(this IModelReader modelReader, Identifier ownerId)
    {
        // Lazy: each owned identifier is resolved to its object only when enumerated.
        return modelReader.GetOwned(ownerId).Select(modelReader.GetObject);
    }

    public static Identifier ReferenceDataRoot(this IModelReader modelReader)
    {
        // Returns the reference-data root only if the reader lists it among its roots; otherwise
        // the default value of Identifier.
        return modelReader.GetRootIdentifiers().FirstOrDefault(id => id == ReferenceData.Instance.Root);
    }

    public static IEnumerable<IIntermediateElement> CachedElements(this IModelReader modelReader)
    {
        return CachedElements(modelReader, ReadOptions.Default);
    }
    
    public static IEnumerable<IIntermediateElement> CachedElements(this IModelReader modelReader, ReadOptions options)
    {
        var roots = modelReader.GetRootIdentifiers(options);

        // Identifiers come in breadth-first order, and each one's elements are fetched only when
        // enumeration reaches it.
        return (from root in CachedIdentifierQueue(modelReader, roots) select modelReader.GetElements(root)).SelectMany(x => x);
    }

    public static IEnumerable<IIntermediateElement> CachedElements(this IModelReader modelReader, params Identifier[] roots)
    {
        return (from root in CachedIdentifierQueue(modelReader, roots) select modelReader.GetElements(root)).SelectMany(x => x);
    }

    public static ISourceBlock<IIntermediateElement> CachedElementsFlow(this IModelReader modelReader, ReadOptions options)
    {
        var roots = modelReader.GetRootIdentifiers(options);
        // With default options the block runs GetElements on one posted identifier at a time and
        // its input buffer has no bound.
        var block = new TransformManyBlock<Identifier, IIntermediateElement>(modelReader.GetElements);
        // A dedicated thread walks the tree so the block can be returned at once; a new Thread is
        // a foreground thread by default, so the process waits for it to finish.
        var cachedThread = new Thread(() =>
        {
            try
            {
                foreach (var entry in modelReader.CachedIdentifierQueue(roots))
                {
                    // If Post declines the identifier, SendAsync(...).Wait() blocks the producer
                    // thread until the block accepts or declines it.
                    if (!block.Post(entry))
                    {
                        block.SendAsync(entry).Wait();
                    }
                }

                // Completion is signalled only after every identifier has been offered, so
                // consumers see the end once the buffered elements are drained.
                block.Complete();
            }
            catch (Exception ex)
            {
                // A reader error faults the block, so the read that consumes it reports the error.
                ((IDataflowBlock)block).Fault(ex);
            }
        });

        cachedThread.Name = "Cached Elements Thread";
        // Started before returning, so consumers should link to or receive from the block right
        // away.
        cachedThread.Start();

        return block;
    }

    public static IEnumerable<IIntermediateElement> CachedElementsPostorder(this IModelReader modelReader)
    {
        var roots = modelReader.GetRootIdentifiers();

        // The whole tree is walked when this method is called; only the GetElements calls are
        // deferred.
        return (from root in CachedIdentifierStackPostorder(modelReader, roots) select modelReader.GetElements(root)).SelectMany(x => x);
    }

    /// <summary>
    /// Not an iterator: every popped node is pushed onto result, and enumerating that stack
    /// reverses the pop order. For R with children A, B the pops are R, B, A, so the result yields
    /// A, B, R with owners after their children.
    /// </summary>
    private static IEnumerable<Identifier> CachedIdentifierStackPostorder(this IModelReader modelReader, IEnumerable<Identifier> roots)
    {
        var result = new Stack<Identifier>();
        var stack = new Stack<Identifier>(roots);

        while (stack.Count != 0)
        {
            var cur = stack.Pop();

            result.Push(cur);

            foreach (var child in modelReader.GetOwned(cur))
            {
                stack.Push(child);
            }
        }

        return result;
    }

    /// <summary>
    /// Breadth-first walk in which the visited dictionary lets each identifier be yielded at most
    /// once, even if it is owned twice, reached again through a cycle or listed twice among the
    /// roots.
    /// </summary>
    private static IEnumerable<Identifier> CachedIdentifierQueue(this IModelReader modelReader, IEnumerable<Identifier> roots)
    {
        var visited = new ConcurrentDictionary<Identifier, byte>();
        var queue = new ConcurrentQueue<Identifier>(roots);
        while (queue.Count != 0)
        {
            // A failed dequeue simply retries the loop while the queue is not empty.
            if (!queue.TryDequeue(out var currentId)) continue;

            if (!visited.TryAdd(currentId, 0))
            {
                logger.LogWarning("Potential circular reference detected for {currentId}", currentId);
                continue;
            }

            yield return currentId;

            foreach (var child in modelReader.GetOwned(currentId))
            {
                queue.Enqueue(child);
            }
        }
    }

    /// <summary>
    /// Resolves the source of the first incoming reference in the ElementReferences group; null
    /// when there is none, and Identifier.Empty for an empty input without querying the reader.
    /// </summary>
    public static Identifier EaGuidToElementId(this IModelReader modelReader, Identifier eaGuid)
    {
        if (!eaGuid.IsEmpty())
        {
            var inref = modelReader.GetInReferences(eaGuid, DataModels.WeltaTro.MetaData.DefaultGroups.ElementReferences).FirstOrDefault();
            return inref?.Source; // If nothing is found soures result is the default value which is a null (reference). So simple return is logical
        }
        return Identifier.Empty;
    }

    public static Identifier ElementIdToEaGuid(this IModelReader modelReader, Identifier elementId)
    {
        if (!elementId.IsEmpty())
        {
            // Get the first element reference. 
            var outRef = modelReader.GetOutReferences(elementId, DataModels.WeltaTro.MetaData.DefaultGroups.ElementReferences).FirstOrDefault();
            // Mirror of EaGuidToElementId: the target of the first outgoing ElementReferences
            // reference, or null when there is none.
            return outRef?.Target; // If nothing is found soures result is the default value which is a null (reference). So simple return is logical
        }
        return Identifier.Empty;
    }
}
