namespace AlraNex.GitIntegration;

/// <summary>
/// Texts of git's output that the integration reacts to.
/// </summary>
internal static class GitOutputString
{
    /// <summary>
    /// Matched as part of the output.
    /// </summary>
    internal static class Contained
    {
        public const string Conflict = "CONFLICT";
        public const string SwitchBranchCheckoutConflict = "Please commit your changes or stash them before you switch branches";
        public const string LogonFailed = "Logon failed, use ctrl+c to cancel basic credential prompt.";
        public const string LFSNotInstalled = "Git LFS is not installed";
    }

    /// <summary>
    /// Matched against the whole output.
    /// </summary>
    internal static class Exact
    {
        public const string NoValidGitRepository = "fatal: not a git repository (or any of the parent directories): .git";
        public const string NoRemoteRepository = "fatal: No remote configured to list refs from.";
    }
}
