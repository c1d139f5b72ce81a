/*
 * Visibility kinds rise from Private to Public; None is zero and the default.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
    public enum VisibilityKind
    {
        None = 0,
        Private = 1,
        Protected = 2,
        Public = 3,
    }
}
