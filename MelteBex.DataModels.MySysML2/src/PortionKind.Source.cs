/*
 * Portion kinds; None is zero, so unset PortionKind fields read as None.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
    public enum PortionKind
    {
        None = 0,
        Timeslice = 1,
        Snapshot = 2,
    }
}
