/*
 * Collects custom properties, parsed from text or set one at a time, keeping one entry per key,
 * and hands them out in a consuming way. ParseEntries and the indexer both go through TryAddEntry,
 * which renames two key aliases and rejects a different entry for a key already taken. TakeValue
 * and Serialize remove what they return, so a last Serialize writes only what was not taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.WeltaTro.ErrorHandling;

internal class PropertyStore
{
	internal static readonly Regex ParsePattern = new Regex(StringTable.ResolveString(16998), RegexOptions.Compiled);

	/// <summary>
	/// Pairs of string table ids: a name matched against the lowercased key, then the scope it maps
	/// to; the first matching row wins.
	/// </summary>
	private static readonly (int Name, int Scope)[] ScopeTable =
	{
		(17603, 16644), (17643, 16889), (17555, 16876), (17663, 16692), (17639, 16876),
		(17591, 16876), (17627, 16758), (17623, 16876), (17595, 16876), (17551, 16876),
		(18259, 16876), (17571, 16758),
		(18281, 16876), (18207, 16876), (18243, 16758),
		(18239, 16876), (18232, 16844), (18181, 16758),
		(18397, 16876), (18391, 16876), (18369, 16876), (18427, 16876), (18211, 16679), (18421, 16876),
		(18415, 16876), (18328, 16876), (18325, 16876), (18318, 16876), (18363, 16876), (18356, 16781),
		(18337, 16876), (18012, 16876), (17990, 16889), (17995, 16876),
		(18037, 16876), (18019, 16876), (17935, 16876), (17937, 16876),
		(18139, 16876), (17981, 16876), (17962, 16876),
		(18115, 16876), (18120, 16876), (18170, 16876), (18165, 16868),
		(18108, 16876), (18081, 16876),
		(16722, 16876), (16708, 16876),
		(18226, 16667),
		(18219, 16641),
		(18156, 16876),
		(18069, 16876),
	};
	
	/// <summary>
	/// Key order drives Entries and Serialize; a null key throws.
	/// </summary>
	private readonly SortedDictionary<string, PropertyEntry> entriesByKey = new SortedDictionary<string, PropertyEntry>();
	
	public string TakeValue(string key, string defaultIfMissing = null)
	{
		// Reading removes the entry, so a second call for the same key returns the default.
		if (!entriesByKey.TryGetValue(key, out var entry))
			return defaultIfMissing;
		entriesByKey.Remove(key);
		return entry.Value;
	}
	
	public void ParseEntries(string text, Action<ErrorInfo> addInfo, Action<string> skipping = null)
	{
		if (string.IsNullOrEmpty(text))
			return;

		foreach (Match m in ParsePattern.Matches(text))
		{
			var key = m.Groups[StringTable.ResolveString(17861)].Value;
			var value = m.Groups[StringTable.ResolveString(17871)].Value;
			var scope = m.Groups[StringTable.ResolveString(17724)].Value;
			var source = m.Groups[StringTable.ResolveString(17864)].Value;
			// The callback sees the key as matched, before TryAddEntry renames any alias.
			if (skipping != null)
				skipping(key);
			var success = TryAddEntry(key, value, scope, source);
			// On a conflict the first entry stays and only an error info is reported.
			if (!success)
			{
				addInfo(new CustomPropertyConflictingValuesErrorInfo(key));
			}
		}
	}

	public string this[string key]
	{
		// The TrySetValue result is dropped, so a conflicting assignment is silently ignored.
		set { TrySetValue(key, value); }
	}

	public bool TrySetValue(string key, string value)
	{
		return TryAddEntry(key, value, NormalizeModelType(key), "");
	}

	public bool TryAddEntry(string key, string value, string scope, string source)
	{
		if (key == StringTable.ResolveString(17833))
			key = StringTable.ResolveString(17824);
		else if (key == StringTable.ResolveString(17499))
			key = StringTable.ResolveString(17495);

		var entry = new PropertyEntry(key, value, scope, source);
		// Re-adding an equal entry succeeds without change; a different one under the same key
		// returns false and leaves the stored entry as it was.
		if (entriesByKey.TryGetValue(key, out var existing))
		{
			if (!Equals(existing, entry))
				return false;
		}
		else
			entriesByKey.Add(key, entry);
		
		return true;
	}

	public IEnumerable<PropertyEntry> Entries => entriesByKey.Values;

	public int Count => entriesByKey.Count;

	public string Serialize(Func<PropertyEntry, bool> filter = null)
	{
		var sb = new System.Text.StringBuilder();

		// Matches are listed first because removing entries while enumerating the dictionary would
		// throw; a null filter takes every entry.
		var entries = entriesByKey.Where(item => filter == null || filter(item.Value)).ToList();

		foreach (var item in entries)
		{
			entriesByKey.Remove(item.Key);
			var entry = item.Value;
			sb.Append($"{StringTable.ResolveString(17523)}{entry.Key}{StringTable.ResolveString(17510)}{entry.Scope}{StringTable.ResolveString(17430)}{entry.Value}{StringTable.ResolveString(17414)}{entry.Source}{StringTable.ResolveString(17462)}");
		}
		return sb.ToString();
	}
	
	private static string NormalizeModelType(string modelTypeName)
	{
		// ToLower follows the current culture; keys that match no row get a fallback scope.
		var lower = modelTypeName.ToLower();
		foreach (var (name, scope) in ScopeTable)
		{
			if (lower == StringTable.ResolveString(name))
				return StringTable.ResolveString(scope);
		}
		return StringTable.ResolveString(16826);
	}
}
