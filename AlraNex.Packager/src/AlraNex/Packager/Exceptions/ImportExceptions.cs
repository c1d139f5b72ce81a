/*
 * Defines packager exceptions that each store context for whoever handles them: a name, a file
 * with a start and end index, a missing file, or a package element id and its metadata. Only
 * PackageReadException passes a message to the base class, always the same fixed text, optionally
 * with an inner exception.
 */
using System.IO;
using AlraNex.Packager.Exceptions;
using AlraNex.Packager.Metadata;

/// <summary>
/// Base class for exceptions that carry a name.
/// </summary>
internal abstract class NamedPackagerException : PackagerException
{
    private readonly string name;

    /// <summary>
    /// Derived exceptions pass their identifying name here. Some of them hide Name with a property
    /// of another type, and this string is then only reachable through the base type.
    /// </summary>
    protected NamedPackagerException(string name)
    {
        this.name = name;
    }

    internal string Name => this.name;
}

/// <summary>
/// Exception while reading a package file.
/// </summary>
internal sealed class PackageReadException : PackagerException
{
    private const string exceptionMessage = "Exception while reading Package";
    private readonly FileInfo source;
    private readonly int startIndex;
    private readonly int endIndex;

    internal PackageReadException(FileInfo source, int startIndex, int endIndex)
        : base(exceptionMessage)
    {
        this.source = source;
        this.startIndex = startIndex;
        this.endIndex = endIndex;
    }

    internal PackageReadException(FileInfo source, int startIndex, int endIndex, System.Exception inner)
        : base(exceptionMessage, inner)
    {
        this.source = source;
        this.startIndex = startIndex;
        this.endIndex = endIndex;
    }

    internal FileInfo File => this.source;
    internal int StartIndex => this.startIndex;
    internal int EndIndex => this.endIndex;
}

/// <summary>
/// Exception for a package file that is missing.
/// </summary>
internal sealed class PackageSpecNotFoundException : PackagerException
{
    private readonly FileInfo file;

    internal PackageSpecNotFoundException(FileInfo file)
    {
        this.file = file;
    }

    internal FileInfo File => this.file;
}

namespace AlraNex.Packager.Exceptions
{
    public class PackageNotFoundException : PackagerException
    {
        private string _packageElementId;
        private PackageMetadata _package;
        /// <summary>
        /// Takes no arguments, so PackageElementId and Package stay null until assigned through
        /// their setters.
        /// </summary>
        public PackageNotFoundException()
        {
        }

        public string PackageElementId
        {
            get { return _packageElementId; }
            set { _packageElementId = value; }
        }

        public PackageMetadata Package
        {
            get { return _package; }
            set { _package = value; }
        }
    }
}
