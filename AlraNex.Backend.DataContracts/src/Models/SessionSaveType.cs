/*
 * Three ways to save a session: session file only, complete export, or single-file session.
 */
namespace AlraNex.Backend.DataContracts.Models
{
    public enum SessionSaveType
    {
        OnlySessionFile,
        CompleteExport,
        SingleFileSession
    }
}
