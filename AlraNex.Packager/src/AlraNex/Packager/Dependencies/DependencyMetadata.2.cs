/*
 * Maps package identifiers to component GUIDs and to names, using two dictionaries supplied at
 * construction; the reverse GUID lookup scans the first map instead of indexing it.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.Dependencies
{
    public class DependencyMetadata
    {
        private readonly Dictionary<Identifier, string> _eaPackageIdToComponentGuidMap;
        private readonly Dictionary<Identifier, string> _eaPackageIdToNameMap;

        /// <summary>
        /// Stores the caller's dictionaries by reference, so their later changes show here.
        /// </summary>
        internal DependencyMetadata(Dictionary<Identifier, string> eaPackageIdToComponentGuidMap,
                               Dictionary<Identifier, string> eaPackageIdToNameMap)
        {
            _eaPackageIdToComponentGuidMap = eaPackageIdToComponentGuidMap;
            _eaPackageIdToNameMap = eaPackageIdToNameMap;
        }

        public string GetComponentId(Identifier eaPackageId)
        {
            return _eaPackageIdToComponentGuidMap[eaPackageId];
        }

        public bool IsEaPackageNameKnown(Identifier eaPackageId)
        {
            // False for a missing key or a null name; check this before GetEaPackageName, whose
            // indexer throws on a missing key.
            return _eaPackageIdToNameMap.ContainsKey(eaPackageId) && _eaPackageIdToNameMap[eaPackageId] != null;
        }

        public string GetEaPackageName(Identifier eaPackageId)
        {
            return _eaPackageIdToNameMap[eaPackageId];
        }

        public IEnumerable<Identifier> GetEaPackageIdsByComponent(string componentGuid)
        {
            foreach (var key in this._eaPackageIdToComponentGuidMap.Keys)
            {
                // Ordinal, case-sensitive string match; an unmatched GUID yields an empty
                // sequence.
                if (this._eaPackageIdToComponentGuidMap[key] == componentGuid)
                    yield return key;
            }
        }
    }
}
