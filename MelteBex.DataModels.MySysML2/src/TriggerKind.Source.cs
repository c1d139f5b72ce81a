/*
 * Trigger kinds When, At and After, numbered one to three after None.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
    public enum TriggerKind
    {
        None = 0,
        When = 1,
        At = 2,
        After = 3,
    }
}
