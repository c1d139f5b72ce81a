/*
 * Immutable result of a push, pairing a PushStatus with output text.
 */
namespace AlraNex.GitIntegration;

public enum PushStatus
{
    UpToDate,
    Pushed,
    Rejected,
    Failed,
    MissingRemote
}

public class PushCommandStatus
{
    /// <summary>
    /// Unlike the pull and merge results, output defaults to an empty string rather than null.
    /// </summary>
    public PushCommandStatus(PushStatus status, string output = "")
    {
        Status = status;
        Output = output;
    }

    public PushStatus Status { get; }

    public string Output { get; }
}
