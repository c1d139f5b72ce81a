/*
 * Versioning strategy in which a version and a rule are each a single unsigned 64-bit integer.
 * Satisfies demands an exact match, or, when bigger versions are allowed, accepts any version at
 * or above the rule. The rule proposed for a version is the version itself.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Metadata;
using AlraNex.Packager.Versioning;

sealed class NumericVersionStrategy : IVersioningStrategy
{
    internal bool AllowBiggerVersions { get { return _allowBiggerVersions; } }

    private readonly bool _allowBiggerVersions;

    internal NumericVersionStrategy(bool allowBiggerVersions)
    {
        _allowBiggerVersions = allowBiggerVersions;
    }

    #region IComparer<string> Members

    /// <summary>
    /// The comparison is numeric, not textual, so '10' sorts after '9' and '007' equals '7'.
    /// </summary>
    public int Compare(string a, string b)
    {
        if (!UInt64.TryParse(a, out UInt64 numA))
            throw new ArgumentException("version A is not a correct version string.", "versionA");

        if (!UInt64.TryParse(b, out UInt64 numB))
            throw new ArgumentException("version A is not a correct version string.", "versionB");

        if (numA == numB) return 0;
        if (numA > numB) return 1;
        return -1;
    }

    #endregion

    #region IVersioningStrategy Members

    public string DefaultVersion
    {
        get { return "1"; }
    }

    /// <summary>
    /// A version is its own rule; with AllowBiggerVersions, that rule also admits every later
    /// version.
    /// </summary>
    public string DefaultVersionRuleFor(string a)
    {
        if (!IsValidVersion(a)) throw new ArgumentException(String.Format("Invalid version '{0}'.", a), "targetVersion");
        return a;
    }

    public bool IsValidVersion(string a)
    {
        return UInt64.TryParse(a, out UInt64 result);
    }

    public bool IsValidVersionRule(string a)
    {
        return UInt64.TryParse(a, out UInt64 result);
    }

    public bool Satisfies(string a, string b)
    {
        if (!UInt64.TryParse(a, out UInt64 numA))
            throw new ArgumentException("Version is not a correct version string.", "version");

        if (!UInt64.TryParse(b, out UInt64 numB))
            throw new ArgumentException("Version rule is not a correct version string.", "versionRule");

        // Example: version 5 against rule 3 passes only when bigger versions are allowed, while 3
        // against 3 passes in both modes.
        if (_allowBiggerVersions)
        {
            return numA >= numB;
        }
        return numA == numB;
    }

    #endregion


    #region IEqualityComparer<string> Members

    public bool Equals(string a, string b)
    {
        return Compare(a, b) == 0;
    }

    public int GetHashCode(string a)
    {
        return a.GetHashCode();
    }

    #endregion

    public override string ToString()
    {
        return $"{GetType().Name} [allowBiggerVersions:{_allowBiggerVersions}]";
    }
}
