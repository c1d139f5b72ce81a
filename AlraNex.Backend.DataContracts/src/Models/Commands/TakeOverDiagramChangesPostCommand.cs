/*
 * Request naming a branch and the ids whose diagram changes are taken over.
 */
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
    public class TakeOverDiagramChangesPostCommand
    {
        public Branch Branch { get; set; }
        public string[] IdsToTakeOver { get; set; }
    }
}
