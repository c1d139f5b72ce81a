/*
 * Static helpers that delete directories or files without letting errors escape, logging each
 * failure as a warning. They also rewrite relative paths to use the alternate separator.
 * GetNormalizedRelativeFilePath strips a base directory and then passes the rest to NormalizePath.
 */
using Microsoft.Extensions.Logging;

namespace AlraNex.GitIntegration;

public static class Helper
{
    public static void SafeDeleteDirectoryRecursively(ILogger logger, string directory)
    {
        try
        {
            // A blank path or a directory that does not exist is skipped, so nothing is attempted
            // or logged.
            if (!string.IsNullOrWhiteSpace(directory) && Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Error deleting directory '{0}':", directory);
        }
    }

    public static void SafeDeleteFile(ILogger logger, string fullFileName)
    {
        try
        {
            // File.Delete does nothing for a missing file, so only real errors such as locked
            // files reach the catch.
            File.Delete(fullFileName);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Error deleting file '{0}':", fullFileName);
        }
    }

    public static string NormalizePath(ILogger logger, string path)
    {
        if (Path.IsPathRooted(path))
        {
            // Rooted paths come back unchanged, so callers can receive an absolute path from this
            // method.
            logger.LogWarning("Path \"" + path + "\" is rooted. Cannot normalize path.");
            return path;
        }

        // On Windows this turns "src\a.cs" into "src/a.cs"; where both separators are '/', the
        // path is returned as is.
        return path.Replace(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }

    public static string GetNormalizedRelativeFilePath(ILogger logger, string baseDirectory, string absoluteFilePath)
    {
        // Removes every occurrence of baseDirectory, not only a leading one, and drops any
        // separator left at the start.
        var relativePath = absoluteFilePath.Replace(baseDirectory, "");
        // Trimming only when something was removed keeps an unmatched path whole. That path then
        // reaches NormalizePath still rooted and is returned unchanged with a warning.
        if (relativePath != absoluteFilePath)
        {
            relativePath = relativePath.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }
        // Example on Windows: base "C:\repo" and file "C:\repo\src\a.cs" give "\src\a.cs", then
        // "src\a.cs", then "src/a.cs".
        relativePath = NormalizePath(logger, relativePath);
        return relativePath;
    }
}
