/*
 * Reads and writes package files made of a header of "//"-prefixed lines (a version line, a
 * one-line JSON metadata record and a format line) followed by a raw model export. Every reading
 * method first parses the header through ReadInformationFromFile and
 * ReadInformationFromStreamReader into a HeaderInfo value, and uses its version and kind to accept
 * or reject the file before any model import through ReadRawReader. CreatePackage writes the
 * header and the ReadRawWriter export to the temporary file named by a PackageFile, then
 * re-imports that file into a throwaway repository to check it, inside a retry loop. The instance
 * holds only constructor-set options and loggers, so calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Spec;
using Newtonsoft.Json;
using AlraNex.Packager.Repositories.Model;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Raw;
using MelteBex.WeltaTro.References;

namespace AlraNex.Packager.PackageFormats
{
    /// <summary>
    /// Modelling Platform Packages Format, provides functionality to read and create MPMS packages.
    /// </summary>
    public sealed class MpmsPackageFormatStrategy: IPackageFormatStrategy
    {
        /// <summary>
        /// Passed to every PackageFile built here; when true, the file name's version part is the
        /// package guid instead of metadata.Version.
        /// </summary>
        private readonly bool useGuidInsteadOfVersion;
        private readonly bool markUnresolvedPackages;
        private readonly ILoggerFactory loggerFactory;
        private readonly ILogger logger;
        
        /// <summary>
        /// Version of the MPMS format (File Version)
        /// 1 = 6.0
        /// 2 = 7.1
        /// 3 = 7.2
        /// </summary>
        public const int FILE_VERSION = 3;

        /// <summary>
        /// Dictionary storing compatibility between AlraNex versions and MPMS file version
        /// </summary>
         public static readonly IReadOnlyDictionary<int, string> VersionMapping = new Dictionary<int, string>
        {
            { 1, "[6.0,7.1)" },
            { 2, "[7.1,7.2)" },
            { 3, "[7.2,7.3)" },
        }; 

        /// <summary>
        /// Value of invalid version information, where package is readable but format version information is not valid or can not be found.
        /// </summary>
        public const int INVALID_VERSION_INFORMATION = -1;
        
        /// <summary>
        /// Value if the package is not readable
        /// </summary>
        public const int INVALID_AS_NOT_READABLE = -2;
        
        /// <summary>
        /// Version assigned to headerless files whose first line starts with "{"; since it differs
        /// from FILE_VERSION, such files pass IsPackage but fail IsValidPackage and the version
        /// checks in ReadMetadata and LoadPackageIntoRepository.
        /// </summary>
        private const int VALID_VERSION_INFORMATION = 1;

        /// <summary>
        /// Every header line starts with this prefix; the reader treats the first line without it
        /// as the end of the header.
        /// </summary>
        private const string PACKAGE_FORMAT_LINE_PREFIX = "//";
        private const string VERSION_LINE_FORMAT_STRING = "version: {0} {1}";
        private const string TOOL_VERSION_FORMAT = "(UM: {0})";
        /// <summary>
        /// For a tool version string such as 1.2.3, the first header line is "//version: 3 (UM:
        /// 1.2.3)", and this pattern captures "3" and "1.2.3"; a line without the "(UM: ...)" part
        /// does not match.
        /// </summary>
        private const string VERSION_LINE_FORMAT_MATCHER = @"^version: ([0-9]+) \(UM: ([0-9\.]+)\)$";

        private const string FORMAT_LINE_FORMAT_STRING = "format: {0}";
        /// <summary>
        /// Captures a HeaderKind name, e.g. "RawJson" from "format: RawJson", which
        /// LineToPackageFormat parses with Enum.Parse.
        /// </summary>
        private const string FORMAT_LINE_FORMAT_MATCHER = @"^format: ([0-9a-zA-Z_\-\.]+)$";

        /// <summary>
        /// Constructor of the MPMS format strategy
        /// </summary>
        /// <param name="loggerFactory">Factory to create loggers</param>
        /// <param name="useGuidInsteadOfVersion">Use the Guid instead of the version to create the packageFileName (used in EAValidUser)</param>
        /// <param name="markUnresolvedPackages">Mark all unresolved packages with a special naming</param>
        public MpmsPackageFormatStrategy(ILoggerFactory loggerFactory, bool useGuidInsteadOfVersion = false, bool markUnresolvedPackages = true)
        {
            this.loggerFactory = loggerFactory;
            // The logger category is the nested HeaderInfo type; the factory itself is kept
            // because ReadMetadata passes it to PackageSpec.Get.
            logger = loggerFactory.CreateLogger<HeaderInfo>();
            this.useGuidInsteadOfVersion = useGuidInsteadOfVersion;
            this.markUnresolvedPackages = markUnresolvedPackages;
        }

        /// <inheritdoc />
        public bool IsPackage(FileInfo file)
        {
            // A null file counts as "not a package" here, whereas ReadMetadata throws for it.
            if (file == null)
            {
                return false;
            }

            HeaderInfo info;
            try
            {
                // Any failure to open or read the file, such as a missing file, is logged at debug
                // level and reported as "not a package".
                info = ReadInformationFromFile(file);
            }
            catch (Exception e)
            {
                logger.LogDebug(e, e.Message);
                return false;
            }

            if (info.Format == HeaderKind.Unreadable)
            {
                return false;
            }
            
            if (info.Format == HeaderKind.Unknown)
            {
                return false;
            }

            // True for any readable header, whatever its version, including
            // INVALID_VERSION_INFORMATION or the headerless value 1.
            return true;
        }

        /// <inheritdoc />
        public bool IsValidPackage(FileInfo file)
        {
            if (file == null)
            {
                return false;
            }

            HeaderInfo info;
            try
            {
                info = ReadInformationFromFile(file);
            }
            catch (Exception e)
            {
                logger.LogDebug(e, e.Message);
                return false;
            }

            if (info.Format == HeaderKind.Unreadable)
            {
                return false;
            }
            
            if (info.Format == HeaderKind.Unknown)
            {
                return false;
            }

            // Only a header whose version line reports exactly FILE_VERSION passes; headerless
            // JSON (1) and an unparsable version line (-1) both fail.
            return info.Version == FILE_VERSION;
        }

        /// <inheritdoc />
        public PackageMetadata ReadMetadata(FileInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            HeaderInfo fileInformation;
            try
            {
                fileInformation = ReadInformationFromFile(file);
                // This throw sits inside the try, so the catch below wraps it again as a
                // PackageReadException reporting INVALID_AS_NOT_READABLE, with this one as the
                // inner exception.
                if (fileInformation.Version != FILE_VERSION)
                {
                    throw new PackageReadException(file, fileInformation.Version, FILE_VERSION);
                }
                
                // Metadata from the header's JSON line is returned directly, which avoids
                // importing the whole model.
                if (fileInformation.Metadata != null)
                {
                    return fileInformation.Metadata;
                }
            }
            catch (Exception exception)
            {
                throw new PackageReadException(file, INVALID_AS_NOT_READABLE, FILE_VERSION, exception);
            }
            
            // Without a metadata line, the model is imported into a fresh "MyUml" repository and
            // the metadata is derived from it by PackageSpec; exceptions in this part are not
            // wrapped by the catch above.
            var repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            var modelId = ReadFileIntoRepository(repository, file);
            var modelView = repository.GetView(modelId);
            var spec = PackageSpec.Get(loggerFactory, MyUmlFacadeFactory.CreateFactory(modelView), SpecNamingStrategy.NameAndGuid);
            if (spec == null)
            {
                throw new MissingPackageFileException(file);
            } 
            
            return spec.ReadMetadata();
        }
        
        /// <inheritdoc />
        public string ReadWeltaTroVersion(FileInfo file)
        {
            // No null check or try here, so exceptions from opening the file propagate; a
            // headerless JSON file yields null.
            return ReadInformationFromFile(file).WeltaTroVersion;
        }

        /// <inheritdoc />
        public int ReadFormatVersion(FileInfo file)
        {
            return ReadInformationFromFile(file).Version;
        }

        /// <inheritdoc />
        public ObjectId LoadPackageIntoRepository(IIntermediateRepository repository, FileInfo file)
        {
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            
            // The header is checked before importing so that a file of another format version is
            // rejected without loading it; exceptions from reading the header propagate unwrapped.
            HeaderInfo fileInformation = ReadInformationFromFile(file);
            if (fileInformation.Version != FILE_VERSION)
            {
                throw new PackageReadException(file, fileInformation.Version, FILE_VERSION);
            }
            
            var result = ReadFileIntoRepository(repository, file);
            return result;
        }

        /// <inheritdoc />
        public PackageFile CreatePackage(IIntermediateRepository repository, ObjectId sourceId, PackageMetadata metadata)
        {
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }
            
            if (sourceId == ObjectId.Empty)
            {
                throw new ArgumentException("Empty model id is not valid.", "sourceId");
            }

            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            // Version is required because PackageFile uses it in the file name unless guid naming
            // is enabled.
            if (string.IsNullOrEmpty(metadata.Version))
            {
                throw new ArgumentException("Version not set.");
            }

            // The PackageFile constructor creates the temporary "MPMSPackages" directory if needed
            // and throws for metadata with Missing status or when no non-empty name can be built.
            var target = new PackageFile(metadata, useGuidInsteadOfVersion, markUnresolvedPackages);
            Retry.Action(
                logger,
                () =>
                {
                    // Removes a file left by an earlier run or by a failed earlier attempt, since
                    // FileMode.CreateNew below fails if the file exists.
                    if (target.TempFile.Exists)
                    {
                        logger.LogDebug("Package file '{0}' already exists. Deleting...", target);
                        target.TempFile.Delete();
                    }

                    using (FileStream fileStream = File.Open(target.TempFile.FullName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                    using (StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8))
                    {
                        // Header order matters: the reader requires the version line first and
                        // stops at the first unprefixed line; Formatting.None keeps the metadata
                        // JSON on a single line.
                        writer.WriteLine(PrefixedPackageFormatLine(ToPackageFormatLine()));
                        writer.WriteLine(PrefixedPackageFormatLine(JsonConvert.SerializeObject(metadata, Formatting.None)));
                        writer.WriteLine(PrefixedPackageFormatLine(ToFormatLine(HeaderKind.RawJson)));
                        // The raw export follows the header directly, without prefix, so it ends
                        // the header block for the reader.
                        ReadRawWriter rawWriter = new ReadRawWriter();
                        rawWriter.Export(repository, sourceId, writer);
                    }

                    {
                        // Reads the written file back into a throwaway repository; an exception
                        // here fails the attempt and the retry handler below runs.
                        ReadRawReader testReader = new ReadRawReader(target.TempFile.FullName);
                        testReader.Import(IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml"));
                    }
                },
                (tries, maxTries, exception) =>
                {
                    // Logs a warning while attempts remain and an error on the last one; the
                    // handler returns true in both cases.
                    if (tries < maxTries)
                    {
                        logger.LogWarning(exception, "Exported file could not be read again. Filename: '{0}'. Retrying ...", target.TempFile.FullName);
                    }
                    else
                    {
                        logger.LogError(exception, "Exported file could not be read again. Filename: '{0}'. Giving up.", target.TempFile.FullName);
                    }

                    return true;
                },
                null,
                5,
                100,
                1000);

            // The returned PackageFile points at the temporary file; its RepoFileName holds the
            // name intended for the package storage.
            return target;
        }

        /// <inheritdoc />
        public string CreatePackageFilename(PackageMetadata packageMetadata)
        {
            // Builds the name without writing a file, though constructing PackageFile still
            // creates the temporary directory; RepoFileName is built from metadata.Guid, while
            // BaseFileName uses metadata.OID.
            return new PackageFile(packageMetadata, useGuidInsteadOfVersion, markUnresolvedPackages).RepoFileName;
        }

        private ObjectId ReadFileIntoRepository(IIntermediateRepository targetRepository, FileInfo file)
        {
            var reader = new ReadRawReader(file.FullName);
            // The returned id is what callers use as the model id, for example ReadMetadata passes
            // it to repository.GetView.
            var id = reader.Import(targetRepository);
            return id;
        }

        private HeaderInfo ReadInformationFromFile(FileInfo file)
        {
            // UTF-8 matches the encoding CreatePackage writes with.
            using (FileStream fs = file.OpenRead())
            using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
            {
                return ReadInformationFromStreamReader(sr);
            }
        }

        private HeaderInfo ReadInformationFromStreamReader(StreamReader reader)
        {
            int version;
            string weltaTroVersion;
            HeaderKind fileStatus = HeaderKind.Unknown;
            PackageMetadata packageMetadata = null;

            var line = reader.ReadLine();
            // An empty file (null first line) or any first line without "//" or "{" is classed
            // Unreadable with version INVALID_AS_NOT_READABLE.
            if (line == null || line.StartsWith(PACKAGE_FORMAT_LINE_PREFIX) == false)
            {
                if (line != null && line.StartsWith("{"))
                {
                    version = VALID_VERSION_INFORMATION;
                    weltaTroVersion = null;
                    fileStatus = HeaderKind.RawJson;
                }
                else
                {
                    version = INVALID_AS_NOT_READABLE;
                    weltaTroVersion = null;
                    fileStatus = HeaderKind.Unreadable;
                }
            }
            else
            {
                try
                {
                    // If the pattern does not match, Groups[1].Value is empty, so int.Parse throws
                    // and the catch sets INVALID_VERSION_INFORMATION; the rest of the header is
                    // still scanned.
                    var versionText = RemovePackageFormatLinePrefix(line);
                    var match = Regex.Match(versionText, VERSION_LINE_FORMAT_MATCHER);
                    version = int.Parse(match.Groups[1].Value);
                    weltaTroVersion = match.Groups[2].Value;
                }
                catch (Exception exception)
                {
                    logger.LogWarning($"Read package has invalid version info line: '{line}'. Expected format (regex) '{VERSION_LINE_FORMAT_MATCHER}'");
                    logger.LogTrace(exception.Message);
                    version = INVALID_VERSION_INFORMATION;
                    weltaTroVersion = null;
                }
                
                // The next line is read before the current one is processed, so the continue below
                // still advances through the header.
                var line2 = reader.ReadLine();
                while (line2 != null && line2.StartsWith(PACKAGE_FORMAT_LINE_PREFIX))
                {
                    var line2Text = RemovePackageFormatLinePrefix(line2);
                    line2 = reader.ReadLine();

                    // The first header line that deserializes to PackageMetadata becomes the
                    // metadata; a line such as "format: RawJson" is not valid JSON, so
                    // LineToMetadata returns null and the line is tried as a format line instead.
                    if (packageMetadata == null)
                    {
                        PackageMetadata line2Metadata = LineToMetadata(line2Text);
                        if (line2Metadata != null)
                        {
                            packageMetadata = line2Metadata;
                            continue; // next line
                        }
                    }

                    // Only the first line that yields a kind other than Unknown sets the kind;
                    // non-matching lines return Unknown and leave it open, while an Unreadable
                    // result sticks.
                    if (fileStatus == HeaderKind.Unknown)
                    {
                        var newMode = LineToPackageFormat(line2Text);
                        fileStatus = newMode;
                    }
                }

                // A header without any format line defaults to RawJson, so this method never
                // returns Unknown.
                if (fileStatus == HeaderKind.Unknown)
                {
                    fileStatus = HeaderKind.RawJson;
                }
            }

            return new HeaderInfo
            {
                Version = version,
                WeltaTroVersion = weltaTroVersion,
                Metadata = packageMetadata,
                Format = fileStatus,
            };
        }

        private PackageMetadata LineToMetadata(string line)
        {
            try
            {
                // Any deserialization error is swallowed and reported as null, so arbitrary header
                // text simply counts as "not metadata".
                return JsonConvert.DeserializeObject<PackageMetadata>(line);
            }
            catch (Exception)
            {
            }

            return null;
        }

        private HeaderKind LineToPackageFormat(string line)
        {
            try
            {
                var match = Regex.Match(line, FORMAT_LINE_FORMAT_MATCHER);
                if (match.Success && match.Groups.Count > 1)
                {
                    // Enum.Parse is case-sensitive by default, so an unmatched name such as
                    // "rawjson" throws and yields Unreadable.
                    return (HeaderKind)Enum.Parse(typeof(HeaderKind), match.Groups[1].Value);
                }
            }
            catch (Exception)
            {
                return HeaderKind.Unreadable;
            }

            return HeaderKind.Unknown;
        }

        private string ToToolVersion()
        {
            // Puts the linked WeltaTro library version into the "(UM: ...)" part of the version
            // line.
            return string.Format(TOOL_VERSION_FORMAT, MelteBex.WeltaTro.Version.WeltaTro);
        }

        private string ToPackageFormatLine()
        {
            return string.Format(VERSION_LINE_FORMAT_STRING, FILE_VERSION, ToToolVersion());
        }

        private string ToFormatLine(HeaderKind mode)
        {
            return string.Format(FORMAT_LINE_FORMAT_STRING, mode);
        }

        private string PrefixedPackageFormatLine(string line)
        {
            return PACKAGE_FORMAT_LINE_PREFIX + line;
        }

        private string RemovePackageFormatLinePrefix(string line)
        {
            // Removes only the first two characters; callers check the "//" prefix before calling.
            return line.Remove(0, PACKAGE_FORMAT_LINE_PREFIX.Length);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{typeof(MpmsPackageFormatStrategy).Name} [useGuidInsteadOfVersion:{useGuidInsteadOfVersion}, markUnresolvedPackages: {markUnresolvedPackages}]";
        }
        
        /// <summary>
        /// Parsed header values; Metadata stays null when the header has no JSON metadata line.
        /// </summary>
        private struct HeaderInfo
        {
            private int _Version;
            private string _WeltaTroVersion;
            private PackageMetadata _Metadata;
            private HeaderKind _Format;

            public int Version
            {
                get => _Version;
                set => _Version = value;
            }

            public string WeltaTroVersion
            {
                get => _WeltaTroVersion;
                set => _WeltaTroVersion = value;
            }

            public PackageMetadata Metadata
            {
                get => _Metadata;
                set => _Metadata = value;
            }

            public HeaderKind Format
            {
                get => _Format;
                set => _Format = value;
            }
        }

        private enum HeaderKind
        {
            /// <summary>
            /// Zero, the default value, is used during parsing as "format not yet determined".
            /// </summary>
            Unknown = 0,
            Unreadable = 1,
            RawJson = 2,
        }
    }
}
