/*
 * Defines the exception for an element, given by its Identifier, that already belongs to a
 * package. It keeps the identifier and that package's metadata, and ToString puts them into a
 * message with the package's name and Guid.
 */
using AlraNex.Packager.Metadata;

using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.Exceptions
{
    public sealed class AlreadyPartOfPackageException : PackagerException
    {
        public Identifier Identifier
        {
            get;
            private set;
        }

        public PackageMetadata Metadata
        {
            get;
            private set;
        }

        public AlreadyPartOfPackageException(Identifier identifier, PackageMetadata metadata)
        {
            Identifier = identifier;
            Metadata   = metadata;
        }

        public override string ToString()
        {
            return $"Package '{Identifier}' is already part of MPMS package '{Metadata.Name}' ({Metadata.Guid}).";
        }
    }
}
