/*
 * Holds one custom property as an immutable key, value, scope and source. Equals, GetHashCode and
 * both operators share one rule, which PropertyStore uses to tell a repeated entry from a
 * conflicting one.
 */
using System;

internal readonly struct PropertyEntry : IEquatable<PropertyEntry>
{
	public readonly string Key;
	public readonly string Value;
	public readonly string Scope;
	public readonly string Source;
	
	/// <summary>
	/// Key and Value must match exactly, while Scope and Source ignore case, so entries that differ
	/// only in the casing of their scope are equal; a null field matches only null.
	/// </summary>
	public bool Equals(PropertyEntry entry)
	{
		return string.Equals(Key, entry.Key, StringComparison.Ordinal) &&
		       string.Equals(Value, entry.Value, StringComparison.Ordinal) &&
		       string.Equals(Scope, entry.Scope, StringComparison.OrdinalIgnoreCase) &&
		       string.Equals(Source, entry.Source, StringComparison.OrdinalIgnoreCase);
	}

	public override bool Equals(object obj)
	{
		return obj is PropertyEntry entry && Equals(entry);
	}

	public override int GetHashCode()
	{
		// Each field is hashed with the same comparer Equals uses for it, so equal entries hash
		// alike; null fields count as 0, and unchecked lets the multiply by 397 wrap instead of
		// throwing.
		unchecked
		{
			var hashCode = Key != null ? StringComparer.Ordinal.GetHashCode(Key) : 0;
			hashCode = (hashCode * 397) ^ (Value != null ? StringComparer.Ordinal.GetHashCode(Value) : 0);
			hashCode = (hashCode * 397) ^ (Scope != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Scope) : 0);
			hashCode = (hashCode * 397) ^ (Source != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Source) : 0);
			return hashCode;
		}
	}

	public static bool operator ==(PropertyEntry left, PropertyEntry right) => left.Equals(right);

	public static bool operator !=(PropertyEntry left, PropertyEntry right) => !left.Equals(right);

	public PropertyEntry(string key, string value, string scope, string source)
	{
		Key = key;
		Value = value;
		Scope = scope;
		Source = source;
	}

	public override string ToString() => $"{StringTable.ResolveString(17708)}{Key}{StringTable.ResolveString(17767)}{Value}{StringTable.ResolveString(17767)}{Scope}{StringTable.ResolveString(17767)}{Source}";

	/// <summary>
	/// Unset needs both a fixed table string as Scope and a Value that is empty or one of two fixed
	/// table strings.
	/// </summary>
	public bool IsUnset => Scope == StringTable.ResolveString(17812) && (Value == "" || Value == StringTable.ResolveString(17841) || Value == StringTable.ResolveString(17843));
	
	public string Description
	{
		get => $"{StringTable.ResolveString(23331)}{Key}{StringTable.ResolveString(23534)}{Scope}{StringTable.ResolveString(23359)}{Value}{StringTable.ResolveString(23427)}{Source}{StringTable.ResolveString(23495)}";
	}
}
