/*
 * Severity levels for information entries, from Error down to Debug.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public enum InformationState
    {
        Error,
        Warning,
        Info,
        Debug
    }
}
