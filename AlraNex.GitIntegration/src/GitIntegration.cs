using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace AlraNex.GitIntegration;

/// <summary>
/// Class for integration of git.exe into AlraNex.
/// </summary>
public class GitIntegration
{
    private readonly ILogger mLogger;
    private readonly ILogger mSystemLogger;
    private readonly ILogger mGitSystemLogger;
    private readonly GitExe mGitExe;
    private const int ShortIdLength = 8;
    private const string RefsRemotes = "refs/remotes/";

    /// <summary>
    /// Initializes a new instance of the <see cref="GitIntegration"/> class.
    /// </summary>
    /// <param name="loggerFactory">The instance of <see cref="ILoggerFactory"/></param>
    /// <exception cref="System.ArgumentNullException">if <paramref name="loggerFactory" /> is null.</exception>
    public GitIntegration(ILoggerFactory loggerFactory)
    {
        mGitExe = new GitExe(loggerFactory);
        mLogger = loggerFactory.CreateLogger<GitIntegration>();
        // LogGitInfo writes its summary to this logger and the next one.
        mSystemLogger = loggerFactory.CreateLogger("SystemLogger");
        mGitSystemLogger = loggerFactory.CreateLogger("GitSystemLogger");
    }

    /// <summary>
    /// Updates the local branch with the remote equivalent.
    /// </summary>
    /// <param name="repoPath">Absolute path to some file within the repository for which a pull should be performed.</param>
    /// <returns>The result of the merge operation.</returns>
    public async Task<MergeCommandStatus> PullAsync(string repoPath)
    {
        var workingDirectory = GetGitWorkingDirectory(repoPath);
        LogGitStatus(workingDirectory);
        mLogger.LogDebug("git repository path: '{path}'", workingDirectory);
        mLogger.LogDebug("git pull comprises a git fetch followed by a git merge)");

        // Merge does not fetch, so the fetch has to come first; otherwise the merge would use the
        // remote-tracking refs of the last fetch.
        var fetchStatus = await FetchAsync(workingDirectory);
        if (fetchStatus.ExitCode != 0)
        {
            // The fetch output is kept as the inner GitExeException.
            throw new Exceptions.PullException("Fetch failed.", new Exceptions.GitExeException(fetchStatus.Output));
        }

        var mergeStatus = Merge(workingDirectory);
        return mergeStatus;
    }

    // =========================================================================================================
    // Git Status
    // =========================================================================================================
    /// <summary>
    /// Logs git status.
    /// </summary>
    /// <param name="repoPath">The path to a file in the wanted repository. <see cref="GetGitWorkingDirectory"/> will find the working directory for given path.</param>
    public void LogGitStatus(string repoPath)
    {
        // git status --branch --porcelain
        if (IsValidGitRepository(repoPath))
        {
            var workingDirectory = GetGitWorkingDirectory(repoPath);
            _ = mGitExe.RunCommand(workingDirectory, "status --porcelain --branch");
        }
    }

    /// <summary>
    /// Gets the git status from working copy.
    /// </summary>
    /// <param name="repoPath">The repo path.</param>
    /// <returns>The current status of the repository.</returns>
    /// <exception cref="Exceptions.GitExeException">Can't get status of non-git repository.</exception>
    public GitCommandStatus GetGitStatus(string repoPath)
    {
        if (IsValidGitRepository(repoPath))
        {
            var workingDirectory = GetGitWorkingDirectory(repoPath);
            return mGitExe.RunCommand(workingDirectory, "status");
        }

        throw new Exceptions.GitExeException("Can't get status of non-git repository.");
    }

    // =========================================================================================================
    // Merge
    // =========================================================================================================
    /// <summary>
    /// Merges the remote counterpart of the current branch into the current branch (git merge --ff).
    /// Because this is intended to be used as part of Pull it should not perform a fetch first.
    /// If a merge is not possible because there are conflicts, the merge status is <see cref="MergeStatus.Conflicts"/>.
    /// </summary>
    /// <param name="gitWorkingDirectory">The path to a file in the directory of the wanted repository.</param>
    /// <returns>The result of the merge operation.</returns>
    /// <exception cref="Exceptions.NoRemoteException">When no remote is configured for the repository.</exception>
    internal MergeCommandStatus Merge(string gitWorkingDirectory)
    {
        // Any configured remote is enough here; its name becomes the prefix of the merge target.
        var remoteName = GetRemoteName(gitWorkingDirectory);
        if (remoteName is null)
        {
            throw new Exceptions.NoRemoteException("Error: No remote configured for local repository '{0}'.", gitWorkingDirectory);
        }

        var currentBranch = GetCurrentBranch(gitWorkingDirectory);
        var remoteBranchCanonicalName = remoteName + "/" + currentBranch.Name;

        // --ff fast-forwards when possible and creates a merge commit otherwise. The target is
        // remote/branch, e.g. origin/main.
        var mergeStatus = mGitExe.RunCommand(gitWorkingDirectory, "merge --ff " + remoteBranchCanonicalName);
        if (mergeStatus.ExitCode != 0)
        {
            // Conflicts are detected from the text of git's output, not from the exit code alone.
            if (mergeStatus.Output.Contains(GitOutputString.Contained.Conflict))
            {
                mLogger.LogDebug("merge conflict detected");
                return new MergeCommandStatus(MergeStatus.Conflicts, mergeStatus.Output);
            }

            return new MergeCommandStatus(MergeStatus.Error, mergeStatus.Output);
        }

        // Every successful exit is reported as UpToDate, also when commits were merged.
        return new MergeCommandStatus(MergeStatus.UpToDate, mergeStatus.Output);
    }

    // =========================================================================================================
    // Commit
    // =========================================================================================================
    /// <summary>
    /// Commits the changes of a single file using git add and commit.
    /// </summary>
    /// <param name="file">Information about file with changes which should be committed.</param>
    /// <param name="message">Commit message.</param>
    /// <exception cref="ArgumentException"><paramref name="message"/> must not be null, empty or white space.</exception>
    /// <exception cref="ArgumentNullException"><paramref name="file"/> must not be null.</exception>
    /// <exception cref="System.IO.FileNotFoundException"><paramref name="file"/> must exist.</exception>
    /// <exception cref="Exceptions.CommitException">Thrown in case of problems while committing.</exception>
    public void Commit(System.IO.FileInfo file, string message)
    {
        Ensure.ArgumentExistingFile(file, nameof(file));
        ArgumentException.ThrowIfNullOrWhiteSpace(message);

        var gitWorkingDirectory = GetGitWorkingDirectory(file.DirectoryName!);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, file.FullName);
        mLogger.LogDebug("Working directory of repo: '{path}'", gitWorkingDirectory);
        mLogger.LogDebug("Committing changes of file: '{file}'", relativeFilePath);
        mLogger.LogDebug("Commit message: '{message}' ", message);

        // The conflict check must come before staging, because git add on a conflicted file marks
        // it resolved.
        if (IsFileConflicted(file.FullName))
        {
            throw new Exceptions.CommitException("File '"
                                                 + file.FullName
                                                 + "' is conflicted. Unable to commit.");
        }

        // Staging is skipped when the file has no pending change; the check below then still
        // requires it to be the only staged entry.
        if (NeedsToBeStaged(file))
        {
            _ = mGitExe.RunCommand(gitWorkingDirectory, $"add \"{file.FullName}\"");
        }

        // Compare staged changes to expectations: there must be exactly one file staged
        var stagedFiles = GetStagedFiles(gitWorkingDirectory);

        // Exactly one staged entry is required, so no other staged file can slip into this commit.
        if (stagedFiles.Count == 0)
        {
            throw new Exceptions.NoFileStagedException("Commit aborted. No file staged.");
        }

        if (stagedFiles.Count > 1)
        {
            throw new Exceptions.CommitException("Commit aborted. Other files are already staged.");
        }

        // A modified entry is preferred over an added one; with a single staged entry this rejects
        // statuses such as deleted or renamed.
        var myStagedInfo = stagedFiles.FirstOrDefault(fi => fi.Status == GitFileInfo.GitStatus.Modified);
        myStagedInfo ??= stagedFiles.FirstOrDefault(fi => fi.Status == GitFileInfo.GitStatus.Added);

        if (myStagedInfo is null)
        {
            throw new Exceptions.CommitException("Commit aborted. No new or modified files staged.");
        }

        if (IsEscaped(relativeFilePath))
        {
            relativeFilePath = UnescapePath(relativeFilePath);
        }

        if (Path.GetFullPath(UnescapePath(myStagedInfo.Path)) != Path.GetFullPath(relativeFilePath))
        {
            throw new Exceptions.CommitException($"Commit aborted. Staged file '{myStagedInfo.Path}' is different from provided file '{relativeFilePath}'.");
        }

