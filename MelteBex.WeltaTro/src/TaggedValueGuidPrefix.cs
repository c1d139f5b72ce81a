using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.ErrorHandling;
namespace MelteBex.WeltaTro
{
	/// <summary>
	/// Central registry for the calculated 6-character GUID prefix convention for WeltaTro-controlled TaggedValues.
	/// 
	/// Language center presets for stereotypes and packages declare their own prefix tag
	/// (e.g. &lt;c&gt;MUS_TV_GUID_PREFIX = "8CD057"&lt;/c&gt;) which takes priority. Calculated prefixes are populated by
	/// scanning model-based TaggedValue definitions and kept for any element not covered by a central prefix.
	/// 
	/// Two interfaces:
	/// 1. Internal (within WeltaTro): Get/Register prefixes and lookup qualified names by GUID.
	/// 2. Modelling Adapter: Use IAdapter.RebuildTvGuidLookupFromModel() at the point of use.
	/// </summary>
	public static class TaggedValueGuidPrefix
	{
		private static readonly Dictionary<string, string> _qualifiedNameToPrefix = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, HashSet<string>> _prefixToQualifiedNames = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Calculates the prefix for a qualified name and registers it.
		/// </summary>
		/// <param name="definingFqn">Fully qualified name (e.g., "MyPackage::MyClass::MyClass::MyTaggedValue")</param>
		/// <param name="actualFqn">A fallback in which the prefix is also registered.</param>
		/// <returns>The 6-char hex prefix, or empty if generation fails.</returns>
		public static string CreateEntry(string definingFqn, string actualFqn)
		{
			var prefix = TaggedValueEaGuid.GeneratePrefix(definingFqn);
			if (!string.IsNullOrEmpty(prefix))
			{
				// The defining name keeps the first prefix it was given; a later call cannot
				// overwrite it.
				if (_qualifiedNameToPrefix.TryAdd(definingFqn, prefix))
				{
					Register(definingFqn, prefix);
				}
				// The actual name is also mapped to the prefix of the defining name, so both names
				// resolve to the same prefix and appear in the reverse set.
				_qualifiedNameToPrefix.TryAdd(actualFqn, prefix);
				Register(actualFqn, prefix);
			}
			return prefix;
		}
		private static void Register(string definingFqn, string prefix)
		{
			if (!_prefixToQualifiedNames.TryGetValue(prefix, out var hashSet))
			{
				hashSet = new HashSet<string>();
				_prefixToQualifiedNames.Add(prefix, hashSet);
			}
			hashSet.Add(definingFqn);
		}
		/// <summary>
		/// Gets the prefix for a qualified name from the central definition.
		/// Returns null if not found.
		/// </summary>
		/// <param name="qualifiedName">Fully qualified name.</param>
		/// <returns>The 6-char hex prefix, or null if not registered.</returns>
		public static string GetPrefix(string qualifiedName)
		{
			_qualifiedNameToPrefix.TryGetValue(qualifiedName, out var prefix);
			// Order of precedence: registered entries, then the loaded table, then a freshly
			// hashed prefix.
			prefix ??= TaggedValueMap.GuidPrefix(qualifiedName);
			prefix ??= TaggedValueEaGuid.GeneratePrefix(qualifiedName);
			return prefix;
		}
		/// <summary>
		/// Looks up the qualified name for a TV GUID using the prefix + model-specific lookup strategy.
		/// This is the core reverse lookup method used by IAdapter.TvGuidLookup.
		/// </summary>
		/// <param name="tvGuid">The TV GUID to look up.</param>
		/// <param name="name">The simple name of the element.</param>
		/// <param name="stereotypeCandidates">Candidate stereotype names to try (model-specific).</param>
		/// <returns>The qualified name if found, null otherwise.</returns>
		public static string GetQualifiedName(string tvGuid, string name, IReadOnlyCollection<string> stereotypeCandidates)
		{
			// A GUID shorter than the prefix has no prefix to look up, so the result is null
			// instead of a substring exception.
			if (tvGuid == null || tvGuid.Length < TaggedValueEaGuid.PrefixLength)
			{
				return null;
			}
			var prefix = tvGuid.Substring(0, TaggedValueEaGuid.PrefixLength);
			// Try stereotype-matching candidates first.
			_prefixToQualifiedNames.TryGetValue(prefix, out var existingQualifiedNames);
			// A registered name wins only if its stereotype part, everything before the last "::",
			// is one of the candidates; this separates several names that share one prefix.
			var qualifiedName = existingQualifiedNames?.FirstOrDefault(it => stereotypeCandidates.Contains(GetStereotypeFromRegistrationName(it), StringComparer.OrdinalIgnoreCase));
			// With no stereotype match, the prefix is recomputed from each candidate name, so an
			// unregistered name can still be found when its hash matches.
			qualifiedName ??= CalculateFromPrefix(prefix, name, stereotypeCandidates);
			if (qualifiedName == null)
			{
				// The first registered name is taken without checking its stereotype, and only
				// after the stereotype match and the recalculation have both failed.
				qualifiedName = existingQualifiedNames?.FirstOrDefault(); // only if no other interpretation was possible
				// The built-in or file table is the last fallback.
				qualifiedName ??= TaggedValueMap.QualifiedName(prefix);
			}
			return qualifiedName;
		}
		private static string CalculateFromPrefix(string prefix, string name, IReadOnlyCollection<string> stereotypeCandidates)
		{
			string[] nameSegments;
			// Names with more than three dot-separated segments are not tried; only the last
			// segment is joined to each stereotype.
			if ((nameSegments = name.Split('.')).Length is < 1 or > 3)
			{
				return null;
			}
			var nameCandidates = stereotypeCandidates.Select(it => it + "::" + nameSegments[^1]);
			if (nameSegments.Length == 3)
			{
				// A three-part name is also hashed as it stands, after all stereotype-based
				// candidates.
				nameCandidates = nameCandidates.Append(name); // if this is a tagged value lets cover that case here and use the full name without modification
			}
			foreach (var nameCandidate in nameCandidates)
			{
				if (string.Equals(prefix, TaggedValueEaGuid.GeneratePrefix(nameCandidate), StringComparison.OrdinalIgnoreCase))
				{
					return nameCandidate;
				}
			}
			return null;
		}
		/// <summary>
		/// Checks if the guid of a simple name is calculated according to the convention.
		/// </summary>
		/// <param name="guid">The GUID string to check.</param>
		/// <param name="simpleName">Name of the item.</param>
		/// <returns>True if the GUID was calculated by using the name, false otherwise.</returns>
		public static bool IsGuidCalculated(string simpleName, string guid)
		{
			return TaggedValueEaGuid.IsGuidCalculated(simpleName, guid);
		}
		/// <summary>
		/// Gets the stereotype portion of a registration/candidate key,
		/// i.e. everything in front of the last "::" separator.
		/// </summary>
		private static string GetStereotypeFromRegistrationName(string registrationName)
		{
			// Throws if the name contains no "::", because LastIndexOf returns -1.
			return registrationName.Substring(0, registrationName.LastIndexOf("::"));
		}
	}
}
