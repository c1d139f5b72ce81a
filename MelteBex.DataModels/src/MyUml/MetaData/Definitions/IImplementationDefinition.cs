/*
 * Pairs an implementation kind with an untyped, settable payload that is read according to that
 * kind.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public interface IImplementationDefinition
    {
        object Data { get; set; }
        ImplementationType Type { get; set; }
    }
}
