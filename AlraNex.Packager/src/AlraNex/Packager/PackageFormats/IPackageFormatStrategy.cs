/*
 * Abstracts one package file format: recognizing and validating files, reading metadata and
 * version fields, loading content into a repository, and writing packages out.
 */
using System.IO;
using AlraNex.Packager.Metadata;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.PackageFormats;

public interface IPackageFormatStrategy
{
    bool IsPackage(FileInfo file);

    bool IsValidPackage(FileInfo file);

    PackageMetadata ReadMetadata(FileInfo file);

    string ReadWeltaTroVersion(FileInfo file);

    int ReadFormatVersion(FileInfo file);

    ObjectId LoadPackageIntoRepository(IIntermediateRepository repository, FileInfo file);

    PackageFile CreatePackage(IIntermediateRepository repository, ObjectId sourceId, PackageMetadata metadata);

    string CreatePackageFilename(PackageMetadata metadata);
}
