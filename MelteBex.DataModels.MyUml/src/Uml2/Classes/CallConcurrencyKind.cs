/*
 * Lists call concurrency kinds for behavioral features.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    public enum CallConcurrencyKind
    {
        Sequential,Guarded,Concurrent
    }
}
