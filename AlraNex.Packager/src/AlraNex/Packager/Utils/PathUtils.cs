/*
 * Resolves paths against connection strings. ProcessConnectionString strips any prefix that ends
 * in '--- '. The other helpers use that stripped form to test for a local .qea or .qeax file, to
 * resolve relative paths against that file's folder, and to express a target path relative to a
 * source path's directory.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using AlraNex.Packager.Configuration;

namespace AlraNex.Packager.Utils
{
    public class PathUtils
    {
        /// <summary>
        /// The match is greedy, so everything up to and including the last '--- ' is removed: 'a---
        /// b--- c.qea' becomes 'c.qea'.
        /// </summary>
        private static readonly Regex CONNECTIONSTRINGSCHEME = new Regex("(.*--- )");

        public static string MakeRelativePath(string fromPath, string toPath)
        {
            ArgumentException.ThrowIfNullOrEmpty(fromPath);
            ArgumentException.ThrowIfNullOrEmpty(toPath);
                
            var willBeUpdated = Path.GetDirectoryName(ProcessConnectionString(fromPath));
            var referenceLocation = Path.GetDirectoryName(toPath);

            // The trailing separator makes the Uri treat the last segment as a folder. Without it,
            // MakeRelativeUri would work relative to the parent folder.
            if (!willBeUpdated.EndsWith(Path.DirectorySeparatorChar.ToString()))
                willBeUpdated = string.Concat(willBeUpdated, Path.DirectorySeparatorChar);

            // fromPath and toPath may be on different drives: see the documentation below
            // Note: MakeRelativeUri doesn't work as expected for relative path roots!
            // https://learn.microsoft.com/en-us/dotnet/api/system.uri.makerelativeuri?view=net-10.0
            var absolutePathUri = new Uri(willBeUpdated);
            var relativeProjectsToRefAsUri = new Uri(referenceLocation.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            var makeMePortableAsString = Path.GetFileName(toPath);

            // Check for differing drives!!
            if (absolutePathUri.Scheme != relativeProjectsToRefAsUri.Scheme ||
                !string.Equals(Path.GetPathRoot(willBeUpdated), Path.GetPathRoot(referenceLocation), StringComparison.OrdinalIgnoreCase))
                return toPath;
  
            // Example: from C:\a\b\x.qea to C:\a\c\y.txt, the base is C:\a\b\ and the target is
            // C:\a\c\. The relative URI is ../c/, which becomes ..\c\y.txt after separator
            // conversion. Unescaping turns sequences such as %20 back into characters.
            var referencePathRelativeToProjectsAsString = Uri.UnescapeDataString(absolutePathUri.MakeRelativeUri(relativeProjectsToRefAsUri).ToString());
            if (relativeProjectsToRefAsUri.Scheme.ToUpperInvariant() == "FILE")
            {
                referencePathRelativeToProjectsAsString = referencePathRelativeToProjectsAsString.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // When both files are in the same folder, the relative URI is empty and gets the
                // .\ prefix, giving .\y.txt.
                if (!Path.IsPathRooted(referencePathRelativeToProjectsAsString) &&
                    !referencePathRelativeToProjectsAsString.StartsWith(".") &&
                    !referencePathRelativeToProjectsAsString.StartsWith(Path.DirectorySeparatorChar.ToString()))
                    referencePathRelativeToProjectsAsString = ".\\" + referencePathRelativeToProjectsAsString;
            }

            return Path.Combine(referencePathRelativeToProjectsAsString, makeMePortableAsString);
        }

        public static string GetAbsoluteRepoPath(RepositoryPath repo, string connectionString)
        {
            // Absolute repository locations are only trimmed. Relative ones go through
            // connection-string resolution and may come back empty.
            if (!repo.IsRelative)
            {
                return repo.Location.Trim();
            }

            return GetAbsolutePathFromConnectionString(repo.Location.Trim(), connectionString);
        }

        public static string GetAbsolutePathFromConnectionString(string pathPart, string connectionString)
        {
            if (Path.IsPathRooted(pathPart))
            {
                return pathPart;
            }

            // Relative paths resolve only for local file connections, against the folder of the
            // stripped connection string. Any other connection yields an empty string.
            if (IsConnectionStringLocal(connectionString))
            {
                return new DirectoryInfo(Path.Combine(Path.GetDirectoryName(ProcessConnectionString(connectionString)), pathPart)).FullName;
            }

            return String.Empty;
        }

        public static bool IsConnectionStringLocal(string connectionString)
        {
            var conn = ProcessConnectionString(connectionString);
            return conn.ToLower().EndsWith(".qea") || conn.ToLower().EndsWith(".qeax");
        }

        public static string ProcessConnectionString(string connectionString)
        {
            if (String.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }

            // remove connections string scheme, from ea-connection strings
            return CONNECTIONSTRINGSCHEME.Replace(connectionString, String.Empty);
        }
    }
}
