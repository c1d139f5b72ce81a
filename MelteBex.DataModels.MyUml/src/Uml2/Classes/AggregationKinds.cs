/*
 * Lists the aggregation kinds: None, Shared and Composite.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    public enum AggregationKinds
    {
        None,Shared,Composite
    }
}
