/*
 * Version handling that doubles as a string comparer and equality comparer, and validates versions
 * and rules.
 */
using System.Collections.Generic;

namespace AlraNex.Packager.Versioning;

public interface IVersioningStrategy : IComparer<string>, IEqualityComparer<string>
{
    string DefaultVersion { get; }
    string DefaultVersionRuleFor(string targetVersion);
    bool IsValidVersion(string version);
    bool IsValidVersionRule(string versionRule);
    bool Satisfies(string version, string versionRule);
}