        InternalCommit(gitWorkingDirectory, message);
    }

    /// <summary>
    /// Unescapes the percent-encoded characters of the given path.
    /// </summary>
    /// <param name="path">The path to unescape.</param>
    /// <returns>The unescaped path.</returns>
    public string UnescapePath(string path)
    {
        // Example: a%20b.qeax becomes "a b.qeax".
        return System.Uri.UnescapeDataString(path);
    }

    /// <summary>
    /// Checks if path contains at least one escaped character.
    /// </summary>
    /// <param name="path">Relative path</param>
    /// <returns>True when path contains at least one escaped character.</returns>
    public bool IsEscaped(string path)
    {
        const string? regEx = @"%[0-9A-Fa-f]{2}";
        // Example: a%20b.qeax matches, 100%.qeax does not.
        var isEscaped = Regex.IsMatch(path, regEx);
        return isEscaped;
    }

    /// <summary>
    /// Gets the commit ID of HEAD.
    /// </summary>
    /// <param name="repoPath">The absolute path to a file in the wanted git repository.</param>
    /// <returns>SHA hash of Commit ID.</returns>
    public string? GetCurrentCommitId(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var commitId = GetOnlyCommit(gitWorkingDirectory, "%H");
        return commitId;
    }

    /// <summary>
    /// Gets the first commit information of the repo; author name, author email, timestamp, commit message
    /// </summary>
    /// <param name="repoPath">The absolute path to a file in the wanted git repository.</param>
    /// <returns>Information summary of the first commit.</returns>
    public string? GetFirstCommitInfo(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, "rev-list --count HEAD");

        // int.TryParse accepts surrounding whitespace, so a trailing newline in git's output does
        // not matter.
        if (gitStatus?.ExitCode == 0 && !string.IsNullOrWhiteSpace(gitStatus.Output) && int.TryParse(gitStatus.Output, out var commitsCount))
        {
            // log lists newest first, so skipping count minus one leaves the last entry; e.g. with
            // 5 commits, --skip 4. With a single commit no --skip is added.
            return GetOnlyCommit(gitWorkingDirectory, skip: commitsCount - 1);
        }

        throw new Exceptions.GitExeException("Couldn't get status of first commit.");
    }

    /// <summary>
    /// Gets the last commit information of the repo; author name, author email, timestamp, commit message.
    /// "Last" might refer to the first parent in history.
    /// </summary>
    /// <param name="repoPath">The absolute path to a file in the wanted git repository.</param>
    /// <returns>Information summary of the last commit.</returns>
    public string? GetCurrentCommitInfo(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        return GetOnlyCommit(gitWorkingDirectory);
    }

    /// <summary>
    /// Gets the only commit (the last commit).
    /// </summary>
    /// <param name="gitWorkingDirectory">The work tree represented by the changes of the index (staging area) that have not yet been committed.</param>
    /// <param name="format">git log output format, if empty will use the default log output format</param>
    /// <param name="skip">Number of commits to skip</param>
    /// <returns>Single commit, or null when the current branch has no commits yet.</returns>
    private string? GetOnlyCommit(string gitWorkingDirectory, string format = "", int skip = 0)
    {
        // --skip is applied before --max-count, so the single entry shown is the one after the
        // skipped ones.
        var command = "log --max-count=1";
        if (!string.IsNullOrWhiteSpace(format))
        {
            command += " --format=" + format;
        }
        if (skip > 0) command += $" --skip {skip}";

        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, command);
        if (gitStatus.ExitCode != 0)
        {
            // An unborn branch gives null, while a successful empty output gives an empty string.
            if (gitStatus.Output.EndsWith(" does not have any commits yet"))
            {
                mLogger.LogInformation("Your current branch does not have any commits yet");
                return null;
            }

            LogCommandNitPositive(gitStatus, "Could not get remotes from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        if (!string.IsNullOrWhiteSpace(gitStatus.Output))
        {
            return gitStatus.Output;
        }

        return "";
    }

    /// <summary>
    /// Gets the file path of the original file when working directory is on the original commit.
    /// </summary>
    /// <param name="repoPath">The absolute path to a file in the wanted git repository.</param>
    /// <param name="originalFilePath">The original working file path.</param>
    /// <param name="originalCommitId">The original commit id refer by the original working file path.</param>
    /// <returns>The current file path of the original file; otherwise, <see cref="string.Empty"/> if the file deleted.</returns>
    public string? GetCurrentFilePath(string repoPath, string? originalFilePath, string? originalCommitId)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var originalFileRelativePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, originalFilePath);
        // The range <id>..HEAD lists the commits after the original commit up to HEAD, newest
        // first. --find-renames=2 reads 2 as 0.2, so a delete/add pair that is at least 20%
        // similar is reported as one rename.
        var log = mGitExe.RunCommand(gitWorkingDirectory, "log --name-status --pretty=oneline --find-renames=2 " + originalCommitId + "..HEAD");
        if (log.ExitCode != 0)
        {
            LogCommandNitPositive(log, "Could not get log from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // With --pretty=oneline, commit lines start with a lowercase hex id, so the uppercase R
        // and D prefixes keep only the rename and delete status lines.
        var renames = log.OutputLines.Where(line => line.StartsWith("R") || line.StartsWith("D"));

        // The lines are walked from oldest to newest so that chained renames carry over: a.qeax
        // renamed to b.qeax and later to c.qeax ends at c.qeax.
        foreach (var rename in renames.Reverse())
        {
            // Matching is exact string comparison against paths as git prints them, relative to
            // the repository root, so the normalized relative path must be in the same form.
            if (rename == "D\t" + originalFileRelativePath)
            {
                return string.Empty;
            }

            // A rename line holds R<score>, the old path and the new path, separated by tabs, e.g.
            // R087\told.qeax\tnew.qeax.
            var v = rename.Split('\t');
            if (v.Length > 2 && v[1] == originalFileRelativePath)
            {
                originalFileRelativePath = v[2];
            }
        }

        // A file that was never renamed or deleted comes back as its original path, made absolute.
        return Path.GetFullPath(Path.Combine(gitWorkingDirectory, originalFileRelativePath));
    }

    /// <summary>
    /// Checks if the file has changes that need to be staged.
    /// </summary>
    /// <param name="file">The file info.</param>
    /// <returns>True when the file is untracked, added, deleted or modified.</returns>
    public bool NeedsToBeStaged(System.IO.FileInfo file)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(file.FullName);
        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, $"status --porcelain \"{file.FullName}\"");
        if (gitStatus.ExitCode != 0)
        {
            LogCommandNitPositive(gitStatus, "Could not get remotes from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // Empty output means git reports no change for the file: it is clean, or ignored, since
        // --ignored is not passed.
        if (gitStatus.Output == "")
        {
            return false;
        }

        // Retrieve first and second component of status output for given file
        var status1 = gitStatus.Output.Substring(0, 1);
        // Porcelain output starts with two status columns, X for the index and Y for the working
        // tree, e.g. " M" for changed but not staged and "??" for untracked.
        var status2 = gitStatus.Output.Substring(1, 1);

        foreach (var status in new string[] { status1, status2 })
        {
            // The enum values are the status characters themselves, so the character casts
            // directly. An unknown character casts without error and matches no case.
            switch ((GitFileInfo.GitStatus)status.ElementAt(0))
            {
                case GitFileInfo.GitStatus.Untracked:
                case GitFileInfo.GitStatus.Added:
                case GitFileInfo.GitStatus.Deleted:
                case GitFileInfo.GitStatus.Modified:
                    return true;
            }
        }

        // Renamed, copied, type-changed and unmerged entries return false.
        return false;
    }

    /// <summary>
    /// Checks if the path exists in the specified branch.
    /// </summary>
    /// <param name="filePath">Absolute file path</param>
    /// <param name="branch">Branch name in local or canonical representation.</param>
    /// <returns>True when the path exists in specified branch.</returns>
    public bool FileExistsInBranch(string filePath, Branch branch)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);
        // cat-file -e prints nothing and exits 0 only when the object exists. The path after the
        // colon is relative to the repository root.
        var gitStatus = mGitExe.RunShellCommand(gitWorkingDirectory, $"cat-file -e \"{branch.CanonicalName}:{relativeFilePath}\"");
        return gitStatus?.ExitCode == 0;
    }

    /// <summary>
    /// Commits the changes of a single file given by its path.
    /// </summary>
    /// <param name="filePath">The path of the file</param>
    /// <param name="message">The commit message</param>
    /// <exception cref="ArgumentException"><paramref name="message"/> must not be null, empty or white space.</exception>
    /// <exception cref="ArgumentException"><paramref name="filePath"/> must not be null, empty or white space.</exception>
    /// <exception cref="Exceptions.CommitException">Throws when <paramref name="filePath"/> is not an existing file.</exception>
    public void Commit(string filePath, string message)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(message);
        ArgumentException.ThrowIfNullOrWhiteSpace(filePath);

        // File.Exists is false for directories, so a directory path ends in CommitException.
        if (File.Exists(filePath))
        {
            Commit(new System.IO.FileInfo(filePath), message);
        }
        else
        {
            throw new Exceptions.CommitException("Committing changes of directory not supported. Only commit of single file allowed.");
        }
    }

    /// <summary>
    /// Committing the changes file.
    /// </summary>
    /// <param name="gitWorkingDirectory">The working directory.</param>
    /// <param name="message">The message.</param>
    /// <exception cref="Exceptions.CommitException">Thrown when committing fails.</exception>
    private void InternalCommit(string gitWorkingDirectory, string message)
    {
        // WARNING: only ask for commit ID after staging.
        try
        {
            // On an unborn branch this id is null, which makes the debug logging use git show for
            // the root commit instead of a diff.
            var commitIdBeforeCommit = GetCurrentCommitId(gitWorkingDirectory);
            // The two replacements quote the message as one double-quoted command-line argument.
            // Each quote becomes \" and any backslashes directly before it are doubled so they
            // stay literal; e.g. say "hi" turns into say \"hi\", and a\"b turns into a\\\"b.
            var commitMessage = Regex.Replace(message, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled because the closing quote is appended right after
            // them. Left single, dir\ would end in \" and the closing quote would be read as part
            // of the message. Example: dir\ becomes dir\\.
            commitMessage = Regex.Replace(commitMessage, @"(\\+)\z", "$1$1");
            var gitCommit = mGitExe.RunCommand(gitWorkingDirectory, "commit -m \"" + commitMessage + "\"");
            if (gitCommit.ExitCode != 0)
            {
                throw new Exception(gitCommit.Output);
            }

            // The before/after comparison only feeds debug logging; its failures are swallowed, so
            // a successful commit is never reported as failed because of it.
            if (mLogger.IsEnabled(LogLevel.Debug))
            {
                // perform this exercise only if debug is enabled
                try
                {
                    var newCommitId = GetCurrentCommitId(gitWorkingDirectory);
                    ShowChangedFilesInActualCommit(gitWorkingDirectory, commitIdBeforeCommit, newCommitId);
                }
                catch (Exception ex)
                {
                    // this IS optional
                    mLogger.LogDebug("Error logging commit details: {message}", ex.Message);
                }
            }
        }
        catch (Exception ex)
        {
            mLogger.LogError(ex, "Exception committing changes to git repository '{gitDir}'.", gitWorkingDirectory);
            // Any failure, including the non-zero exit above, is rethrown as CommitException with
            // the original as inner exception.
            throw new Exceptions.CommitException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Logs the changed files during the commit.
    /// </summary>
    /// <param name="gitWorkingDirectory">The working directory.</param>
    /// <param name="commitIdBeforeCommit">The commit identifier before commit.</param>
    /// <param name="commitIdAfterCommit">The commit identifier after commit.</param>
    private void ShowChangedFilesInActualCommit(string gitWorkingDirectory, string? commitIdBeforeCommit, string? commitIdAfterCommit)
    {
        // diff needs two commits, so for the first commit of a branch show lists its files
        // instead. --pretty="format:" suppresses the commit header, leaving only the name-status
        // lines.
        var gitShowNameOnly = string.IsNullOrEmpty(commitIdBeforeCommit)
            ? "show --name-status --pretty=\"format:\" " + commitIdAfterCommit
            : "diff --name-status " + commitIdBeforeCommit + " " + commitIdAfterCommit;

        var gitCommitDetails = mGitExe.RunCommand(gitWorkingDirectory, gitShowNameOnly);
        if (gitCommitDetails.ExitCode != 0)
        {
            throw new Exception(gitCommitDetails.Output);
        }

        mLogger.LogDebug("Committed changes: " + gitCommitDetails.Output);
    }

    #region Git File Status
    /// <summary>
    /// Gets the status of the local file and remote file from git.
    /// </summary>
    /// <param name="originalFilePath">The original file path.</param>
    /// <param name="mineFilePath">File path to current local copy of pulled file.</param>
    /// <param name="mineFileRevision">The commit hash of the current file to be merged.</param>
    /// <param name="theirsFilePath">File path to current copy of pulled and to be merged file.</param>
    /// <param name="theirsFileRevision">The commit hash of other file to be merged.</param>
    /// <returns>The result status of the file.</returns>
    public GitFileStatus GetGitFileStatus(string originalFilePath, string mineFilePath, string mineFileRevision, string theirsFilePath, string theirsFileRevision)
    {
        try
        {
            var mine = new System.IO.FileInfo(mineFilePath);
            var theirs = new System.IO.FileInfo(theirsFilePath);

            // An empty file on one side marks that side as deleted. When both files are missing or
            // empty the result is NotDefined.
            if ((mine.Exists && mine.Length > 0) || (theirs.Exists && theirs.Length > 0))
            {
                // After all "Delete vs Modify" is considered as being modified.
                // Therefore, test for modification comes first.

                // If theirs is empty this means that the file was deleted remotely.
                if (theirs is { Exists: true, Length: 0 })
                {
                    // For a remote deletion the result is Added when the mine revision added the
                    // file, otherwise NotDefined.
                    return IsFileModified(originalFilePath, mineFileRevision, "A")
                        ? new GitFileStatus(GitFileStatus.GitStatus.Added)
                        : new GitFileStatus(GitFileStatus.GitStatus.NotDefined);
                }

                // If mine is empty this means that the file was deleted locally.
                if (mine is { Exists: true, Length: 0 })
                {
                    string theirsRevision = theirsFileRevision;

                    // On temp folder context, the 'theirsFileRevision' must be found manually.
                    if (mine.DirectoryName == AlraNex.Configuration.Shared.SharedConfiguration.Paths.TortoiseGitTempFilesPath)
                    {
                        // Without fileHistoryOnly this is the log of the whole repository, newest
                        // first. First throws when no entry has theirsRevision, and ElementAt
                        // throws when the match is the newest entry; the catch below turns both
                        // into NotDefined.
                        var logs = GetRevisionLog(originalFilePath).ToList();

                        var mineRevision = logs.Where(s => s.Sha == theirsRevision)
                            .First();

                        // Gets the previous commit.
                        var theirsRevisionForDeletion = logs.ElementAt(logs.IndexOf(mineRevision) - 1);

                        if (mineRevision != null && theirsRevisionForDeletion != null)
                        {
                            // Index minus one in a newest-first list is the next newer commit.
                            theirsRevision = theirsRevisionForDeletion.Sha;
                        }
                    }

                    // After all "Modify vs Delete" is considered as being deleted.
                    return IsFileModified(originalFilePath, theirsRevision, "D")
                        ? new GitFileStatus(GitFileStatus.GitStatus.Deleted)
                        : new GitFileStatus(GitFileStatus.GitStatus.NotDefined);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception is logged as a warning and ends in NotDefined.
            mLogger.LogWarning(ex, ex.Message);
        }

        // Default return.
        return new GitFileStatus(GitFileStatus.GitStatus.NotDefined);
    }

    /// <summary>
    /// Checks whether the file is listed in the given commit with the given diff filter.
    /// </summary>
    /// <param name="filePath">The path of the file to be checked.</param>
    /// <param name="sha1">The commit hash to be inspected.</param>
    /// <param name="diffFilter">Diff filter, e.g. A for added or D for deleted.</param>
    /// <returns>True when the file is listed.</returns>
    private bool IsFileModified(string filePath, string sha1, string diffFilter = "")
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var relativeFilePath = Path.GetRelativePath(gitWorkingDirectory, filePath).Replace(Path.DirectorySeparatorChar, '/');
        // --diff-filter restricts the listed files to those with that status in the commit; A
        // lists only files the commit added, D only files it deleted.
        var gitParameters = $"show --name-status --diff-filter={diffFilter} {sha1}";

        var output = mGitExe.RunCommand(gitWorkingDirectory, gitParameters).Output;
        // This is a substring search over the whole show output, which also holds the commit
        // header and message.
        if (output.Contains(relativeFilePath))
        {
            return true;
        }

        return false;
    }
    #endregion

    #region Discard Changes

    /// <summary>
    /// Discards changes of a single file using 'git checkout -- {filename}'.
    /// </summary>
    /// <param name="filePath">Absolute path to the file.</param>
    /// <returns>The result of [git checkout -- {filename}] command.</returns>
    public GitCommandStatus DiscardChanges(string filePath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);
        // -- marks what follows as a path, so a file named like a branch is not read as one.
        return mGitExe.RunCommand(gitWorkingDirectory, "checkout -- \"" + relativeFilePath + "\"");
    }

    /// <summary>
    /// Use this to remove staged and unstaged changes. Untracked files won't be removed.
    /// 'git reset --hard &lt;sha1-commit-id&gt;' will reset all files in Git repository at the specified commit ID.
    /// 'git reset --hard' and 'git reset --merge' will clear unresolved merge conflicts.
    /// </summary>
    /// <param name="filePath">Path of repository or any file within.</param>
    /// <returns>The result of Git reset.</returns>
    public GitCommandStatus ResetChangesHard(string filePath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var currentCommitId = GetCurrentCommitId(gitWorkingDirectory);
        // Resets index and tracked working-tree files to the current HEAD and clears an unfinished
        // merge; untracked files stay.
        return mGitExe.RunCommand(gitWorkingDirectory, $"reset --hard \"{currentCommitId}\"");
    }
    #endregion


    /// <summary>
    /// Gets a value indicating whether the specified absolute file path is a modified (changes are not yet stage for being committed).
    /// </summary>
    /// <param name="absoluteFilePath">The absolute path and file name.</param>
    /// <returns>true if file is modified, otherwise false.</returns>
    public bool IsModified(string? absoluteFilePath)
    {
        if (!string.IsNullOrWhiteSpace(absoluteFilePath))
        {
            try
            {
                var gitWorkingDirectory = GetGitWorkingDirectory(absoluteFilePath);
                var filePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, absoluteFilePath);
                var gitResult = mGitExe.RunCommand(gitWorkingDirectory, $"status --porcelain \"{filePath}\"");
                // Trim removes a leading space, so " M file" (changed, not staged), "M  file"
                // (staged) and "MM file" (staged, then changed again) all match.
                return gitResult.ExitCode == 0 && !string.IsNullOrWhiteSpace(gitResult.Output) && gitResult.Output.Trim().StartsWith("M", StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception ex)
            {
                mLogger.LogWarning(ex, ex.Message);
            }
        }

        return false;
    }

    /// <summary>
    /// Gets the upstream branch of the given repo.
    /// </summary>
    /// <param name="gitWorkingDirectory">Absolute path to git working directory.</param>
    /// <returns>The upstream branch if any, otherwise null.</returns>
    private string? GetUpstreamBranch(string gitWorkingDirectory)
    {
        string? upstream = null;

        // --branch            show branch information
        // --porcelain=v2      machine-readable output
        var gitResult = mGitExe.RunCommand(gitWorkingDirectory, "status --branch --porcelain=v2");
        if ((gitResult.ExitCode == 0) && (gitResult.Output != ""))
        {
            // get upstream tracking branch. Example:
            // "# branch.upstream origin/master"
            upstream = gitResult.OutputLines.FirstOrDefault(line => line.StartsWith("# branch.upstream "))?.Substring("# branch.upstream ".Length).Trim();
        }

        return upstream;
    }

    /// <summary>
    /// Pushes all commits of the branch against which the commit was made to the remote repository.
    /// </summary>
    /// <param name="repoPath">Absolute path to some file within the repository to be pushed</param>
    /// <returns>Result of git push operation.</returns>
    public GitCommandStatus Push(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        LogGitStatus(gitWorkingDirectory);

        // This runs before the try, so NoRemoteException reaches the caller unwrapped; failures
        // inside the try become PushException.
        var remoteName = GetRemoteName(repoPath);
        if (remoteName is null)
        {
            throw new Exceptions.NoRemoteException("Error: No remote configured for local repository '{0}'.", gitWorkingDirectory);
        }

        Branch? currentBranch = null;
        string? upstream = null;
        try
        {
            // Without an upstream, the branch is first pointed at origin/<branch>. When that
            // remote branch does not exist yet, push --set-upstream both creates it and records it
            // as upstream.
            var setUpstream = false;
            GitCommandStatus? gitResult = null;
            currentBranch = GetCurrentBranch(gitWorkingDirectory);
            upstream = GetUpstreamBranch(gitWorkingDirectory);
            if (string.IsNullOrEmpty(upstream))
            {
                mLogger.LogInformation($"No remote upsteam set for branch '{currentBranch.Name}'. Setting upstream to '{currentBranch.CanonicalName}'.");
                gitResult = mGitExe.RunCommand(gitWorkingDirectory, "branch --set-upstream-to=origin/" + currentBranch.DisplayName);
                // The upstream commands always use the remote named origin, whatever name
                // GetRemoteName returned.
                if (gitResult.ExitCode > 0 && gitResult.Output.Contains("the requested upstream branch 'origin/" + currentBranch.DisplayName + "' does not exist"))
                {
                    setUpstream = true;

                    var command = "push --set-upstream origin " + currentBranch.DisplayName;
                    mLogger.LogDebug($"Push branch failed. Trying this instead: {command}");

                    // pushes the branch to the remote and sets it as upstream
                    gitResult = mGitExe.RunCommand(gitWorkingDirectory, command);
                }

                if (gitResult.ExitCode != 0)
                {
                    throw new Exception("Unable to set upstream: " + gitResult.Output);
                }

                // get new upstream
                upstream = GetUpstreamBranch(gitWorkingDirectory);
            }

            // If we use the --set-upstream parameter, the upsteam is already pushed
            return setUpstream ? gitResult : mGitExe.RunCommand(gitWorkingDirectory, "push --porcelain");
        }
        catch (Exception ex)
        {
            mLogger.LogError(ex, $"Error pushing branch '{currentBranch?.Name}' to git remote '{upstream}.");
            throw new Exceptions.PushException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Add a single file to the Git repository.
    /// </summary>
    /// <param name="filePath">The absolute path to the file to be added to the Git repository.</param>
    /// <returns>true if success.</returns>
    public bool Add(string filePath)
    {
        Ensure.ArgumentExistingFile(filePath, nameof(filePath));
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);

        mLogger.LogDebug("git repository path: '{path}'", gitWorkingDirectory);
        mLogger.LogDebug("file within the working directory: '{path}'", relativeFilePath);

        try
        {
            // -f also stages files matched by ignore rules.
            var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, $"add -f \"{relativeFilePath}\"");
            if (gitStatus.ExitCode != 0)
            {
                LogCommandNitPositive(gitStatus, $"Could not add file '{filePath}' to git repository.");
                return false;
            }
        }
        catch (Exception ex)
        {
            mLogger.LogError(ex, "Error adding file '{filePath}' to git repository.", filePath);

            return false;
        }

        return true;
    }

    /// <summary>
    /// Delete a single file to the Git repository.
    /// </summary>
    /// <param name="filePath">The absolute path to the file to be deleted in the Git repository.</param>
    /// <returns>true if success.</returns>
    public bool Delete(string filePath)
    {
        var target = Path.GetFullPath(filePath);
        var gitWorkingDirectory = GetGitWorkingDirectory(target);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, target);

        mLogger.LogDebug("git repository path: '{path}'", gitWorkingDirectory);
        mLogger.LogDebug("file within the working directory: '{path}'", relativeFilePath);

        try
        {
            // git rm -f removes the file from index and disk, even with local changes.
            var gitResults = mGitExe.RunCommand(gitWorkingDirectory, $"rm -f \"{target}\"");
            if (gitResults.ExitCode != 0)
            {
                // git rm does not know untracked files, so such a file is deleted from disk
                // directly; a file that does not exist raises ArgumentException.
                if (gitResults.Output.EndsWith("' did not match any files"))
                {
                    if (File.Exists(target))
                    {
                        File.Delete(target);
                    }
                    else
                    {
                        throw new System.ArgumentException("File does not exist.", target);
                    }
                }
                else
                {
                    LogCommandNitPositive(gitResults, "Could not get remotes from git repository.");
                    throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
                }
            }
        }
        catch (ArgumentException)
        {
            // This catch must stay ahead of the general one; otherwise the missing-file
            // ArgumentException would be turned into a false result.
            throw;
        }
        catch (Exception ex)
        {
            mLogger.LogError(ex, "Error deleting file '{filePath}' from git repository.", target);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checks if the repository is in this state.
    /// </summary>
    /// <param name="repoPath">Path to any file within the repository.</param>
    /// <returns>True when current state is detached head.</returns>
    public bool HasDetachedHead(string repoPath)
    {
        if (string.IsNullOrEmpty(repoPath))
        {
            return false;
        }

        try
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var gitAdd = mGitExe.RunCommand(gitWorkingDirectory, "branch --show-current");

            // --show-current prints nothing when HEAD is detached, so exit code 0 with empty
            // output means detached.
            return gitAdd.ExitCode == 0 && string.IsNullOrWhiteSpace(gitAdd.Output);
        }
        catch (Exception ex)
        {
            mLogger.LogDebug("{message}", ex.Message);
        }

        // HasDetachedHead returns false not only because it really isn't detached, but because the operation
        // to determine if it is detached has failed.

        return false;
    }

    /// <summary>
    /// Checks if path is a valid git repository.
    /// </summary>
    /// <param name="repoPath">Path of a file or directory.</param>
    /// <returns>True when file is in a Git repository.</returns>
    public bool IsValidGitRepository(string repoPath)
    {
        if (string.IsNullOrEmpty(repoPath))
        {
            return false;
        }

        var isFile = File.Exists(repoPath);

        // Checks if file or path exists on the system.
        if (!isFile && !Directory.Exists(repoPath))
        {
            return false;
        }

        try
        {
            var repoWorkingDirector = repoPath;
            // git runs in a directory, so a file is replaced by the directory containing it.
            if (isFile)
            {
                // git doesn't know files, only path of files.
                if (Path.GetDirectoryName(repoPath) is not { } directoryName)
                {
                    return false;
                }

                repoWorkingDirector = directoryName;
            }
            // 'git rev-parse' returns exit code zero if the Path is attach to a git repository.
            // Path can be folder or file.
            var gitStatus = mGitExe.RunCommand(repoWorkingDirector, "rev-parse");

            var result = gitStatus.ExitCode == 0;
            mLogger.LogTrace($"Path '{repoPath}' is git repo: '{result}'");
            return result;
        }
        catch (Exception ex)
        {
            mLogger.LogDebug("{message}", ex.Message);

            return false;
        }
    }

    /// <summary>
    /// Checks whether git is available by running the git version command.
    /// </summary>
    /// <returns>True if git is available.</returns>
    public bool IsGitAvailable()
    {
        // Run git command 'git version'
        // code = 0 if OK
        // output = "git version x.y.z-"
        try
        {
            // git version needs no repository. Only GitNotFoundException is caught here; other
            // exceptions propagate.
            var gitResult = mGitExe.RunCommand("", "version");

            // exit code 0 and output not empty is OK
            if (gitResult.ExitCode == 0
                && !string.IsNullOrWhiteSpace(gitResult.Output))
            {
                return true;
            }
        }
        catch (Exceptions.GitNotFoundException ex)
        {
            mLogger.LogWarning(ex.Message);
        }

        return false;
    }

    /// <summary>
    /// Finds the directory containing files managed by git.
    /// </summary>
    /// <param name="path">Absolute path of a file or directory used as a starting point to find the git workspace. Must not be null or empty.</param>
    /// <returns>path of the found workspace</returns>
    public string GetGitWorkingDirectory(string path)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(path);

        if (!Path.IsPathRooted(path))
        {
            throw new InvalidOperationException("Can't get git working dir of non-rooted path.");
        }

        // get directory above the directory if path is not a directory
        var target = Directory.Exists(path) ? path : Path.GetDirectoryName(path);

        var gitStatus = mGitExe.RunCommand(target, "rev-parse --show-toplevel");
        if (gitStatus.ExitCode != 0)
        {
            LogCommandNitPositive(gitStatus, "Could not get remotes from git repository.");

            // The message is matched exactly; any other failure becomes a GitExeException.
            if (gitStatus.Output == GitOutputString.Exact.NoValidGitRepository)
            {
                throw new InvalidOperationException("Path " + path + " does not belong to a valid git repository.");
            }

            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // --show-toplevel prints forward slashes even on Windows; they are turned into the
        // platform separator and one separator is appended. Example: C:/work/repo becomes
        // C:\work\repo\. Callers compare and combine paths with this trailing separator.
        return gitStatus.OutputLines.FirstOrDefault()?
            .Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar)
            + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Get the number of staged changes.
    /// </summary>
    /// <returns>The number of staged changes.</returns>
    /// <param name="repoPath">Absolute path of a repository or a file or directory within.</param>
    public int GetChangesInIndex(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var stagedFiles = GetStagedFiles(gitWorkingDirectory);
        return stagedFiles.Count;
    }

    /// <summary>
    /// Gets the staged files.
    /// </summary>
    /// <param name="gitWorkingDirectory">The git working directory.</param>
    /// <returns>List of staged files as <see cref="GitFileInfo"/></returns>
    private List<GitFileInfo> GetStagedFiles(string gitWorkingDirectory)
    {
        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, "diff --staged --name-status");
        if (gitStatus.ExitCode != 0)
        {
            LogCommandNitPositive(gitStatus, "Could not get staged changes from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // Each line is status letter, tab, path, e.g. "M\tmodels/a.qeax"; Substring(2) drops the
        // letter and the tab. Lines starting with hint are skipped. A status letter unknown to
        // GitFileInfo throws GitExeException.
        return gitStatus.OutputLines
                         .Where(line => line.StartsWith("hint", StringComparison.OrdinalIgnoreCase) is false)
                         .Select(line => new GitFileInfo(line.Substring(2), line[0])).ToList();
    }

    /// <summary>
    /// Gets the number of unstaged changes.
    /// </summary>
    /// <returns>The number of unstaged changes.</returns>
    /// <param name="repoPath">Absolute path of a repository or a file or directory within.</param>
    public int GetChangesInWorkingTree(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);

        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, "diff --name-status");
        if (gitStatus.ExitCode != 0)
        {
            LogCommandNitPositive(gitStatus, "Could not get unstaged changes from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // One line per tracked file with unstaged changes; untracked files are not counted.
        return gitStatus.OutputLines.Count();
    }

    /// <summary>
    /// Gets the file path of all paths with unmerged changes (conflicts).
    /// </summary>
    /// <param name="gitWorkingDirectory">The git working directory.</param>
    /// <returns>List of conflicted file relative paths.</returns>
    private IEnumerable<string> GetConflicts(string gitWorkingDirectory)
    {
        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, "diff --name-status --diff-filter=U");
        if (gitStatus.ExitCode != 0)
        {
            LogCommandNitPositive(gitStatus, "Could not get Conflicts from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // Lines look like "U\tpath", the path relative to the repository root in git's form.
        // ToList runs git once here instead of on every enumeration by the callers.
        return gitStatus.OutputLines.Where(line => line.StartsWith("U\t")).Select(line => line.Substring("U\t".Length)).ToList();
    }

    /// <summary>
    /// Get the file path of the conflicted files ignoring the other files.
    /// </summary>
    /// <param name="repoPath">The repository path.</param>
    /// <param name="fileExtension">The file ending. ".doors.csv" will show all ARS files conflicted</param>
    /// <returns>Array of conflicted file paths.</returns>
    public IEnumerable<string> GetConflictedFiles(string repoPath, string? fileExtension = null)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var conflicts = GetConflicts(gitWorkingDirectory);

        if (!string.IsNullOrWhiteSpace(fileExtension))
        {
            conflicts = conflicts.Where(conflict => conflict.EndsWith(fileExtension));
        }

        return conflicts;
    }

    /// <summary>
    /// Check if the repository is in a conflicted state.
    /// </summary>
    /// <param name="repoPath">Repository path.</param>
    /// <returns>True if the repository is conflicted, false if not.</returns>
    public bool IsRepositoryStatusConflicted(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var conflicts = GetConflicts(gitWorkingDirectory);
        return conflicts.Any();
    }

    /// <summary>
    /// Check if the specified conflicted file is the only conflicted file in the repository.
    /// </summary>
    /// <param name="filePath">Absolute path of file.</param>
    /// <returns>True if the file is the only conflict.</returns>
    public bool IsOnlyConflictedFile(string filePath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);
        var conflicts = GetConflicts(gitWorkingDirectory).ToList();
        // True only when there is exactly one conflict and it is this file.
        return conflicts.Count == 1 && conflicts[0] == relativeFilePath;
    }

    /// <summary>
    /// Check if the specified file is conflicted.
    /// </summary>
    /// <param name="filePath">Absolute path of file.</param>
    /// <returns>True if the file is conflicted, false if not.</returns>
    public bool IsFileConflicted(string filePath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);
        // Exact comparison, so the normalized relative path must be in git's form.
        return GetConflicts(gitWorkingDirectory).Contains(relativeFilePath);
    }

    /// <summary>
    /// Creates a <see cref="ConflictDetails"/> for a specific file which is conflicted.
    /// </summary>
    /// <param name="conflictedFile">Absolute path of the file which is conflicted.</param>
    /// <returns>Information about the file for resolving the conflict.</returns>
    /// <exception cref="Exceptions.GitIntegrationException">when <paramref name="conflictedFile"/> is not a conflicted file.</exception>
    public ConflictDetails CreateConflictDetails(string conflictedFile)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(conflictedFile);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, conflictedFile);
        LogGitStatus(gitWorkingDirectory);

        if (!IsFileConflicted(conflictedFile))
        {
            throw new Exceptions.GitIntegrationException("Conflicted file '{0}' not found in repository index.", relativeFilePath);
        }

        // MERGE_HEAD only exists while a merge is in progress, so this fails outside an unfinished
        // merge. Its output is the common ancestor commit, used as the revision for Base.
        var gitResult = mGitExe.RunCommand(gitWorkingDirectory, $"merge-base MERGE_HEAD HEAD");
        if (gitResult.ExitCode != 0)
        {
            LogCommandNitPositive(gitResult, "Could not get commit id of common ancestor from git repository.");
            throw new Exceptions.GitExeException("An error occurred during conflict resolution and we can't continue. Please check the log for details.");
        }

        return new ConflictDetails
        {
            Original = conflictedFile,
            Base = CreateConflictCopy(conflictedFile, relativeFilePath, "Ancestor", gitResult.Output),
            Mine = CreateConflictCopy(conflictedFile, relativeFilePath, "Ours", "HEAD"),
            Theirs = CreateConflictCopy(conflictedFile, relativeFilePath, "Theirs", "MERGE_HEAD")
        };
    }

    /// <summary>
    /// Creates the conflict copy to use in diff.
    /// </summary>
    /// <param name="conflictedFile">Absolute file path of the conflicted file</param>
    /// <param name="relativeFilePath">The relative file path.</param>
    /// <param name="suffix">Suffix of the file name of the target file. Appended before file extension.</param>
    /// <param name="revision">Commit from that the conflicted version of the file is used.</param>
    /// <returns>The absolute path of the resulting copy of the file within given commit.</returns>
    /// <exception cref="Exceptions.GitExeException">An error occurred and we can't continue. Please check the log for details.</exception>
    private string CreateConflictCopy(string conflictedFile, string relativeFilePath, string suffix, string revision)
    {
        // target e.g. "conflictedFile.ext.Ours.ext"
        var fileName = Path.GetFileName(conflictedFile);
        var extension = Path.GetExtension(conflictedFile);
        var targetFileName = fileName + "." + suffix + extension;
        var targetFilePath = conflictedFile + "." + suffix + extension;

        // writes a file with filters applied, e.g. to checkout files that are normally stored in git LFS
        var cmd = $"cat-file --filters \"{revision}:{relativeFilePath}\" > \"{targetFileName}\"";
        // The shell runs in the conflicted file's own directory, so redirecting to the bare file
        // name writes next to the original, and targetFilePath names that same file. Example:
        // C:\repo\model\a.qeax with suffix Ours gives C:\repo\model\a.qeax.Ours.qeax.
        var gitCheckout = mGitExe.RunShellCommand(Path.GetDirectoryName(conflictedFile), cmd);
        if (gitCheckout.ExitCode != 0)
        {
            LogCommandNitPositive(gitCheckout, "Could not checkout file from git repository.");
            throw new Exceptions.GitExeException("An error occurred during conflict resolution and we can't continue. Please check the log for details.");
        }

        return targetFilePath;
    }

    /// <summary>
    /// Resolve conflict for given local file.
    /// </summary>
    /// <param name="conflictedFile">Absolute path of locally conflicted file.</param>
    public void ResolveConflict(string conflictedFile)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(conflictedFile);
        LogGitStatus(gitWorkingDirectory);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, conflictedFile);

        if (!IsFileConflicted(conflictedFile))
        {
            throw new Exceptions.GitIntegrationException("File '{0}' not conflicted. Nothing to resolve.", conflictedFile);
        }

        // git add on a conflicted path marks it resolved and stages its current working-tree
        // content, so the file must already hold the final merged content.
        _ = mGitExe.RunCommand(gitWorkingDirectory, "add \"" + relativeFilePath + "\"");
    }

    // =========================================================================================================
    // Remotes
    // =========================================================================================================
    /// <summary>
    /// Gets the URL to the remote repository. Uses first remote in list, usually 'origin'.
    /// </summary>
    /// <param name="repoPath">Absolute directory path of repository or any file or directory within.</param>
    /// <returns>The URL of the first remote in the list, or null if no remote is available.</returns>
    public string? GetRemoteUrl(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        // Without a remote argument, ls-remote --get-url prints the URL of the default remote.
        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, $"ls-remote --get-url");
        if (gitStatus.ExitCode != 0)
        {
            LogCommandNitPositive(gitStatus, "Could not get remotes from git repository.");

            if (gitStatus.Output == GitOutputString.Exact.NoRemoteRepository)
            {
                throw new Exceptions.NoRemoteException("Error: No remote configured for local repository '{0}'.", gitWorkingDirectory);
            }

            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        return gitStatus.OutputLines.FirstOrDefault();
    }

    /// <summary>
    /// Gets the name of the first remote repository.
    /// </summary>
    /// <param name="repoPath">Absolute directory path of repository or any file or directory within.</param>
    /// <returns>The name of the first remote in the list, or null if no remote is available.</returns>
    public string? GetRemoteName(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var gitStatus = mGitExe.RunCommand(gitWorkingDirectory, "remote show");
        if (gitStatus.ExitCode != 0)
        {
            LogCommandNitPositive(gitStatus, "Could not get remotes from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // remote show prints one name per line; with no remotes the output is empty and the result
        // is null.
        return gitStatus.OutputLines.FirstOrDefault();
    }

    /// <summary>
    /// Gets the revision log for given file or repository.
    /// </summary>
    /// <param name="repoOrFilePath">The absolute path to a file in the wanted git repository.</param>
    /// <param name="fileHistoryOnly">Indicates whether only the file history should be evaluated. If <see langword="true"/> the parameter <paramref name="repoOrFilePath"/> is expected to contain the path of a file.</param>
    /// <returns>Enumerable of revisions from newest to oldest.</returns>
    public IEnumerable<Revision> GetRevisionLog(string repoOrFilePath, bool fileHistoryOnly = false)
    {
        var filePath = fileHistoryOnly ? repoOrFilePath : GetGitWorkingDirectory(repoOrFilePath);

        return GetFileHistory(filePath);
    }

    /// <summary>
    /// Gets the file history of a given file.
    /// </summary>
    /// <param name="repoOrFilePath">The absolute path to a file in the wanted git repository.</param>
    /// <param name="followRenames">Evaluate renames for the log</param>
    /// <param name="skipMergeCommits">Don't show commits with more than one parent</param>
    /// <returns>Enumerable of revisions from newest to oldest.</returns>
    /// <exception cref="Exceptions.GitExeException">An error occurred and we can't continue. Please check the log for details.</exception>
    internal IEnumerable<Revision> GetFileHistory(string repoOrFilePath, bool followRenames = false, bool skipMergeCommits = true)
    {
        // These must match the %x12 and %x14 escapes in the --format string below: %x12 separates
        // the fields of one commit and %x14 ends each commit.
        const char REVISION_DELIMITER = '\x14';
        const char FIELD_DELIMITER = '\x12';

        // This is an iterator: git runs only when the result is enumerated, again on every
        // enumeration, and a non-zero exit surfaces there rather than at the call. A path that
        // does not exist yields no revisions.
        if (System.IO.File.Exists(repoOrFilePath) || Directory.Exists(repoOrFilePath))
        {
            var filePath = Path.GetFullPath(repoOrFilePath);
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);

            var gitCommand = "log";
            if (followRenames) gitCommand += " --follow";
            if (skipMergeCommits) gitCommand += " --no-merges";
            // The field order is the contract for the parsing below: [0] full hash, [1] author
            // name, [2] author email, [3] strict ISO author date, [4] raw body. %aN and %aE apply
            // the mailmap.
            gitCommand += " --single-worktree --format=\"%H%x12%aN%x12%aE%x12%aI%x12%B%x14\"";
            // An empty relative path, i.e. the working directory itself, adds no pathspec, so the
            // history of the whole branch is read.
            if (!string.IsNullOrEmpty(relativeFilePath)) gitCommand += $" -- \"{relativeFilePath}\"";

            var gitLog = mGitExe.RunCommand(gitWorkingDirectory, gitCommand);
            if (gitLog.ExitCode != 0)
            {
                LogCommandNitPositive(gitLog, "Could not get log from git repository.");
                throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            if (!string.IsNullOrEmpty(gitLog.Output))
            {
                // git puts a newline between commit records, so every record after the first
                // starts with a line break; that is why the hash is trimmed.
                var revisions = gitLog.Output.Split(REVISION_DELIMITER, StringSplitOptions.RemoveEmptyEntries);

                for (var i = 0; i < revisions.Length; i++)
                {
                    var revisionEntry = revisions[i];

                    var revision = new Revision();
                    var revisionData = revisionEntry.Split(FIELD_DELIMITER, StringSplitOptions.RemoveEmptyEntries);

                    if (revisionData.Length > 0)
                    {
                        revision.Sha = revisionData[0].Trim();
                    }

                    if (revisionData.Length > 2)
                    {
                        // The identity is built from the author fields, not the committer fields.
                        revision.Committer = new Identity(revisionData[1], revisionData[2]);
                    }

                    if (revisionData.Length > 3)
                    {
                        // %aI carries the author's UTC offset, which DateTimeOffset.Parse keeps.
                        revision.CommitDateTime = DateTimeOffset.Parse(revisionData[3]);
                    }

                    if (revisionData.Length > 4)
                    {
                        // remove invisible carriage returns from the message
                        revision.Message = revisionData[4].Replace("\r", "");
                    }

                    yield return revision;
                }
            }
        }
    }

    // =========================================================================================================
    // Diff, get old revision (of file)
    // =========================================================================================================
    /// <summary>
    /// Creates a target directory path in the temporary folder using the prefix and the current timestamp.
    /// </summary>
    /// <param name="prefix">The prefix use to create the folder.</param>
    /// <returns>Returns the target directory path</returns>
    public string GetTargetDirectoryInTempFolder(string prefix)
    {
        // The name is unique only to the millisecond: two calls in the same millisecond return the
        // same path. The directory is not created here.
        return Path.Combine(Path.GetTempPath(), prefix + DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString());
    }

    /// <summary>
    /// Gets both versions of a file to be used by a diff tool.
    /// </summary>
    /// <param name="filePath">The file path to pull from.</param>
    /// <param name="hash1">Commit SHA-1 value</param>
    /// <param name="hash2">Commit SHA-1 value</param>
    /// <returns>A DiffDetails instance containing the two file paths to diff.</returns>
    public DiffDetails CreateDiffDetails(string filePath, string hash1, string hash2)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(filePath);
        ArgumentException.ThrowIfNullOrWhiteSpace(hash1);
        ArgumentException.ThrowIfNullOrWhiteSpace(hash2);

        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        LogGitStatus(gitWorkingDirectory);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);

        var temporaryDiffFilesDirectory = GetTargetDirectoryInTempFolder("AlraNex_");

        // Both revisions go below the same temporary directory, each in a subfolder named after
        // its hash; equal hashes write the same file twice.
        var blob1Designation = CreateBlobDetails(gitWorkingDirectory, temporaryDiffFilesDirectory, hash1, relativeFilePath);
        var blob2Designation = CreateBlobDetails(gitWorkingDirectory, temporaryDiffFilesDirectory, hash2, relativeFilePath);

        var diffDetails = new DiffDetails()
        {
            File1 = blob1Designation.FilePath,
            File2 = blob2Designation.FilePath,
            StorageDirectory = temporaryDiffFilesDirectory
        };

        return diffDetails;
    }

    /// <summary>
    /// Creates a blob file based on a given repository path and filepath.
    /// </summary>
    /// <param name="filePath">The file path to pull from.</param>
    /// <param name="hash">Commit SHA</param>
    /// <param name="targetDirectory">The target directory to store the blob files.</param>
    /// <returns>The blob details including the blob filepath and its storage directory.</returns>
    /// <exception cref="ArgumentException">Message text indicates the error in the source method.</exception>
    public BlobDetails CreateBlobDetails(string filePath, string hash, string targetDirectory)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(filePath);
        ArgumentException.ThrowIfNullOrWhiteSpace(hash);

        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        LogGitStatus(gitWorkingDirectory);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);

        return CreateBlobDetails(gitWorkingDirectory, targetDirectory, hash, relativeFilePath);
    }

    /// <summary>
    /// Creates the blob details.
    /// </summary>
    /// <param name="gitWorkingDirectory">The git working directory.</param>
    /// <param name="targetDirectory">The target directory to store the blob files.</param>
    /// <param name="hash">The SHA hash value of the committed file.</param>
    /// <param name="relativeFilePath">The path of the file active in the given hash.</param>
    /// <param name="compareMode">Indicates whether the upstream revision should be used instead of the given SHA hash value.</param>
    /// <returns>The blob details including the blob filepath and its storage directory.</returns>
    private BlobDetails CreateBlobDetails(string gitWorkingDirectory, string targetDirectory, string hash, string relativeFilePath, bool compareMode = false)
    {
        var storagePath = Path.Combine(targetDirectory, hash);

        // create directory if not exists
        System.IO.Directory.CreateDirectory(storagePath);

        // Example: relativeFilePath models/Plant.qeax and hash 0123abcd4567ef... give
        // <targetDirectory>/0123abcd4567ef.../Plant-0123abcd.qeax. One folder per hash keeps two
        // revisions of the same file apart.
        var blobFilePath = Path.Combine(storagePath, Path.GetFileNameWithoutExtension(relativeFilePath) + "-" + GetShortHash(hash) + Path.GetExtension(relativeFilePath));
        // In compare mode the content comes from the upstream of the current branch, while the
        // folder and the short hash in the name still come from the given hash. The doubled braces
        // only escape the interpolated string.
        var cmd = compareMode ? $"show @{{upstream}}:\"{relativeFilePath}\"" : $"show \"{hash}:{relativeFilePath}\"";
        // The command output is written to blobFilePath, which the pointer check below then reads.
        var gitResult = mGitExe.RunShellCommand(gitWorkingDirectory, cmd, blobFilePath);

        // if this is a LFS pointer file, redo the command piped through 'git lfs smudge'
        if (gitResult.ExitCode == 0 && IsLfsPointerFile(gitWorkingDirectory, blobFilePath))
        {
            // When the stored blob is only an LFS pointer, the same show is piped through git lfs
            // smudge, which turns pointer text into the real content; the second run overwrites
            // the pointer file. The pointer check runs only after a successful first run.
            cmd = $"{cmd} | \"{mGitExe.GetPath()}\" lfs smudge";
            gitResult = mGitExe.RunShellCommand(gitWorkingDirectory, cmd, blobFilePath);
        }

        // Only a file missing from that revision becomes an exception. Any other failure is logged
        // and the details are still returned, so callers get a path whose file may be missing or
        // incomplete.
        if (gitResult.ExitCode != 0 && !string.IsNullOrEmpty(gitResult.Output))
        {
            if (gitResult.Output.Contains("' does not exist in '"))
            {
                throw new Exceptions.GitIntegrationException("Error: Revision '{0}' does not contain file '{1}'.", hash, relativeFilePath);
            }

            mLogger.LogError($"Error code: '{gitResult.ExitCode}' running command: 'git {cmd}' target blob: '{blobFilePath}'.");
            mLogger.LogWarning("Command output: '" + gitResult.Output + "'");
        }

        return new BlobDetails()
        {
            FilePath = blobFilePath,
            StorageDirectory = targetDirectory
        };
    }

    /// <summary>
    /// Checks if the spcified file is a Git LFS pointer file.
    /// </summary>
    /// <param name="gitWorkingDirectory">Path of working directory.</param>
    /// <param name="filePath">Path of file.</param>
    /// <returns>true if file is a Git LFS pointer.</returns>
    public bool IsLfsPointerFile(string gitWorkingDirectory, string filePath)
    {
        var cmd = $"lfs pointer --check --file=\"{filePath}\"";
        // Exit code 0 only when the file is a valid LFS pointer; any other exit, including LFS not
        // being installed, gives false.
        return mGitExe.RunShellCommand(gitWorkingDirectory, cmd).ExitCode == 0;
    }

    /// <summary>
    /// Gets the last committed version of the file in HEAD of the current branch,
    /// or the upstream version when fetching from remote.
    /// </summary>
    /// <param name="filePath">Path of the file.</param>
    /// <param name="fetchFromRemote">Do a fetch first.</param>
    /// <returns>A BlobDetails object.</returns>
    public async Task<BlobDetails> GetLastCommittedVersionAsync(string filePath, bool fetchFromRemote = false)
    {
        Ensure.ArgumentExistingFile(filePath, nameof(filePath));

        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var relativeFilePath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, filePath);

        // The HEAD id is read before fetching; in fetch mode it names the folder while the content
        // comes from the upstream branch.
        var headCommitId = GetCurrentCommitId(gitWorkingDirectory);
        var temporaryDiffFilesDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AlraNex_" + DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString());

        if (fetchFromRemote)
        {
            // The fetch result is ignored; after a failed fetch the upstream ref stays where the
            // last successful fetch left it.
            await FetchAsync(filePath);
        }

        return CreateBlobDetails(gitWorkingDirectory, temporaryDiffFilesDirectory, headCommitId, relativeFilePath, fetchFromRemote);
    }

    /// <summary>
    /// Synchronous form of <see cref="GetLastCommittedVersionAsync"/>; the work runs on the calling thread.
    /// </summary>
    public BlobDetails GetLastCommittedVersion(string filePath, bool fetchFromRemote = false) => GetLastCommittedVersionAsync(filePath, fetchFromRemote).GetAwaiter().GetResult();

    // =========================================================================================================
    // Branch
    // =========================================================================================================
    /// <summary>
    /// Gets all branches of a repository
    /// </summary>
    /// <param name="repoPath">Absolute path to some file within the repository.</param>
    /// <param name="gitWorkingDirectory">Optional parameter for internal reuse of gitWorkingDirectory, just to ease testing.</param>
    /// <returns>All branches of the repository, except tags.</returns>
    public List<Branch> GetBranches(string repoPath, string? gitWorkingDirectory = null)
    {
        // simplify tests by reusing working dir from call stack
        gitWorkingDirectory ??= GetGitWorkingDirectory(repoPath);

        // Each line is short name, tab, full ref, e.g. "origin/main\trefs/remotes/origin/main";
        // the tab split below depends on that shape.
        var gitResults = mGitExe.RunCommand(gitWorkingDirectory, "branch --all --format=\"%(refname:short)\t%(refname)\"");
        if (gitResults.ExitCode != 0)
        {
            LogCommandNitPositive(gitResults, "Could not get remotes from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        var branches = new List<Branch>();

        const string refsTags = "/tags/";

        // Lines containing /tags/ are dropped from the result.
        var outputLines = gitResults.OutputLines.Where(s => !s.Contains(refsTags));

        foreach (var outputLine in outputLines)
        {
            var branchData = outputLine.Split('\t');
            var branchCanonicalName = branchData[1];
            var branch = new Branch(branchData[0], branchCanonicalName, IsCanonicalBranchNameForRemoteBranch(branchCanonicalName));
            branches.Add(branch);
            mLogger.LogTrace($"{branch.Name} [{branch.CanonicalName}] IsRemote={branch.IsRemote}");
        }

        return branches;
    }

    /// <summary>
    /// Gets the name of the upstream branch of the local branch.
    /// </summary>
    /// <param name="repoPath">Absolute path to some file within the repository.</param>
    /// <param name="localBranch">The local branch to get the upstream branch name for.</param>
    /// <returns>The name of upstream branch.</returns>
    public string GetNameOfUpstreamBranch(string repoPath, Branch localBranch)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        // Example: main@{upstream} abbreviated gives origin/main. The command fails, and this
        // method throws, when the branch has no upstream.
        var gitResults = mGitExe.RunCommand(gitWorkingDirectory, $"rev-parse --abbrev-ref {localBranch.Name}@{{upstream}}");
        if (gitResults.ExitCode != 0)
        {
            LogCommandNitPositive(gitResults, "Could not get upstream branch from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        return gitResults.Output;
    }

    /// <summary>
    /// Gets the currently checked-out local branch of the repository.
    /// </summary>
    /// <param name="repoPath">Absolute path to some file within the repository.</param>
    /// <param name="gitWorkingDirectory">Optional parameter for internal reuse of gitWorkingDirectory, just to ease testing.</param>
    /// <returns>The already checked out branch object from the local repository.</returns>
    public Branch GetCurrentBranch(string repoPath, string? gitWorkingDirectory = null)
    {
        // simplify tests by reusing working dir from call stack
        gitWorkingDirectory ??= GetGitWorkingDirectory(repoPath);

        var gitResults = mGitExe.RunCommand(gitWorkingDirectory, "branch --show-current");
        if (gitResults.ExitCode != 0)
        {
            LogCommandNitPositive(gitResults, "Could not get remotes from git repository.");
            throw new Exceptions.GitExeException("An error occurred and we can't continue. Please check the log for details.");
        }

        // --show-current prints nothing on a detached HEAD, which leaves the name null.
        var currentBranchName = string.IsNullOrWhiteSpace(gitResults.Output) ? null : gitResults.Output;
        mLogger.LogInformation("Current branch: '" + currentBranchName + "'");

        // unfortunately "--show-current" does not output the full canonical name for current branch.
        // Using symbolic-ref HEAD to get the canonical name
        var currentBranchCanonicalName = GetCanonicalNameOfCurrentBranch(repoPath, gitWorkingDirectory);
        return new Branch(currentBranchName, currentBranchCanonicalName, IsCanonicalBranchNameForRemoteBranch(gitResults.Output));
    }

    /// <summary>
    /// Gets the canonical name of the git repositories' current branch, if HEAD is ref short version
    /// </summary>
    /// <param name="repoPath">The repo path</param>
    /// <param name="gitWorkingDirectory">Optional parameter for internal reuse of gitWorkingDirectory, just to ease testing.</param>
    /// <returns>Returns refs/heads/[local branch name], or null if git returns no name.</returns>
    public string? GetCanonicalNameOfCurrentBranch(string repoPath, string? gitWorkingDirectory = null)
    {
        // simplify tests by reusing working dir from call stack
        gitWorkingDirectory ??= GetGitWorkingDirectory(repoPath);
        // symbolic-ref HEAD exits non-zero when HEAD is detached, so this method, and
        // GetCurrentBranch through it, throws in that state.
        var gitResults = mGitExe.RunCommand(gitWorkingDirectory, "symbolic-ref HEAD");
        if (gitResults.ExitCode != 0)
        {
            LogCommandNitPositive(gitResults, "Could not get current branch name of git repository.");
            throw new Exceptions.GitExeException("Could not get current branch name of git repository. Please check the log for details.");
        }

        if (!string.IsNullOrWhiteSpace(gitResults.Output))
        {
            return gitResults.Output;
        }

        return null;
    }

    /// <summary>
    /// Checks if the specified canonicalBranchName is a remote branch.
    /// </summary>
    /// <param name="canonicalBranchName">Canonical name of branch, e.g. "refs/remotes/origin/feature/branchname".</param>
    /// <returns>true if remote branch, otherwise false.</returns>
    private bool IsCanonicalBranchNameForRemoteBranch(string canonicalBranchName)
    {
        return canonicalBranchName.StartsWith(RefsRemotes, StringComparison.Ordinal);
    }

    /// <summary>
    /// Removes the 'origin/' prefix from a remote branch name.
    /// </summary>
    /// <param name="canonicalOrLocalBranchName">Canonical or local branch name.</param>
    /// <returns>Local branch Name in short version.</returns>
    private string TrimCommitIdFromRemoteBranch(string canonicalOrLocalBranchName)
    {
        if (canonicalOrLocalBranchName.IndexOf("origin/", StringComparison.Ordinal) >= 0)
        {
            // Example: origin/feature/x gives feature/x. A name without origin/ is returned
            // unchanged.
            return canonicalOrLocalBranchName["origin/".Length..];
        }

        return canonicalOrLocalBranchName;
    }

    /// <summary>
    /// Switch to (checkout) existing branch in existing local Git repository.
    /// </summary>
    /// <param name="repoPath">Absolute path to some file within the repository to switch the branch for.</param>
    /// <param name="branch">Branch Object</param>
    /// <returns>The branch that is checked out after the switch.</returns>
    /// <exception cref="Exceptions.SwitchBranchCheckoutConflictException">When branch switch fails because of conflicts caused by local changes.</exception>
    /// <exception cref="ArgumentException">When branch switch fails because local branch does not exist.</exception>
    /// <exception cref="Exceptions.SwitchBranchException">When branch switch fails for other reasons.</exception>
    public Branch SwitchBranch(string repoPath, Branch branch)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        // -B creates the local branch, or resets an existing local branch of that name, at the
        // given start point, and --track records that start point as its upstream. Commits that
        // existed only on such an existing local branch are no longer on it afterwards.
        var gitResults = mGitExe.RunCommand(gitWorkingDirectory, $"checkout -B{TrimCommitIdFromRemoteBranch(branch.Name)} --track {branch.DisplayName}");
        if (gitResults.ExitCode != 0)
        {
            if (gitResults.Output.Contains(GitOutputString.Contained.SwitchBranchCheckoutConflict))
            {
                throw new Exceptions.SwitchBranchCheckoutConflictException(gitResults.Output);
            }

            if (gitResults.Output.EndsWith(" cannot be created from it"))
            {
                throw new ArgumentException($"Branch '{branch.Name}' does not exist.", nameof(branch));
            }

            throw new Exceptions.SwitchBranchException(gitResults.Output);
        }

        var currentBranch = GetCurrentBranch(gitWorkingDirectory);
        if (currentBranch.Name == "(no branch)")
        {
            throw new Exceptions.SwitchBranchException("Switch not possible. Local branch for '" + branch.DisplayName + "' does not exist.");
        }

        // Once the branch is switched, git lfs checkout replaces the pointer files of the new
        // branch with their content from the local LFS store. Its result is ignored.
        mGitExe.RunLfsCommand(gitWorkingDirectory, "checkout");
        return currentBranch;
    }

    /// <summary>
    /// Fetches from all remotes.
    /// </summary>
    /// <param name="repoPath">Absolute path to some file within the repository.</param>
    /// <returns>GitCommandStatus</returns>
    public async Task<GitCommandStatus> FetchAsync(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var gitResults = mGitExe.RunCommand(gitWorkingDirectory, "fetch");
        // The exit code is set to 1 so that PullAsync and IsUpToDateAsync treat a failed logon as
        // a failed fetch.
        if (gitResults.ExitCode == 0 && gitResults.Output.Contains(GitOutputString.Contained.LogonFailed))
        {
            //  GIT returns 0 even when login fails
            gitResults = new GitCommandStatus(1, gitResults.Output);
        }

        // Fetch git lfs commit data too
        mGitExe.RunLfsCommand(gitWorkingDirectory, "fetch -p");

        return gitResults;
    }

    /// <summary>
    /// Synchronous form of <see cref="FetchAsync"/>.
    /// </summary>
    public GitCommandStatus Fetch(string repoPath) => FetchAsync(repoPath).GetAwaiter().GetResult();

    /// <summary>
    /// Checks if there is a remote configured.
    /// </summary>
    /// <param name="repoPath">The repo path.</param>
    /// <returns>True if a remote is configured, otherwise false.</returns>
    public bool HasAnyRemote(string repoPath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
        var remoteName = GetRemoteName(gitWorkingDirectory);

        return remoteName is not null;
    }

    // =========================================================================================================
    // Misc
    // =========================================================================================================
    /// <summary>
    /// Logs the git system information.
    /// </summary>
    public void LogGitInfo()
    {
        mLogger.LogInformation("LogGitInfo - entering...");

        string strGitVersion;
        try
        {
            var gitStatus = mGitExe.RunCommand("", "version");
            strGitVersion = gitStatus.Output;
        }
        catch (Exception ex)
        {
            // No logging. log file gets to big
            strGitVersion = ex.Message;
        }

        string strGitLfsVersion;
        try
        {
            var gitStatus = mGitExe.RunCommand("", "lfs version");
            strGitLfsVersion = gitStatus.Output;
        }
        catch (Exception ex)
        {
            // No logging. log file gets to big
            strGitLfsVersion = ex.Message;
        }

        var strPath = mGitExe.GetPath();
        var strIssue = mGitExe.GetAllIssues("None");

        // The same block goes to both system loggers.
        mSystemLogger.LogInformation("--------------------Git---------------------");
        mSystemLogger.LogInformation("Path to git.exe : " + strPath);
        mSystemLogger.LogInformation("Git version     : " + strGitVersion);
        mSystemLogger.LogInformation("Git lfs version : " + strGitLfsVersion);
        mSystemLogger.LogInformation("Git issues      : " + strIssue);
        mSystemLogger.LogInformation("--------------------------------------------");

        mGitSystemLogger.LogInformation("--------------------Git System Log--------------------");
        mGitSystemLogger.LogInformation("Path to git.exe : " + strPath);
        mGitSystemLogger.LogInformation("Git version     : " + strGitVersion);
        mGitSystemLogger.LogInformation("Git lfs version : " + strGitLfsVersion);
        mGitSystemLogger.LogInformation("Git issues      : " + strIssue);
        mGitSystemLogger.LogInformation("------------------------------------------------------");

        mLogger.LogInformation("LogGitInfo - exit");
    }

    /// <summary>
    /// Gets the short commit id hash.
    /// </summary>
    /// <param name="hash">The full id hash.</param>
    /// <returns>Returns the short id hash.</returns>
    public static string GetShortHash(string? hash)
    {
        if (string.IsNullOrEmpty(hash))
        {
            return string.Empty;
        }

        // Example: a full 40-character hash gives its first 8 characters; "abc" stays "abc".
        return hash.Length < ShortIdLength
            ? hash
            : hash.Substring(0, ShortIdLength);
    }

    /// <summary>
    /// Checks if the specified file name of within the given working directory is ignored.
    /// </summary>
    /// <param name="workingDirectory">The repository working directory</param>
    /// <param name="fullFileName">The absolute file name of a file within the given working directory</param>
    /// <returns>True when path is ignored.</returns>
    public bool IsFileIgnored(string workingDirectory, string fullFileName)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(workingDirectory);
        var directoryName = Path.GetDirectoryName(fullFileName);
        var fileName = Path.GetFileName(fullFileName);
        var directories = directoryName!.Split(Path.DirectorySeparatorChar).ToList();

        // start from deepest nested sub-directory to directly after the given .git-directory; set end condition to avoid infinite loop.
        for (int i = directories.Count; i > 0; i--)
        {
            var directory = EnsureTrailingBackslash(string.Join(Path.DirectorySeparatorChar, directories.Take(i)));
            // check-ignore -v exits 0 and prints the matching rule when the path is ignored.
            var gitStatus = mGitExe.RunCommand(workingDirectory, $"check-ignore -v \"{directory + fileName}\"");
            if (gitStatus.ExitCode == 0 && !string.IsNullOrEmpty(gitStatus.Output))
            {
                return true;
            }

            // The walk stops at the repository root; GetGitWorkingDirectory returns it with a
            // trailing separator, so both sides carry one.
            if (directory.Equals(EnsureTrailingBackslash(gitWorkingDirectory)))
            {
                break;
            }
        }

        return false;
    }

    /// <summary>
    /// Ensures the trailing backslash.
    /// </summary>
    /// <param name="directory">The directory.</param>
    /// <returns>The directory ending with a directory separator.</returns>
    private string EnsureTrailingBackslash(string directory)
    {
        return directory.EndsWith(Path.DirectorySeparatorChar)
            ? directory
            : directory + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Gets all git attributes of the given file.
    /// </summary>
    /// <param name="workingDirectory">Path within the repository.</param>
    /// <param name="fileName">The file name.</param>
    /// <returns>The attribute lines, or an empty list if the command failed.</returns>
    public IEnumerable<string> GetAttributes(string workingDirectory, string fileName)
    {
        var repoPath = GetGitWorkingDirectory(workingDirectory);
        var gitStatus = mGitExe.RunCommand(repoPath, $"check-attr --all -- \"{fileName}\"");
        if (gitStatus.ExitCode != 0)
        {
            // A failing command gives an empty list, the same as a file without attributes.
            return [];
        }

        return gitStatus.OutputLines;
    }

    /// <summary>
    /// Logs the command status including the warning message when exit code is unexpected.
    /// </summary>
    /// <param name="gitStatus">Instance of <see cref="GitCommandStatus"/> describing the state of the git operation.</param>
    /// <param name="warning">Warning message when exit code is different from zero.</param>
    private void LogCommandNitPositive(GitCommandStatus gitStatus, string warning)
    {
        mLogger.LogWarning("{warning} Command exited with code {code}", warning, gitStatus.ExitCode);
        // The output is logged only when there is any.
        if (!string.IsNullOrEmpty(gitStatus.Output))
        {
            mLogger.LogWarning("Command output: '" + gitStatus.Output + "'");
        }
    }

    /// <summary>
    /// Result of the check whether the local copy of a file and the upstream branch file are equal.
    /// </summary>
    public class IsUpToDateResult
    {
        /// <summary>
        /// Indicates if there are changes between local dir and remote dir
        /// </summary>
        public bool IsUpToDate { get; set; }

        /// <summary>
        /// Contains the output of the underlaying command
        /// </summary>
        public GitCommandStatus DiffResult { get; internal set; }

        /// <summary>
        /// Correctness of command result
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                // Also false when DiffResult was never set, e.g. after a failed fetch.
                return DiffResult?.ExitCode == 0;
            }
        }

        /// <summary>
        /// Human readable diff. Maybe useful for debugging
        /// </summary>
        public string Details
        {
            get
            {
                return DiffResult?.Output ?? "";
            }
        }
    }

    /// <summary>
    /// Determines whether local copy of file and upstream branch file are versionized equal.
    /// Fetches from the remote first.
    /// </summary>
    /// <param name="filePath">The file path.</param>
    /// <returns>The result of the check.</returns>
    public async Task<IsUpToDateResult> IsUpToDateAsync(string filePath)
    {
        var output = new IsUpToDateResult();

        if (IsValidGitRepository(filePath))
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);

            var fetchResult = await FetchAsync(filePath);
            if (fetchResult.ExitCode == 0)
            {
                // @ stands for HEAD, so this compares the last local commit with the upstream, not
                // the working tree. This first run also proves that an upstream exists.
                output.DiffResult = mGitExe.RunCommand(gitWorkingDirectory, "diff @ @{upstream}");
                if (output.IsSuccess)
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);

                    var relPath = Helper.GetNormalizedRelativeFilePath(mLogger, gitWorkingDirectory, fileInfo.FullName);

                    var changedFilesResult = mGitExe.RunCommand(gitWorkingDirectory, $"diff @ @{{upstream}} --name-only");

                    // Up to date means the file is not among the paths that differ. IsUpToDate
                    // stays false when the fetch or the first diff fails; IsSuccess tells those
                    // cases apart.
                    output.IsUpToDate = !changedFilesResult.OutputLines.Where(a => a.Equals(relPath)).Any();
                }
            }
        }
        else
        {
            throw new Exceptions.GitExeException("Can't get status of non-git repository.");
        }

        return output;
    }

    /// <summary>
    /// Synchronous form of <see cref="IsUpToDateAsync"/>; fetches first.
    /// </summary>
    public IsUpToDateResult IsUpToDate(string filePath) => IsUpToDateAsync(filePath).GetAwaiter().GetResult();

    /// <summary>
    /// Checks if there are local changes
    /// </summary>
    /// <returns>True if the working tree has changes.</returns>
    public bool HasAnyLocalChanges(string filePath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var fileStatus = mGitExe.RunCommand(gitWorkingDirectory, "status --porcelain");

        // Porcelain output also lists untracked files, so a new file that was never added counts
        // as a local change.
        return fileStatus.ExitCode == 0 && !string.IsNullOrEmpty(fileStatus.Output);
    }

    /// <summary>
    /// Checks if repo has not pushed commits
    /// </summary>
    /// <returns>True if there are commits that are not pushed.</returns>
    public bool HasAnyPendingCommits(string filePath)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        var currentBranch = this.GetCurrentBranch(filePath, gitWorkingDirectory);
        // origin/<branch>..HEAD lists commits reachable from HEAD but not from the remote branch.
        // When origin has no such branch, log fails and the result is false.
        var fileStatus = mGitExe.RunCommand(gitWorkingDirectory, $"log origin/{currentBranch.Name}..HEAD");

        // https://stackoverflow.com/questions/2016901/viewing-unpushed-git-commits
        return fileStatus.ExitCode == 0 && !string.IsNullOrEmpty(fileStatus.Output);
    }

    /// <summary>
    /// Counts the commits per contributor using git shortlog.
    /// </summary>
    /// <returns>Number of commits by contributor name.</returns>
    public Dictionary<string, int> GetCommitsPerContributor(string filePath, DateTime? dateTimeMin, DateTime? dateTimeMax)
    {
        var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
        // The dates are passed to --since and --until in month/day/year order.
        var minDate = dateTimeMin.HasValue ? $"{dateTimeMin.Value.Month}/{dateTimeMin.Value.Day}/{dateTimeMin.Value.Year}" : null;
        var maxDate = dateTimeMax.HasValue ? $"{dateTimeMax.Value.Month}/{dateTimeMax.Value.Day}/{dateTimeMax.Value.Year}" : null;

        var cmd = $@"shortlog -sn HEAD" + (minDate is not null ? $" --since {minDate}" : "") + (maxDate is not null ? $" --until {maxDate}" : "");
        var outp = mGitExe.RunCommand(gitWorkingDirectory, cmd);

        var stats = new Dictionary<string, int>();

        foreach (var lin in outp.OutputLines)
        {
            // shortlog -sn prints count, tab, name on each line, sorted by count; Trim removes the
            // padding before the count.
            var p = lin.Split('\t').Select(a => a.Trim());
            var commits = int.Parse(p.ElementAt(0));
            var name = p.ElementAt(1);

            // shortlog already groups by name, so each name arrives once. int.Parse throws on a
            // line without a leading count.
            stats.Add(name, commits);
        }

        return stats;
    }

    /// <summary>
    /// Path and status of a file as reported by git.
    /// </summary>
    private class GitFileInfo
    {
        /// <summary>
        /// Relative path of the file.
        /// </summary>
        public string Path { get; internal set; }

        /// <summary>
        /// Status of the file.
        /// </summary>
        public GitStatus Status { get; internal set; }

        public GitFileInfo(string path, char status)
        {
            // Status letters of git's name-status and porcelain formats; any other character
            // throws GitExeException.
            Path = path;
            Status = status switch
            {
                ' ' => GitStatus.Unmodified,
                'M' => GitStatus.Modified,
                'T' => GitStatus.TypeChanged,
                'A' => GitStatus.Added,
                'D' => GitStatus.Deleted,
                'R' => GitStatus.Renamed,
                'C' => GitStatus.Copied,
                'U' => GitStatus.Unmerged,
                '?' => GitStatus.Untracked,
                '!' => GitStatus.Ignored,
                _ => throw new Exceptions.GitExeException($"Unhandled value {status}")
            };
        }

        /// <summary>
        /// Git status letters.
        /// </summary>
        public enum GitStatus
        {
            /// <summary>
            /// The values are the status characters themselves, so a status character can be cast
            /// to this enum directly.
            /// </summary>
            Unmodified = ' ',
            Modified = 'M',
            TypeChanged = 'T',
            Added = 'A',
            Deleted = 'D',
            Renamed = 'R',
            Copied = 'C',
            Unmerged = 'U',
            Untracked = '?',
            Ignored = '!',
        }
    }
}
