using System;
using System.Collections.Generic;

namespace AlraNex.Packager.Versioning
{
    /// <summary>
    /// A versioning strategy that uses strings as version numbers and 
    /// the wildcard when comparing
    /// </summary>
    public sealed class StringVersionStrategy : IVersioningStrategy
    {
        public const string ANYVERSION = "*";

        public StringVersionStrategy()
        {
        }

        #region IComparer<string> Members
        /// <summary>
        /// Ordinal comparison: "B" sorts before "a", and "10" before "9".
        /// </summary>
        public int Compare(string x, string y)
        {
            if (x == y) return 0;
            return string.CompareOrdinal(x, y);
        }
        #endregion

        #region IVersioningStrategy Members

        public string DefaultVersion
        {
            get { return "A"; }
        }

        /// <summary>
        /// Ignores the target version and always returns "*", so any version satisfies the default
        /// rule.
        /// </summary>
        public string DefaultVersionRuleFor(string targetVersion)
        {
            return StringVersionStrategy.ANYVERSION;
        }

        /// <summary>
        /// Checks whether the given version string is a valid version.
        /// </summary>
        /// <param name="version">A version string.</param>
        /// <returns>True, if <paramref name="version"/> is a valid version string, false otherwise.</returns>
        public bool IsValidVersion(string version)
        {
            // Every string counts as a version, including null and empty.
            return true;
        }

        /// <summary>
        /// Checks whether the given version string is a valid version rule.
        /// </summary>
        /// <param name="versionRule">A version rule string.</param>
        /// <returns>True, if <paramref name="versionRule"/> is a valid version rule string, false otherwise.</returns>
        public bool IsValidVersionRule(string versionRule)
        {
            // Any non-empty rule is valid; it is matched literally unless it is "*".
            if (String.IsNullOrEmpty(versionRule)) return false;
            return true;
        }

        public bool Satisfies(string version, string versionRule)
        {
            // "*" matches every version, including null; any other rule needs an exact,
            // case-sensitive match.
            if (versionRule == StringVersionStrategy.ANYVERSION) return true;

            return string.Equals(version, versionRule);
        }
        #endregion


        #region IEqualityComparer<string> Members

        public bool Equals(string x, string y)
        {
            return String.Equals(x, y);
        }

        public int GetHashCode(string obj)
        {
            return obj.GetHashCode();
        }
        #endregion

        public override string ToString()
        {
            return $"{typeof(StringVersionStrategy).Name} []";
        }
    }
}
