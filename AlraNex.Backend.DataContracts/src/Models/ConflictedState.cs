/*
 * Three-state conflict flag in which None is distinct from NotConflicted.
 */
namespace AlraNex.Backend.DataContracts.Models
{
    public enum ConflictedState
    {
        None,
        Conflicted,
        NotConflicted
    }
}
