/*
 * Pairs a source BranchInfo with a target BranchInfo, and the constructor fills both with empty
 * instances so neither starts out null.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class MovedInfo
    {
        public BranchInfo Source { get; set; }
        public BranchInfo Target { get; set; }

        public MovedInfo()
        {
            Source = new BranchInfo();
            Target = new BranchInfo();
        }
    }
}
