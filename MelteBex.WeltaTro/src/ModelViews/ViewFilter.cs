/*
 * Decides which element identifiers a model view may show. A whitelist allows only the listed ids,
 * and an exclusive filter allows every id except them. All constructors turn the id source into a
 * HashSet, and null becomes an empty set. RemoveLocked reduces the set to its topmost entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.ModelViews
{
	public class ViewFilter
	{
		/// <summary>
		/// A given HashSet is stored directly, so later changes by the caller show up in the
		/// filter. With no ids, a whitelist allows nothing and an exclusive filter allows
		/// everything.
		/// </summary>
		public ViewFilter(ViewFilterType type, HashSet<Identifier>? elementIds)
		{
			if (elementIds is not null)
				ElementIds = elementIds;
			else
				ElementIds = new List<Identifier>().ToHashSet();
			Type = type;
		}

		public ViewFilter(ViewFilterType type, IEnumerable<Identifier>? elementIds) : this(type,
			elementIds is not null ? elementIds.ToHashSet() :  null)
		{
		}
		public ViewFilter(ViewFilterType type, params Identifier[]? elementIds) : this(type,
			elementIds is not null ? elementIds.ToHashSet() : null)
		{
		}

		public ViewFilterType Type { get; }
		public HashSet<Identifier> ElementIds { get; private set; }

		public bool IsAllowed(Identifier elementId)
		{
			// Exclusive is the inverse of WhiteList; any other value makes the switch expression throw.
			return Type switch
			{
				ViewFilterType.WhiteList => ElementIds.Contains(elementId),
				ViewFilterType.Exclusive => !ElementIds.Contains(elementId)
			};
		}

		public static ViewFilter WhiteList(HashSet<Identifier> elementIds)
		{
			return new ViewFilter(ViewFilterType.WhiteList, elementIds);
		}
		public static ViewFilter WhiteList(IEnumerable<Identifier> elementIds)
		{
			return new ViewFilter(ViewFilterType.WhiteList, elementIds);
		}

		public static ViewFilter WhiteList(params Identifier[] elementIds)
		{
			return new ViewFilter(ViewFilterType.WhiteList, elementIds);
		}

		/// <summary>
		/// Drops every id that has an ascendant also in the set. The ascendant check runs against
		/// the full original set, so for a chain A → B → C both B and C are removed and {A}
		/// remains. ElementIds is then replaced with a new set rather than changed in place.
		/// </summary>
		internal void RemoveLocked(IModelView modelView)
		{
			var idsToRemove = new HashSet<Identifier>();
			var oldHash = new HashSet<Identifier>(ElementIds);

			foreach (var id in oldHash)
			{
				modelView.GetObject(id);

				if (id is null)
					continue;

				if (id.GetAscendents(modelView).Any(a => oldHash.Contains(a)))
					idsToRemove.Add(id);
			}

			oldHash.ExceptWith(idsToRemove);
			ElementIds = oldHash;
		}
	}
}
