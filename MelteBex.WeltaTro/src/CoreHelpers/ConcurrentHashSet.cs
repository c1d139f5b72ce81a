/*
 * Wraps a concurrent dictionary keyed by Identifier and keeps a separate running count, so Count
 * reads a field instead of enumerating the dictionary. The counter changes only through
 * Interlocked operations, and only when the dictionary call reports success, so duplicate adds and
 * removes of missing keys leave it unchanged. Clear resets it to zero.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.CoreHelpers
{
	[DebuggerDisplay("Count = {Count}")]
	internal class ConcurrentHashSet<TValue>
	{
		private readonly ConcurrentDictionary<Identifier, TValue> dict;
		private long count;

		public ConcurrentHashSet()
		{
			dict = new ConcurrentDictionary<Identifier, TValue>();
		}

		public long Count => count;
		public int Count2 => dict.Skip(0).Count();
		public IEnumerable<TValue> Values => dict.Values;

		public bool Conatins(Identifier key)
		{
			return dict.ContainsKey(key);
		}

		public bool TryGetValue(Identifier key, out TValue value)
		{
			return dict.TryGetValue(key, out value);
		}

		public bool TryAdd(Identifier key, TValue value)
		{
			var success = dict.TryAdd(key, value);
			if (success)
				Interlocked.Increment(ref count);
			return success;
		}

		/// <summary>
		/// Returns true only when the key was newly added, which also increments the count.
		/// Replacing an existing value returns false and leaves the count alone. If another thread
		/// changes or removes the key between these steps, the method calls itself again.
		/// </summary>
		public bool AddOrReplace(Identifier key, TValue value)
		{
			if (dict.TryAdd(key, value))
			{
				Interlocked.Increment(ref count);
				return true;
			}

			if (dict.TryGetValue(key, out var oldValue))
			{
				if (!dict.TryUpdate(key, value, oldValue))
					AddOrReplace(key, value);
				return false;
			}

			return AddOrReplace(key, value);
		}

		public bool TryRemove(Identifier key, out TValue value)
		{
			var success = dict.TryRemove(key, out value);
			if (success)
				Interlocked.Decrement(ref count);
			return success;
		}

		public void Clear()
		{
			dict.Clear();
			Interlocked.Exchange(ref count, 0);
		}
	}
}
