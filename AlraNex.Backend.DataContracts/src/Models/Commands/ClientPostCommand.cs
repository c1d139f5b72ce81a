/*
 * Client request for a reviewed-state command or a take from a branch; TakeCommand's constructor
 * copies Branch, Elements, UseAll, UseRecursive and TakeQueryMatchingElementsOnly, and copies the
 * two queries only when that flag is set.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
    public class ClientPostCommand
    {
        public CommandType Command { get; set; }
        /// <summary>
        /// TakeCommand calls ToList on this list, so a null value throws there.
        /// </summary>
        public IEnumerable<string> Elements { get; set; }
        public bool UseAll { get; set; }
        public bool UseRecursive { get; set; }
        public Branch Branch { get; set; }
        public MergeTarget MergeTarget { get; set; }
        public bool TakeQueryMatchingElementsOnly { get; set; }
        public ImpactedElementsQuery ElementsQuery { get; set; }
        public ImpactedElementsQuery DiagramsQuery { get; set; }
        public bool IgnoreLargeValues { get; set; }

        public enum CommandType
        {
            MarkAsReviewed,
            MarkAsUnreviewed,
            ToggleReviewed
        }
    }
}
