/*
 * Immutable result of a merge, pairing a MergeStatus with optional output text.
 */
namespace AlraNex.GitIntegration;

public enum MergeStatus
{
    UpToDate,
    Conflicts,
    Error,
}

/// <summary>
/// Output is null unless given.
/// </summary>
public class MergeCommandStatus(MergeStatus status, string? output = null)
{
    public MergeStatus Status
    {
        get
        {
            return status;
        }
    }

    public string? Output
    {
        get
        {
            return output;
        }
    }
}
