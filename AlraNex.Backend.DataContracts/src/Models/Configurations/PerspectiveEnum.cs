/*
 * Two perspectives with explicit values: Diff is 0 and Merge is 1.
 */
namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    public enum PerspectiveEnum
    {
        Diff = 0,
        Merge = 1
    }
}
