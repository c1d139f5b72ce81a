/*
 * Transition feature kinds Trigger, Guard and Effect follow a zero-valued None.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
    public enum TransitionFeatureKind
    {
        None = 0,
        Trigger = 1,
        Guard = 2,
        Effect = 3,
    }
}
