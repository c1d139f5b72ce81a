/*
 * Defines dependency-related exceptions. Two of them hide the base Name with a property of another
 * type, so the string passed to the base constructor is only visible through a
 * NamedPackagerException reference.
 */
using System;
using System.Collections.Generic;
using AlraNex.Packager;
using AlraNex.Packager.Exceptions;
using AlraNex.Packager.Metadata;

internal sealed class InvalidPackageMetadataException : NamedPackagerException
{
    internal new IEnumerable<PackageDependency> Name { get; private set; }

    internal eInvalidity Kind { get; private set; }

    internal InvalidPackageMetadataException(string name, eInvalidity kind, IEnumerable<PackageDependency> dependencies) : base(name)
    {
        // Name here receives the dependencies, not the name argument, which goes to the base
        // class.
        Name = dependencies;
        Kind = kind;
    }

    internal enum eInvalidity
    {
        EmptyTarget = 0,
        EmptySource = 1,
        InvalidRule = 2,
        IllegalMetadata = 3,
    }
}

internal sealed class PackageNotInstalledException : NamedPackagerException
{
    private readonly PackageMetadata[] packages;

    internal new PackageMetadata[] Name => this.packages;

    internal PackageNotInstalledException(string name, PackageMetadata[] packages) : base(name)
    {
        this.packages = packages;
    }
}

internal sealed class DependencyListException : PackagerException
{
    /// <summary>
    /// Keeps the tuples as given, without copying, and passes no message to the base class.
    /// </summary>
    internal DependencyListException(IEnumerable<Tuple<string, string, DependencyClass>> dependencyTuples)
    {
        DependencyTuples = dependencyTuples;
    }

    internal IEnumerable<Tuple<string, string, DependencyClass>> DependencyTuples { get; private set; }
}
