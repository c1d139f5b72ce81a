/*
 * Session progress values written in hex and not contiguous: 0x006 and 0x007 are unused, and Error
 * sits at 0x400, far above the rest. Code must not assume a dense range.
 */
namespace AlraNex.Backend.DataContracts.Models
{
    public enum SessionState
    {
        Initial = 0x000,
        LoadingModels = 0x001,
        DiffRunning = 0x002,
        PreMergeRunning = 0x003,
        TreeCaching = 0x004,
        DiffFinished = 0x005,
        MergeRunning = 0x008,
        MergeFinished = 0x009,
        OutputFileDownloaded = 0x00A,
        Error = 0x400
    }
}
