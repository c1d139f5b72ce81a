/*
 * AlraNexLauncher starts the installed AlraNex executable from its configured path, either for a
 * three-way merge or for a diff. RunMerge blocks until the process exits and returns its exit
 * code. StartDiff returns as soon as the process starts, and can delete a temporary folder once it
 * exits. Both methods throw an ApplicationException if the executable file is missing. In both,
 * mine is given alias B and theirs alias A.
 */
using System.Diagnostics;
using AlraNex.Configuration;
using AlraNex.EAAddin;
using AlraNex.GitIntegration;
using Microsoft.Extensions.Logging;

static class AlraNexLauncher
{
    private static readonly ILogger logger = Logging.GetLoggerFactory().CreateLogger("AlraNexRemote");
    
    internal static int RunMerge(ConflictDetails details, AlraNexMergeMode mode)
    {
        // Make sure AlraNex is actually installed on that machine
        var ltExecutable = AlraNexConfiguration.Paths.AlraNexExe;
        if (!File.Exists(ltExecutable))
        {
            throw new ApplicationException("Could not start AlraNex, since it is not installed on this system.");
        }

        string arguments;
        // Only VisualMerge adds "=visual"; every other mode gets a plain --merge.
        switch (mode)
        {
            // VisualMerge adds --merge=visual
            case AlraNexMergeMode.VisualMerge:
                // The merge result is written to the path of the original file.
                arguments = $@"--merge=visual --vcs --base=""{details.Base}"" --mine=""{details.Mine}"" --mineAlias=B --theirs=""{details.Theirs}"" --theirsAlias=A --out=""{details.Original}""";
                break;
            default:
                arguments = $@"--merge --vcs --base=""{details.Base}"" --mine=""{details.Mine}"" --mineAlias=B --theirs=""{details.Theirs}"" --theirsAlias=A --out=""{details.Original}""";
                break;
        }
            
        logger.LogInformation("Executing " + ltExecutable + " merge with arguments:\n\r\t\t" + arguments);

        var process = new Process
        {
            StartInfo =
            {
                FileName = ltExecutable,
                Arguments = arguments,
                CreateNoWindow = true
            }
        };

        process.Start();
        // The calling thread is blocked for as long as the merge tool stays open.
        process.WaitForExit();
        
        var exitCode = process.ExitCode;
        logger.LogInformation($"AlraNex exited with code: {exitCode}");
        return exitCode;
    }

    internal static void StartDiff(string localPath, string tempPath)
    {
        // An empty folder argument means nothing is deleted after the diff closes.
        StartDiffWithCleanup(localPath, tempPath, string.Empty);
    }

    internal static void StartDiffWithCleanup(string localPath, string tempPath, string tempFolder)
    {
        // Make sure AlraNex is actually installed on that machine
        var ltExecutable = AlraNexConfiguration.Paths.AlraNexExe;
        if (!File.Exists(ltExecutable))
        {
            throw new ApplicationException("Could not start AlraNex, since it is not installed on this system.");
        }

        // tempPath is passed as both base and theirs, so the tool compares the temporary copy with
        // the local file.
        var arguments = $@"--diff --vcs --base=""{tempPath}"" --mine=""{localPath}"" --mineAlias=B --theirs=""{tempPath}"" --theirsAlias=A";

        logger.LogInformation("Executing " + ltExecutable + " diff with arguments:\n\t" + arguments);

        var process = new Process
        {
            StartInfo =
            {
                FileName = ltExecutable,
                Arguments = arguments,
                CreateNoWindow = true
            },
            EnableRaisingEvents = true
        };

        // This handler runs after the process has ended, not on the caller's thread, and deletes
        // the temporary folder only if one was given.
        process.Exited += (s, e) =>
        {
            var exitCode = process.ExitCode;
            logger.LogInformation($"AlraNex exited with code: {exitCode}");
            if (!string.IsNullOrEmpty(tempFolder))
            {
                Helper.SafeDeleteDirectoryRecursively(logger, tempFolder);
            }
        };

        // Returns right after starting, without waiting, so the caller continues while the diff
        // window is open.
        process.Start();
    }
}
