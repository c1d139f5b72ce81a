/*
 * Numbers the four model versions: Base 0, the two branches 1 and 2, Output 3.
 */
namespace AlraNex.Backend.DataContracts.Models.Database
{
    public enum DiffAndMergeVersion
    {
        Base = 0,
        BranchA = 1,
        BranchB = 2,
        Output = 3
    }
}
