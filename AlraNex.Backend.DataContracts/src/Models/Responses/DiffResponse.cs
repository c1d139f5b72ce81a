/*
 * Carries a diff result: an entry count, information entries, flags for completion and error,
 * model violations and an array of reviewed strings.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class DiffResponse
    {
        public long EntriesCount { get; set; }
        public IEnumerable<InformationEntry> Information { get; set; }

        public bool IsCompleted { get; set; }
        public bool HasError { get; set; }

        public IEnumerable<Violation> ModelViolations { get; set; }
        public string[] Reviewed { get; set; }
    }
}
