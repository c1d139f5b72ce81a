/*
 * Mutable commit record with a colon-joined text form.
 */
namespace AlraNex.GitIntegration;

public class Revision
{
    public string Message { get; set; }

    public string Sha { get; set; }

    public Identity Committer { get; set; }

    public DateTimeOffset CommitDateTime { get; set; }

    public override string ToString()
    {
        // Committer must be set first, or this throws. The date part uses the current culture's
        // format.
        return $"{Sha}:{Committer.Email}:{CommitDateTime.Date}:{Message}";
    }
}
