/*
 * Walks a graph depth-first from a source with an explicit stack, yielding each node before its
 * children, which come out in the reverse of fnRecurse's order.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace MelteBex.WeltaTro.Extensions
{
	public static class TraverseExtensions
	{
		public static IEnumerable<TType> Traverse<TType>(this TType source, System.Func<TType, IEnumerable<TType>> fnRecurse, uint depth = uint.MaxValue)
			where TType : class
		{
			#region Declarations

			var pending = new Stack<System.Tuple<TType, uint, ImmutableHashSet<TType>>>();
			pending.Push(new System.Tuple<TType, uint, ImmutableHashSet<TType>>(source, 0, ImmutableHashSet<TType>.Empty));
			#endregion

			while (pending.Any())
			{
				var current = pending.Pop();
				var ancestors = current.Item3;
				var node = current.Item1;

				var currentDepth = current.Item2;

				// The root is depth 0, so depth 0 yields only the source; a node already on its
				// own path is skipped to break cycles, yet a node reached by two different paths
				// is yielded twice.
				if (node == null || currentDepth > depth || ancestors.Contains(node))
				{
					continue;
				}

				var ancestorsWithNode = ancestors.Add(node);

				var children = fnRecurse(node);
				if (children != null)
				{
					foreach (var child in children)
					{
						if (child != null)
						{
							pending.Push(new System.Tuple<TType, uint, ImmutableHashSet<TType>>(child, currentDepth + 1, ancestorsWithNode));
						}
					}
				}

				yield return node;
			}
		}
	}
}
