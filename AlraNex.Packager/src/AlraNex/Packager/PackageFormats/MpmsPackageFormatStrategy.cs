/*
 * Reads and writes the mpms package file, a text file whose leading lines each start with "//" and
 * hold a version line, the package metadata as JSON and a format line, followed by the raw model
 * export. Every public reader opens the file anew and parses only that header through ReadFile,
 * then classifies it by format and file version. Only the current file version is loaded into a
 * repository or has its metadata read. CreatePackage writes the header and raw content to a temp
 * file and reads it back as a check, under a retry helper. File names come from PackageFile, built
 * with the two flags given at construction.
 */
using System.Text;
using System.Text.RegularExpressions;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Repositories.Model;
using AlraNex.Packager.Spec;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Raw;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

#nullable enable
namespace AlraNex.Packager.PackageFormats;

public sealed class MpmsPackageFormatStrategy(ILoggerFactory loggerFactory, bool useGuidInsteadOfVersion = false, bool markUnresolvedPackages = true)
    : IPackageFormatStrategy {
    /// <summary>
    /// Maps each file version to a range string; the keys are 1, 2 and FILE_VERSION (3), e.g.
    /// version 2 maps to "[7.1,7.2)".
    /// </summary>
    public static readonly IReadOnlyDictionary<int, string> VersionMapping =
        new Dictionary<int, string>() {
            { FILE_VERSION_1, "[6.0,7.1)" },
            { 2, "[7.1,7.2)" },
            { FILE_VERSION, "[7.2,7.3)" }
        };

    public const int FILE_VERSION = 3;
    private const int FILE_VERSION_1 = 1;
    /// <summary>
    /// Marker versions that ReadFile returns instead of a real one: -1 when the first line is
    /// metadata but fails the version regex, -2 when the first line is neither metadata nor JSON,
    /// an empty file included.
    /// </summary>
    public const int INVALID_VERSION_INFORMATION = -1;
    public const int INVALID_AS_NOT_READABLE = -2;
    private const string METADATA_PREFIX = "//";
    private const string VERSION_INFORMATION_FORMAT = "version: {0} {1}";
    private const string UM_VERSION_FORMAT = "(UM: {0})";
    /// <summary>
    /// Matches the line that GetVersionInformation writes, once the prefix is removed: "version: 3
    /// (UM: 1.2)" gives group 1 "3" and group 2 "1.2"; a WeltaTro version with anything but digits
    /// and dots does not match.
    /// </summary>
    private const string VERSION_INFORMATION_READ_REGEX = @"^version: ([0-9]+) \(UM: ([0-9\.]+)\)$";
    private const string FORMAT_FORMAT = "format: {0}";
    private const string FORMAT_READ_REGEX = $"^format: ([0-9a-zA-Z_\\-\\.]+)$";
    /// <summary>
    /// The text after "format: " must equal a member name exactly, since ReadFormat uses the
    /// case-sensitive Enum.Parse; Unknown means no format line was found, and Unreadable means the
    /// file or its format line could not be used.
    /// </summary>
    private enum PackageFormat {
        Unknown,
        Unreadable,
        Json
    }

    /// <summary>
    /// Result of parsing only the header lines; Metadata stays null when no metadata line
    /// deserialized, and WeltaTroVersion is null for old JSON files and unreadable headers.
    /// </summary>
    private struct PackageHeader {
        public int FileVersion { get; set; }

        public string? WeltaTroVersion { get; set; }

        public PackageMetadata? Metadata { get; set; }

        public PackageFormat Format { get; set; }
    }

    private readonly bool useGuidInsteadOfVersion = useGuidInsteadOfVersion;
    private readonly bool markUnresolvedPackages = markUnresolvedPackages;
    private readonly ILogger logger = loggerFactory.CreateLogger<PackageHeader>();
    private readonly ILoggerFactory _loggerFactory = loggerFactory;

    /// <summary>
    /// True for any readable header, including old plain-JSON files and headers whose version line
    /// is invalid; an exception while opening or reading yields false instead of propagating.
    /// </summary>
    public bool IsPackage(FileInfo? file) {
        if (file == null) {
            return false;
        }

        PackageHeader result;
        try {
            result = ReadFile(file);
        }
        catch (Exception ex) {
            logger.LogDebug(ex, ex.Message);
            return false;
        }

        if (result.Format == PackageFormat.Unreadable) {
            return false;
        }
        
        if (result.Format == PackageFormat.Unknown) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Stricter than IsPackage: the header must also carry FILE_VERSION, so a version 1 JSON file
    /// or a header with version -1 is rejected.
    /// </summary>
    public bool IsValidPackage(FileInfo? file) {
        if (file == null) {
            return false;
        }

        PackageHeader result;
        try {
            result = ReadFile(file);
        }
        catch (Exception ex) {
            logger.LogDebug(ex, ex.Message);
            return false;
        }

        if (result.Format == PackageFormat.Unreadable) {
            return false;
        }

        if (result.Format == PackageFormat.Unknown) {
            return false;
        }

        return result.FileVersion == FILE_VERSION;
    }

    /// <summary>
    /// Returns the metadata from the header when it is present; otherwise it imports the whole
    /// package into a throwaway MyUml repository and reads the metadata from the package spec found
    /// there.
    /// </summary>
    public PackageMetadata ReadMetadata(FileInfo? file) {
        ArgumentNullException.ThrowIfNull(file);

        try {
            PackageHeader readResult = ReadFile(file);
            if (readResult.FileVersion != FILE_VERSION) {
                throw new PackageReadException(file, readResult.FileVersion, FILE_VERSION);
            }

            if (readResult.Metadata != null) {
                // Propabbly already read during file read
                return readResult.Metadata;
            }
        }
        catch (Exception ex) {
            // Every exception in the try block, the version check's own included, surfaces as a
            // PackageReadException carrying INVALID_AS_NOT_READABLE and the original exception.
            throw new PackageReadException(file, INVALID_AS_NOT_READABLE, FILE_VERSION, ex);
        }

        IIntermediateRepository tmpPackageModel = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
        ObjectId tmpPackageModelRootId = ImportPackage(tmpPackageModel, file);

        IModelView tmpPackageModelView = tmpPackageModel.GetView(tmpPackageModelRootId);
        PackageSpec packageSpec = PackageSpec.Get(_loggerFactory, WeltaTroFacadeFactory.CreateFacade(tmpPackageModelView), SpecNamingStrategy.NameAndGuid);
        if (packageSpec == null) {
            throw new PackageSpecNotFoundException(file);
        }

        return packageSpec.ReadMetadata();
    }

    /// <summary>
    /// Exceptions from opening or reading the file propagate here, unlike in IsPackage; the result
    /// is null for version 1 files and invalid headers.
    /// </summary>
    public string ReadWeltaTroVersion(FileInfo file) {
        PackageHeader metadata = ReadFile(file);
        return metadata.WeltaTroVersion;
    }

    public int ReadFormatVersion(FileInfo file) {
        PackageHeader metadata = ReadFile(file);
        return metadata.FileVersion;
    }

    public ObjectId LoadPackageIntoRepository(IIntermediateRepository repository, FileInfo? file) {
        ArgumentNullException.ThrowIfNull(repository);
        ArgumentNullException.ThrowIfNull(file);

        // The header is read through its own stream, which is closed before the raw reader opens
        // the file by its path.
        PackageHeader metadata = ReadFile(file);
        if (metadata.FileVersion != FILE_VERSION) {
            throw new PackageReadException(file, metadata.FileVersion, FILE_VERSION);
        }

         ReadRawReader reader = new(file.FullName);
        return reader.Import(repository);
    }

    /// <summary>
    /// Creates a package file containing the specified metadata and package content.
    /// </summary>
    /// <param name="repository">Model intermediate repository containing package content to export.</param>
    /// <param name="sourceId">Root id of package to export.</param>
    /// <param name="metadata">Package metadata of exported package.</param>
    public PackageFile CreatePackage(IIntermediateRepository repository, ObjectId sourceId, PackageMetadata metadata) {
        ArgumentNullException.ThrowIfNull(repository);
        ArgumentOutOfRangeException.ThrowIfEqual(sourceId, ObjectId.Empty);

        ArgumentNullException.ThrowIfNull(metadata);
        ArgumentException.ThrowIfNullOrEmpty(metadata.Version);

        // Constructing PackageFile also creates the temp directory if needed and fixes both the
        // temp and repository names, so the export target is known before DoExport runs.
        PackageFile packageFile = new( metadata, useGuidInsteadOfVersion, markUnresolvedPackages);

        // A local function, so that the retry helper can rerun the whole export, both writing and
        // checking, on each attempt.
        void DoExport() {
            // FileMode.CreateNew below throws if the file exists, so a leftover file from an
            // earlier attempt must be deleted first.
            if (packageFile.TempFile.Exists) {
                logger.LogDebug("Package file '{0}' already exists. Deleting...", packageFile);
                packageFile.TempFile.Delete();
            }

            using (FileStream fileStream = File.Open(packageFile.TempFile.FullName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
            using (StreamWriter fileStreamWriter = new(fileStream, Encoding.UTF8)) {
                // The version line must come first, because ReadFile classifies the file by its
                // first line; the header reads e.g. "//version: 3 (UM: 1.2)", then "//" plus the
                // JSON metadata, then "//format: Json".
                fileStreamWriter.WriteLine(AsMetadata(GetVersionInformation()));
                // Formatting.None keeps the JSON on one line, which ReadFile needs because it
                // reads the header line by line.
                fileStreamWriter.WriteLine(AsMetadata(JsonConvert.SerializeObject(metadata, Newtonsoft.Json.Formatting.None)));
                fileStreamWriter.WriteLine(AsMetadata(GetFormat(PackageFormat.Json)));

                ReadRawWriter writer = new();
                writer.Export(repository, sourceId, fileStreamWriter);
            }

            // Already read package internally to ensure that the export works as expected
            // - Should be reported as a bug in case of export failures or
            // - Export should properly report an issue
            ReadRawReader reader = new(packageFile.TempFile.FullName);
            // The imported result is discarded; an exception from this read leaves DoExport, so a
            // file that cannot be read back counts as a failed attempt.
            reader.Import(IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml"));
        }

        // The callback logs a warning while attempts remain (i < retries) and an error on the last
        // one.
        RetryHelper.ExecuteWithRetry(logger, DoExport, (i, retries, e) => {
            if (i < retries) {
                logger.LogWarning(e, "Exported file could not be read again. Filename: '{0}'. Retrying ...", packageFile.TempFile.FullName);
            } else {
                logger.LogError(e, "Exported file could not be read again. Filename: '{0}'. Giving up.", packageFile.TempFile.FullName);
            }

            return true;
        }, null, 5, 100, 1000);

        return packageFile;
    }

    /// <inheritdoc />
    public string CreatePackageFilename(PackageMetadata packageMetadata) {
        // Returns the repository name, built from the package Guid, not the temp name built from
        // OID; this also creates the temp directory as a side effect.
        PackageFile packageFile = new(packageMetadata, useGuidInsteadOfVersion, markUnresolvedPackages);
        return packageFile.RepoFileName;
    }

    private ObjectId ImportPackage(IIntermediateRepository repository, FileInfo file) {
        ReadRawReader reader = new(file.FullName);
        return reader.Import(repository);
    }

    /// <summary>
    /// Opens a fresh stream for each call and disposes it on return, so callers never share a
    /// reader and the file is not held open.
    /// </summary>
    private PackageHeader ReadFile(FileInfo file) {
        using FileStream fs = file.OpenRead();
        using StreamReader streamReader = new(fs, Encoding.UTF8);
        return ReadFile(streamReader);
    }

    private PackageHeader ReadFile(StreamReader streamReader)
    {
        PackageMetadata? metadata = null;
        PackageFormat format = PackageFormat.Unknown;

        int version;
        string? weltaTroVersion;
        // A null first line means an empty file, which falls through to the unreadable branch.
        string? versionInfoLine = streamReader.ReadLine();
        if (versionInfoLine != null && versionInfoLine.StartsWith(METADATA_PREFIX)) {
            try {
                // If the line does not match, group 1 is empty and int.Parse throws, landing in
                // the catch with version -1; e.g. "//hello" gives -1.
                Match match = Regex.Match(UnwrapMetadata(versionInfoLine), VERSION_INFORMATION_READ_REGEX);
                version = int.Parse(match.Groups[1].Value);
                weltaTroVersion = match.Groups[2].Value;
            }
            catch (Exception e) {
                logger.LogWarning($"Read package has invalid version info line: '{versionInfoLine}'. Expected format (regex) '{VERSION_INFORMATION_READ_REGEX}'");
                logger.LogTrace(e.Message);
                version = INVALID_VERSION_INFORMATION;
                weltaTroVersion = null;
            }

            // Reads the following "//" lines up to the first other line or end of file; that first
            // content line is also consumed, which does no harm because the stream is discarded
            // afterwards.
            string? next = streamReader.ReadLine();
            while (next != null && next.StartsWith(METADATA_PREFIX)) {
                string unwrappedNext = UnwrapMetadata(next);
                // The next line is fetched before the current one is handled, so that the continue
                // below cannot skip the read.
                next = streamReader.ReadLine();
                // The first line that deserializes as PackageMetadata becomes the metadata; lines
                // that fail, such as the format line, go on to the format check. Once metadata is
                // found, or a format other than Unknown, later lines are not tried for that slot.
                if (metadata == null) {
                    PackageMetadata? maybePackageMetadata = ReadMetadataJson(unwrappedNext);
                    if (maybePackageMetadata != null) {
                        metadata = maybePackageMetadata;
                        continue;
                    }
                }

                if (format == PackageFormat.Unknown) {
                    format = ReadFormat(unwrappedNext);
                }
            } 

            // A header without a format line is treated as JSON.
            if (format == PackageFormat.Unknown) {
                format = PackageFormat.Json;
            }
        } else if (versionInfoLine != null && versionInfoLine.StartsWith("{")) {
            // Old versions are plain .json .mpms files
            version = FILE_VERSION_1;
            // With no header at all, the whole file is the old JSON form: it is reported as
            // version 1 with no metadata, so ReadMetadata and LoadPackageIntoRepository reject it.
            format = PackageFormat.Json;
            weltaTroVersion = null;
        } else {
            // Invalid
            version = INVALID_AS_NOT_READABLE;
            format = PackageFormat.Unreadable;
            weltaTroVersion = null;
        }

        return new PackageHeader {
            FileVersion = version,
            WeltaTroVersion = weltaTroVersion,
            Metadata = metadata,
            Format = format
        };
    }

    /// <summary>
    /// Returns null rather than throwing, so that the header loop can try the same line as a format
    /// line.
    /// </summary>
    private PackageMetadata? ReadMetadataJson(string json) {
        try {
            return JsonConvert.DeserializeObject<PackageMetadata>(json);
        }
        catch (Exception) {
            // expected to fail for unknown packages
        }

        return null;
    }

    /// <summary>
    /// Three outcomes: with no "format: " match the result is Unknown; a matched name that is no
    /// PackageFormat member makes Enum.Parse throw and gives Unreadable; "format: Json" gives Json.
    /// </summary>
    private PackageFormat ReadFormat(string str) {
        try {
            Match match = Regex.Match(str, FORMAT_READ_REGEX);
            if (match is { Success: true, Groups.Count: > 1 }) {
                return (PackageFormat)Enum.Parse(typeof(PackageFormat), match.Groups[1].Value);
            }
        }
        catch (Exception) {
            return PackageFormat.Unreadable;
        }

        return PackageFormat.Unknown;
    }

    private string GetWeltaTroVersion()
    {
        return string.Format(UM_VERSION_FORMAT, MelteBex.WeltaTro.Version.WeltaTro);
    }

    private string GetVersionInformation()
    {
        return string.Format(VERSION_INFORMATION_FORMAT, FILE_VERSION, GetWeltaTroVersion());
    }

    private string GetFormat(PackageFormat format) {
        return string.Format(FORMAT_FORMAT, format);
    }

    /// <summary>
    /// Create a new string with <see cref="METADATA_PREFIX"/> added to the start of <paramref name="metadata"/>
    /// </summary>
    /// <param name="metadata"></param>
    /// <returns></returns>
    private string AsMetadata(string metadata)
    {
        return METADATA_PREFIX + metadata;
    }

    /// <summary>
    /// Create new string from <paramref name="metadataLine"/> with removed <see cref="METADATA_PREFIX"/>
    /// </summary>
    /// <param name="metadataLine"></param>
    /// <returns></returns>
    private string UnwrapMetadata(string metadataLine)
    {
        return metadataLine.Remove(0, METADATA_PREFIX.Length);
    }

    public override string ToString() {
        return $"{nameof(MpmsPackageFormatStrategy)} [useGuidInsteadOfVersion:{useGuidInsteadOfVersion}, markUnresolvedPackages: {markUnresolvedPackages}]";
    }
}
