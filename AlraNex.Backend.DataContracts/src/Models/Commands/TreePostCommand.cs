/*
 * Request data for a tree: a key, a branch, and separate impacted-element queries for elements and
 * for diagrams.
 */
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
    public class TreePostCommand
    {
        public string Key { get; set; }

        public Branch Branch { get; set; }

        public ImpactedElementsQuery ElementsQuery { get; set; }
        public ImpactedElementsQuery DiagramsQuery { get; set; }
    }
}
