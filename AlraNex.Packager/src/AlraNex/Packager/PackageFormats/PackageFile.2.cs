using System.IO;
using AlraNex.Packager.Metadata;

namespace AlraNex.Packager.PackageFormats
{
    /// <summary>
    /// Holds information about a MPMS Package
    /// </summary>
    public class PackageFile
    {
        /// <summary>
        /// If true, make the package name unique, by using the guid of the package instead of version (will be ignored if empty)
        /// </summary>
        public readonly bool UseGuidInsteadOfVersion;

        /// <summary>
        /// If true this prefixes every unresolved package
        /// </summary>
        public readonly bool MarkUnresolvedPackages;
        
        /// <summary>
        /// The file extension of a package (without the period/full stop).
        /// </summary>
        public const string DEFAULT_FILE_EXTENSION = "mpms";
        /// <summary>
        /// File names are built in the constructor from the metadata: BaseFileName uses the OID,
        /// RepoFileName uses the Guid.
        /// </summary>
        private string BaseDir = "";
        private string baseFileName;
        private string repoFileName;

        /// <summary>
        /// The FileInfo of the package while it is temporarily stored on the disk
        /// </summary>
        public FileInfo TempFile => new FileInfo(System.IO.Path.Combine(BaseDir, BaseFileName));
        
        /// <summary>
        /// The base file name (without extension) of the package file. 
        /// </summary>
        public string BaseFileName { get => baseFileName; set => baseFileName = value; }
        
        /// <summary>
        /// The package file name (without extension) of the package file as will be stored in the repository. 
        /// </summary>
        public string RepoFileName { get => repoFileName; set => repoFileName = value; }

        /// <summary>
        /// The file extension of the package. 
        /// </summary>
        public string FileExtension { get => ".mpms"; }

        /// <summary>
        /// Constructor to create a valid base filename (using the <see cref="PackageFile"/>
        /// </summary>
        public PackageFile(PackageMetadata metadata, bool useGuidInsteadOfVersion = false, bool markUnresolvedPackages = true)
        {
            UseGuidInsteadOfVersion = useGuidInsteadOfVersion;
            MarkUnresolvedPackages = markUnresolvedPackages;
            // All temp packages share one folder, so two packages with equal names overwrite each
            // other's temp file.
            BaseDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MPMSPackages");
            if (!Directory.Exists(BaseDir))
            {
                Directory.CreateDirectory(BaseDir);
            }
            // Throws for null metadata, a Missing status, or when no name can be formed.
            BaseFileName = CreateBaseFileName(metadata, metadata.OID);
            RepoFileName = CreateBaseFileName(metadata, metadata.Guid);
        }

        /// <summary>
        /// Ensures that the temporary created file name is unique in the target mpms repository (package storage)
        /// </summary>
        public void EnsureUniqueRepoName(string targetDir)
        {
            var i = 1;
            var nameTest = System.IO.Path.GetFileNameWithoutExtension(RepoFileName);
            var test = nameTest;
            var extTest = System.IO.Path.GetExtension(RepoFileName);
            while (File.Exists(System.IO.Path.Combine(targetDir, test + extTest)))
            {
                test = $"{nameTest}_{i}";
                i++;
            }

            RepoFileName = test + extTest;
        }

        /// <summary>
        /// Copy a temp file to the target path (package storage)
        /// </summary>
        public void CopyTo(string target, bool overwrite)
        {
            File.Copy(TempFile.FullName, target, overwrite);
        }

        private string CreateBaseFileName(PackageMetadata metadata, string guid)
        {
            if (metadata == null)
            {
                throw new System.ArgumentNullException("metadata", "Metadata can not be null");
            }

            if (metadata.Status == PackageMetadata.PackageStatus.Missing)
            {
                throw new System.ArgumentException("Status of package " + metadata.Guid +
                                                   " is MISSING which is invalid for this call.");
            }
            
            var subject = metadata.Name;
            // With the guid mode an empty name stays empty, and the name is made from the guid
            // part alone.
            if (!UseGuidInsteadOfVersion && string.IsNullOrEmpty(subject))
            {
                subject = metadata.Guid;
            }

            subject = SanitizeFileName(subject, 160);

            var guidPart = string.Empty;
            if (!string.IsNullOrEmpty(guid))
            {
                // Braces are stripped, e.g. "{AB-12}" becomes "AB-12".
                guidPart = guid.Replace("{", string.Empty).Replace("}", string.Empty);
            }

            var version = UseGuidInsteadOfVersion ? guidPart : metadata.Version;
            version = SanitizeFileName(version, 60);

            var name = subject + "-" + version;
            // Trimming dashes drops the separator when one part is empty, e.g. "" and "1.0" give
            // "1.0".
            name = name.Trim('-');

            // Both parts empty leaves nothing usable as a file name.
            if (name.Length <= 0)
            {
                throw new InvalidPackageNameException(metadata.Guid);
            }

            string finalName;
            if (MarkUnresolvedPackages && metadata.Status == PackageMetadata.PackageStatus.Unresolved)
            {
                finalName = name + "-UNRESOLVED" + ".mpms";
            }
            else
            {
                finalName = name + ".mpms";
            }

            return finalName;
        }

        /// <summary>
        /// Invalid characters become '_', then leading and trailing spaces and underscores are
        /// trimmed before and after the cut to the limit, e.g. "a/b " gives "a_b".
        /// </summary>
        private string SanitizeFileName(string fileName, int limitCharCount = 200)
        {
            var result = fileName;
            var invalidChars = System.IO.Path.GetInvalidFileNameChars();
            if (result.IndexOfAny(invalidChars) >= 0)
            {
                foreach (char invalidChar in invalidChars)
                {
                    result = result.Replace(invalidChar, '_');
                }
            }

            result = result.Trim(' ', '_');

            if (result.Length > limitCharCount)
            {
                result = result.Substring(0, limitCharCount);
            }

            result = result.Trim(' ', '_');
            return result;
        }
    }
}
