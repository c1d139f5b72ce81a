/*
 * Declares a one-member enum whose only value, MySysML, is zero, so default-initialized fields
 * hold it.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2.Constants
{
    public enum MySysMLBagNamespace
    {
        MySysML = 0,
    }
}
