/*
 * Enumerates process exit codes.
 */
namespace AlraNex.Configuration.Desktop;

public enum ExitCode
{
    CmdParsingFailed = -1,
    /// <summary>
    /// Implicitly 0; each later member counts up by one, ending at NoDifferencesFound = 8.
    /// </summary>
    Success,
    ApplicationFailure,
    DiffError,
    MergeError,
    SuccessManual,
    UiOpenedNoMerge,
    LicenseError,
    ForcedShutdown,
    NoDifferencesFound,
}
