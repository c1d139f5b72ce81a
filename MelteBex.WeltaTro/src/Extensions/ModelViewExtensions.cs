/*
 * Adds two operations to model views: pruning the elements that nothing reaches from a given root,
 * and swapping objects for salted copies. Both hand the real work to the view. The extensions only
 * loop over the identifiers involved, log, and gather the results.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Extensions
{
	public static class ModelViewExtensions
	{
		private static readonly ILogger _logger = LogManager.CreateLogger<IModelView>();

		public static IEnumerable<MelteBex.DataModels.WeltaTro.MetaData.Identifier> RemoveUnreferencedElements(this IModelView view, MelteBex.DataModels.WeltaTro.MetaData.Identifier rootElement, bool includeRoot = false)
        {
            // A null view is logged at debug level and gives back an empty list instead of an
            // exception.
            if (view == null)
            {
				_logger.LogDebug(MessageStrings.ViewIsNull);
                return new List<MelteBex.DataModels.WeltaTro.MetaData.Identifier>();
            }
			// The collection returned to the caller is the one whose items were deleted here.
			var elementsToDelete = view.FindUnreferencedElements(rootElement, includeRoot);
			foreach (var current in elementsToDelete)
            {
                _logger.LogIfTraceEnabled(() => $"{MessageStrings.DeleteElement}{current}");
                view.DeleteObject(current);
            }
            return elementsToDelete;
        }

		public static IDictionary<MelteBex.DataModels.WeltaTro.MetaData.Identifier, MelteBex.DataModels.WeltaTro.MetaData.Identifier> ReplaceObjectsBySaltedCopies(this IModelView view, string salt, params MelteBex.DataModels.WeltaTro.MetaData.Identifier[] identifiers)
		{
			// Any other view type, and a null view, throws NotSupportedException.
			if (!(view is StaticView staticView))
			{
				throw new System.NotSupportedException();
			}

			IEnumerable<KeyValuePair<MelteBex.DataModels.WeltaTro.MetaData.Identifier, MelteBex.DataModels.WeltaTro.MetaData.Identifier>> replacement =
				new List<KeyValuePair<MelteBex.DataModels.WeltaTro.MetaData.Identifier, MelteBex.DataModels.WeltaTro.MetaData.Identifier>>();
			for (int i = 0; i < identifiers.Length; i++)
			{
				var owner = identifiers[i];
				replacement = replacement.Concat(staticView.ReplaceObjectsBySaltedCopies(salt, view.GetOwner(owner), owner));
			}

			// ToDictionary throws if two identifiers produce the same key.
			return replacement.ToDictionary(x => x.Key, x => x.Value);
		}
	}
}
