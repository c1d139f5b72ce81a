/*
 * Four resolution states; Unnecessary is first and so the default value 0.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public enum Resolution
    {
        Unnecessary,
        Unresolved,
        Resolved,
        Overwritten,
    }
}
