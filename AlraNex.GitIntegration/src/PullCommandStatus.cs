/*
 * Immutable result of a pull, pairing a PullStatus, including a missing-remote case, with optional
 * output text.
 */
namespace AlraNex.GitIntegration;

public enum PullStatus
{
    NotPulled,
    Pulled,
    MergeNeeded,
    Failed,
    MissingRemote
}

/// <summary>
/// Output is null unless given.
/// </summary>
public class PullCommandStatus(PullStatus status, string? output = null)
{
    public PullStatus Status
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
