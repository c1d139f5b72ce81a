/*
 * Keeps two lookups from an Identifier to a string, one for a component and one for a name, and
 * answers forward and reverse queries over them. The constructor stores the given dictionaries as
 * they are, so later changes to them show through here.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Packager.Dependencies
{
	public class DependencyMetadata
	{
		private readonly Dictionary<Identifier, string> _depensToComponent;
		private readonly Dictionary<Identifier, string> _depensToName;

		internal DependencyMetadata(Dictionary<Identifier, string> depensToComponent, Dictionary<Identifier, string> depensToName)
		{
			_depensToComponent = depensToComponent;
			_depensToName = depensToName;
		}

		public string GetComponentId(Identifier eaPackageId)
		{
			// The dictionary indexer throws KeyNotFoundException for an unknown id.
			return _depensToComponent[eaPackageId];
		}

		public bool IsEaPackageNameKnown(Identifier eaPackageId)
		{
			// An absent key and a null value both count as unknown. Call this before
			// GetEaPackageName, which throws on an absent key.
			return _depensToName.ContainsKey(eaPackageId) && _depensToName[eaPackageId] != null;
		}

		public string GetEaPackageName(Identifier eaPackageId)
		{
			return _depensToName[eaPackageId];
		}

		/// <summary>
		/// Scans every entry with ordinal string equality, lazily, on each enumeration.
		/// </summary>
		public IEnumerable<Identifier> GetEaPackageIdsByComponent(string componentGuid)
		{
			foreach (var id in _depensToComponent.Keys)
			{
				if (_depensToComponent[id] == componentGuid)
				{
					yield return id;
				}
			}
		}
	}
}
