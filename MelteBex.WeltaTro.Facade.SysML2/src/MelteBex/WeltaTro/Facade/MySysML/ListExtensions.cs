/*
 * Adds a LINQ extension that lazily drops null items from a sequence.
 */
namespace MelteBex.WeltaTro.Facade.MySysML
{
    using System.Collections.Generic;
    using System.Linq;

	public static class ListExtensions
	{		
		public static IEnumerable<T> RemoveNull<T> ( this IEnumerable<T> collection )
		{
			// Filtering is deferred until enumeration, and non-nullable value types pass through
			// unchanged.
			return collection.Where(x => x != null);
		}
	}
}
