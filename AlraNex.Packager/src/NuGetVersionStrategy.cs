/*
 * Versioning strategy over NuGet semantic versions. Versions are parsed in strict or lenient mode,
 * chosen at construction, and rules are NuGet version ranges, including floating ones. Compare,
 * Equals and Satisfies log and throw ArgumentException when a version or rule doesn't parse, while
 * IsValidVersion and IsValidVersionRule report the same failure as false. Equals is built on
 * Compare, and GetHashCode uses the same parse and comparer.
 */
using System;
using System.Collections.Generic;
using NuGet.Versioning;
using Microsoft.Extensions.Logging;
using AlraNex.Packager.Versioning;

sealed class NuGetVersionStrategy : IVersioningStrategy
{
    private readonly ILogger _logger;
    
    internal bool Strict { get { return _strict; } }

    private readonly bool _strict;

    /// <summary>
    /// Strict parsing is the default. Strict mode rejects inputs that lenient parsing accepts, such
    /// as the two-part '1.2'.
    /// </summary>
    internal NuGetVersionStrategy(ILoggerFactory loggerFactory, bool strict = true)
    {
        _logger = loggerFactory.CreateLogger<NuGetVersionStrategy>();
        _strict = strict;
    }
    
    public string DefaultVersion
    {
        get { return "0.0.1"; }
    }

    public string DefaultVersionRuleFor(string a)
    {
        // Example: '2.5.1' yields the rule '2.*'. The validity check runs first, so the parse
        // below is known to succeed.
        if (!IsValidVersion(a)) throw new ArgumentException(String.Format("Invalid version '{0}'.", a), "targetVersion");

        NuGetVersion version;
        if (Strict)
        {
            NuGetVersion.TryParseStrict(a, out version);
            return $"{version.Major}.*";
        }
        NuGetVersion.TryParse(a, out version);
        return $"{version.Major}.*";
    }

    public bool IsValidVersion(string a)
    {
        if (Strict)
            return NuGetVersion.TryParseStrict(a, out NuGetVersion r);
        return NuGetVersion.TryParse(a, out NuGetVersion result);
    }

    public bool IsValidVersionRule(string a)
    {
        if (String.IsNullOrEmpty(a)) return false;
        return VersionRange.TryParse(a, out VersionRange result);
    }

    public bool Satisfies(string a, string b)
    {
        NuGetVersion versionA;
        if (Strict)
        {
            if (!NuGetVersion.TryParseStrict(a, out versionA))
            {
                _logger.LogError("Invalid version '{0}'.", a);
                throw new ArgumentException("Version is not a valid version string.", "version");
            }
        }
        else
        {
            if (!NuGetVersion.TryParse(a, out versionA))
            {
                _logger.LogError("Invalid version '{0}'.", a);
                throw new ArgumentException("Version is not a valid version string.", "version");
            }
        }

        // Passing true lets floating ranges such as '1.*' parse.
        if (!VersionRange.TryParse(b, true, out VersionRange versionRange))
        {
            _logger.LogError("Invalid version rule '{0}'.", b);
            throw new ArgumentException("Not a valid version rule.", "versionRule");
        }

        // A floating range is checked through its FloatRange instead of the range bounds.
        if (versionRange.IsFloating)
        {
            return versionRange.Float.Satisfies(versionA);
        }
        return versionRange.Satisfies(versionA);
    }

    #region IComparer<string> Members
    public int Compare(string a, string b)
    {
        NuGetVersion aVersion, bVersion;
        if (Strict)
        {
            if (!NuGetVersion.TryParseStrict(a, out aVersion))
            {
                _logger.LogError("Invalid strict version A '{0}'.", a);
                throw new ArgumentException("Version is not a valid version string.", "verionsA");
            }
            if (!NuGetVersion.TryParseStrict(b, out bVersion))
            {
                _logger.LogError("Invalid strict version B '{0}'.", b);
                throw new ArgumentException("Version is not a valid version string.", "versionB");
            }
        }
        else
        {
            if (!NuGetVersion.TryParse(a, out aVersion))
            {
                _logger.LogError("Invalid version A '{0}'.", a);
                throw new ArgumentException("Version is not a valid version string.", "verionsA");
            }
            if (!NuGetVersion.TryParse(b, out bVersion))
            {
                _logger.LogError("Invalid version B '{0}'.", b);
                throw new ArgumentException("Version is not a valid version string.", "versionB");
            }
        }

        // Strict and lenient mode differ only in which parse is used; the ordering comes from
        // VersionComparer.Default.
        return VersionComparer.Default.Compare(aVersion, bVersion);
    }
    #endregion

    #region IEqualityComparer<string> Members
    /// <summary>
    /// Equality follows NuGet version precedence, so '1.0.0' and '1.0.0+build' count as equal.
    /// </summary>
    public bool Equals(string a, string b)
    {
        return Compare(a, b) == 0;
    }

    public int GetHashCode(string a)
    {
        NuGetVersion version;
        // Strings that don't parse fall back to the string's own hash instead of throwing
        // ArgumentException as Compare does.
        if (Strict ? NuGetVersion.TryParseStrict(a, out version) : NuGetVersion.TryParse(a, out version))
            return VersionComparer.Default.GetHashCode(version);
        return a.GetHashCode();
    }
    #endregion

    public override string ToString()
    {
        return $"{GetType().Name} [strict:{_strict}]";
    }
}
