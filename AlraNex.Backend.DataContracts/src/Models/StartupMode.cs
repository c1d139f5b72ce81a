/*
 * Modes the application can start in, including an invalid-license mode.
 */
namespace AlraNex.Backend.DataContracts.Models
{
    public enum StartupMode
    {
        Regular,
        InvalidLicense,
        Diff,
        AutoMerge,
        VisualMerge,
        CherryPickMerge
    }
}
