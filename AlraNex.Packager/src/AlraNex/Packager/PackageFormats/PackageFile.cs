using AlraNex.Packager.Metadata;

#nullable enable
namespace AlraNex.Packager.PackageFormats;

/// <summary>
/// Naming and temp location of one exported package. The temp name is built from the OID and the
/// repository name from the GUID.
/// </summary>
public class PackageFile {
    public readonly bool UseGuidInsteadOfVersion;
    public readonly bool MarkUnresolvedPackages;

    public const string DEFAULT_FILE_EXTENSION = "mpms";

    /// <summary>
    /// Helper directory to store package files before storing them at the pre-defined repository destination
    /// </summary>
    private string TempFileDirectory { get; set; } = "";

    /// <summary>
    /// Temporary file where the file content is exported to. After all files are exported this file is store at the corresponding repo location.
    /// </summary>
    public FileInfo TempFile => new(Path.Combine(TempFileDirectory, _baseFileName));

    /// <summary>
    /// File name containing the file extension in the temporary export directory
    /// </summary>
    private string _baseFileName;
    public string BaseFileName {
        get => _baseFileName;
        set => _baseFileName = value;
    }

    /// <summary>
    /// Filename the file has in the repository (<see cref="PackageFileRepository"/>).
    /// </summary>
    private string _repoFileName;
    public string RepoFileName {
        get => _repoFileName;
        set => _repoFileName = value;
    }

    /// <summary>
    /// Gives ".mpms", the same extension GetOutputFilename appends.
    /// </summary>
    public string FileExtension => "." + DEFAULT_FILE_EXTENSION;

    public PackageFile(PackageMetadata metadata, bool useGuidInsteadOfVersion = false, bool markUnresolvedPackages = true)
    {
        UseGuidInsteadOfVersion = useGuidInsteadOfVersion;
        MarkUnresolvedPackages = markUnresolvedPackages;

        // All instances share this directory under the system temp path. It is created if it does
        // not exist.
        TempFileDirectory = Path.Combine(Path.GetTempPath(), "MPMSPackages");
        if (!Directory.Exists(TempFileDirectory))
        {
            Directory.CreateDirectory(TempFileDirectory);
        }

        // The two names differ only when UseGuidInsteadOfVersion puts the id into the name.
        // Otherwise both end in the version.
        _baseFileName = GetOutputFilename(metadata, metadata.OID);
        _repoFileName = GetOutputFilename(metadata, metadata.Guid);
    }

    /// <summary>
    /// Updates the <see cref="RepoFileName"/> by appending _1, _2, etc. until a file not currently
    /// present in the provided <paramref name="targetDir"/>.
    /// Good method to call before calling <see cref="CopyTo"/>
    /// </summary>
    /// <param name="targetDir"></param>
    public void EnsureUniqueRepoName(string targetDir)
    {
        // Example: "Pkg-X.mpms" becomes "Pkg-X_1.mpms", then "Pkg-X_2.mpms". Each suffix replaces
        // the previous one rather than stacking.
        int lastIndex = 1;
        string filenameWithoutExtension = Path.GetFileNameWithoutExtension(RepoFileName);
        string newName = filenameWithoutExtension;
        string fileExtension = Path.GetExtension(RepoFileName);
        while (File.Exists(Path.Combine(targetDir, newName + fileExtension)))
        {
            newName = $"{filenameWithoutExtension}_{lastIndex}";
            lastIndex++;
        }

        RepoFileName = newName + fileExtension;
    }


    public void CopyTo(string target, bool overwrite)
    {
        // Throws if the target exists and overwrite is false.
        File.Copy(TempFile.FullName, target, overwrite);
    }

    /// <summary>
    /// Determines the filename used for a package file when exported from a EA file to a file
    /// </summary>
    /// <param name="metadata">Metadata of a package that will be exported as <see cref="PackageFile"/></param>
    /// <param name="modelId">Identifier of the model element in another model that can be used</param>
    /// <returns>File name for the file created from <paramref name="metadata"/> (current package) and <paramref name="modelId"/> (element in other model) </returns>
    private string GetOutputFilename(PackageMetadata metadata, string modelId)
    {
        if (metadata == null)
        {
            throw new ArgumentNullException(nameof(metadata));
        }

        // A package marked Missing cannot be named, so the call throws.
        if (metadata.Status == PackageMetadata.PackageStatus.Missing)
        {
            throw new ArgumentException("Status of package " + metadata.Guid + " is MISSING which is invalid for this call.");
        }

        string fileNameBase = metadata.Name;

        // If package name is empty and guid should not be used as substitute -> package name is empty string
        if (!UseGuidInsteadOfVersion && string.IsNullOrEmpty(fileNameBase))
        {
            // Uses guid as substitute for blank name
            fileNameBase = metadata.Guid;
        }

        // The name is capped at 160 characters and the second part at 60. The longest result is
        // 160 + 1 + 60 + 11 ("-UNRESOLVED") + 5 (".mpms") = 237 characters.
        fileNameBase = EscapeFileName(fileNameBase, 160);

        // Do not use model id if it is an empty string
        string modelIdString = string.Empty;
        if (!string.IsNullOrEmpty(modelId))
        {
            // Remove curly brackets
            modelIdString = modelId.Replace("{", string.Empty)
                .Replace("}", string.Empty);
        }

        // Appends unique model identifier
        string filenameVersionPart = UseGuidInsteadOfVersion ? modelIdString : metadata.Version;

        filenameVersionPart = EscapeFileName(filenameVersionPart, 60);

        string fileNamePart = fileNameBase + "-" + filenameVersionPart;
        // The trim drops the dash when either part is empty: name "Pkg" with an empty second part
        // gives "Pkg".
        fileNamePart = fileNamePart.Trim('-');
        // If both parts end up empty after escaping, no name can be built, so
        // InvalidPackageNameException is thrown.
        if (fileNamePart.Length <= 0)
        {
            throw new InvalidPackageNameException(metadata.Guid);
        }

        string filename;
        // The suffix is added only when MarkUnresolvedPackages is set, giving for example
        // "Pkg-X-UNRESOLVED.mpms".
        if (MarkUnresolvedPackages && metadata.Status == PackageMetadata.PackageStatus.Unresolved)
        {
            filename = fileNamePart + "-UNRESOLVED" + $".{DEFAULT_FILE_EXTENSION}";
        }
        else
        {
            filename = fileNamePart + $".{DEFAULT_FILE_EXTENSION}";
        }

        return filename;
    }

    /// <summary>
    /// Escape the given <paramref name="filename"/> to only contain characters that are save for usage in all file systems.
    /// </summary>
    /// <param name="filename">filename to escape</param>
    /// <param name="fileLength">maximum file length</param>
    /// <returns>escaped filename <paramref name="filename"/></returns>
    private string EscapeFileName(string filename, int fileLength = 200)
    {
        string fileNamePart = filename;
        // Each character that is invalid on the current platform becomes "_".
        if (fileNamePart.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileNamePart = fileNamePart.Replace(c, '_');
            }
        }

        // Leadisng / trailing whitespace
        fileNamePart = fileNamePart.Trim([' ', '_']);

        if (fileNamePart.Length > fileLength)
        {
            // Keeps the first fileLength characters.
            fileNamePart = fileNamePart[..fileLength];
        }
            
        // Trimmed again because the cut can leave a trailing space or underscore.
        fileNamePart = fileNamePart.Trim([' ', '_']);
        
        return fileNamePart;
    }
}
