/*
 * Status of an operation: completion, entry count, progress, error and conflict flags, an untyped
 * Information sequence, and flags that hide the open link and element count.
 */
using System.Collections;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class StatusResponse
    {
        public bool IsCompleted { get; set; }
        public long EntriesCount { get; set; }
        public IEnumerable Information { get; set; }
        public bool HasError { get; set; }
        public bool HasConflicts { get; set; }
        public int Progress { get; set; }
        public bool HideOpenLink { get; set; }
        public bool HideElementCount { get; set; }
    }
}
