/*
 * Extension queries that walk a model's ownership tree. Ancestor queries follow ParentObject
 * through the single-successor Traverse, and descendant queries follow ChildObjects through the
 * multi-child Traverse. Each walk yields its starting element first, so the non-"Self" forms drop
 * it with Skip(1), and the typed forms apply OfType after that skip. The results are lazy
 * iterators, so the tree is read only as the caller enumerates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries
{
    public static class OwnershipQueries
    {
        /// <summary>
        /// Yields each item whose owner is null or lies outside the set, i.e. the top items of the
        /// subset. Example: for items {A, B}, where B's owner is A and A's owner is C outside the
        /// set, only A is returned. The filter is lazy and reads the set each time the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<Identifier> FindRootItems(
            this HashSet<Identifier> items,
            Func<Identifier, Identifier?> getOwner)
        {
            // Without an owner lookup the result is empty.
            if (getOwner == null) return Enumerable.Empty<Identifier>();

            return items.Where(item => {
                var owner = getOwner(item);
                return owner is null || !items.Contains(owner);
            });
        }
        /// <summary>
        /// Returns the nearest strict ancestor that is a TResult, or default when none matches; the
        /// element itself is never considered. It is not an extension method, so it is called
        /// through the class.
        /// </summary>
        public static TResult? GetFirstAncestorOfType<TResult>(IModelObject elements) where TResult : IModelObject
            => elements.GetAncestors<TResult>().FirstOrDefault();

        /// <summary>
        /// Skip(1) runs before OfType, so the element itself is dropped even when it is a TResult.
        /// Results run from the nearest parent up to the root.
        /// </summary>
        public static IEnumerable<TResult> GetAncestors<TResult>(this IModelObject element) where TResult : IModelObject
            => element.GetAncestorsAndSelf().Skip(1).OfType<TResult>();

        public static IEnumerable<IModelObject> GetAncestors(this IModelObject element)
            => element.GetAncestorsAndSelf().Skip(1);

        public static IEnumerable<TResult> GetAncestorsAndSelf<TResult>(this IModelObject element) where TResult : IModelObject
            => element.Traverse(e => e.ParentObject).OfType<TResult>();

        /// <summary>
        /// Yields the element, then its parent, and so on up to the root. A parent chain that loops
        /// back stops at the first repeated object.
        /// </summary>
        public static IEnumerable<IModelObject> GetAncestorsAndSelf(this IModelObject element)
            => element.Traverse(e => e.ParentObject);

        /// <summary>
        /// Excludes the root even when it matches TResult. Results come in the depth-first
        /// pre-order that Traverse produces.
        /// </summary>
        public static IEnumerable<TResult> GetDescendants<TResult>(this IModelObject rootElement) where TResult : IModelObject
            => rootElement.GetDescendantsAndSelf().Skip(1).OfType<TResult>();

        public static IEnumerable<IModelObject> GetDescendants(this IModelObject rootElement)
            => rootElement.GetDescendantsAndSelf().Skip(1);

        public static IEnumerable<TResult> GetDescendantsAndSelf<TResult>(this IModelObject rootElement) where TResult : IModelObject
            => rootElement.Traverse(e => e.ChildObjects).OfType<TResult>();

        /// <summary>
        /// Uses the multi-child Traverse, so an object reached along two separate paths appears
        /// once per path.
        /// </summary>
        public static IEnumerable<IModelObject> GetDescendantsAndSelf(this IModelObject rootElement)
            => rootElement.Traverse(e => e.ChildObjects);

        public static IModelObject GetLeastCommonAncestor(this IModelObject element1, IModelObject element2)
        {
            // If either argument is null, the result is null.
            if (element1 == null || element2 == null) return null;
            
            // GetAncestorsAndSelf yields the element first, so filling a Stack leaves the root on
            // top and the element at the bottom. Both stacks are therefore read from the root
            // downward.
            Stack<IModelObject> ancestors1 = new Stack<IModelObject>(element1.GetAncestorsAndSelf());
            Stack<IModelObject> ancestors2 = new Stack<IModelObject>(element2.GetAncestorsAndSelf());
            
            var ancestor1 = ancestors1.Peek();
            var ancestor2 = ancestors2.Peek();
            
            IModelObject lastCommon = null;
            // Pops both stacks in step while the current pair is equal. lastCommon keeps the
            // pair's value from before the latest pop, and the first pop returns the same root
            // that was already peeked.
            while (Equals(ancestor1, ancestor2) && ancestors1.Count > 0 && ancestors2.Count > 0)
            {
                lastCommon = ancestor1;
                ancestor1 = ancestors1.Pop();
                ancestor2 = ancestors2.Pop();
            }
            
            // If the pair still matches after a stack has run empty, that last popped element is
            // returned; otherwise the value saved in lastCommon is returned.
            return (Equals(ancestor1, ancestor2)) ? ancestor1 : lastCommon;
        }

        /// <summary>
        /// Depth-first walk over an explicit stack, so a deep tree does not grow the call stack.
        /// Each entry carries its level and the chain of ancestors on its own path, nearest first.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(
            this T source,
            Func<T, IEnumerable<T>?> fnRecurse,
            uint depth = uint.MaxValue) where T : class
        {
            var itemStack = new Stack<Tuple<T, uint, T[]>>();
            
            itemStack.Push(new Tuple<T, uint, T[]>(source, 0, Array.Empty<T>()));

            while (itemStack.Count > 0)
            {
                var top = itemStack.Pop();
                var item = top.Item1;
                var level = top.Item2;
                var parents = top.Item3;

                // Skips null items, items deeper than depth, and items already on their own path
                // (compared by reference), which breaks cycles. Example: depth 0 yields only
                // source, and depth 1 adds its direct children. An item reached through two
                // distinct paths is on neither path, so it is yielded each time.
                if (item == null || level > depth || parents.Contains(item, ReferenceEqualityComparer.Default))
                    continue;

                // A fresh array per item, so sibling entries share their parent's path without
                // seeing each other's additions.
                var newParents = new T[parents.Length + 1];
                parents.CopyTo(newParents, 1);
                newParents[0] = item; 

                var children = fnRecurse(item);
                if (children != null)
                {
                    // Children are pushed in order and popped in reverse, so the last child is
                    // walked first.
                    foreach (var child in children)
                    {
                        if (child != null)
                        {
                            itemStack.Push(new Tuple<T, uint, T[]>(child, level + 1, newParents));
                        }
                    }
                }

                // The item is yielded after its children are pushed but before any of them is
                // popped, which gives pre-order output.
                yield return item;
            }
        }

        /// <summary>
        /// Follows a chain of single successors, such as parent links. The stack never holds more
        /// than one entry.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(
            this T source,
            Func<T, T?> fnRecurse,
            uint depth = uint.MaxValue) where T : class
        {
            var itemStack = new Stack<KeyValuePair<T, uint>>();
            var visitedElements = new HashSet<T>();

            itemStack.Push(new KeyValuePair<T, uint>(source, 0));
            
            while (itemStack.Count > 0)
            {
                var item = itemStack.Pop();
                // visitedElements uses T's own equality, unlike the reference check in the other
                // overload. It stops a chain that loops back on itself.
                if (!visitedElements.Contains(item.Key))
                {
                    visitedElements.Add(item.Key);
    
                    // Each item is yielded before its successor is computed, so a caller that
                    // stops early makes no further calls to fnRecurse.
                    yield return item.Key;
    
                    var next = fnRecurse(item.Key);
                    // No successor is pushed once the level reaches depth. Depth 0 yields only
                    // source; depth 2 yields source plus two successors.
                    if (next != null && ((item.Value) < depth))
                    {
                        itemStack.Push(new KeyValuePair<T, uint>(next, item.Value + 1));
                    }
                }
            }
        }
        
        /// <summary>
        /// Concatenates the walk of each source in order. An item shared by several sources is
        /// yielded once per source.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(
            this IEnumerable<T> sources,
            Func<T, IEnumerable<T>?> fnRecurse,
            uint depth = uint.MaxValue)
            where T : class
        {
            return sources.SelectMany(element => element.Traverse(fnRecurse, depth));
        }
    }
}
