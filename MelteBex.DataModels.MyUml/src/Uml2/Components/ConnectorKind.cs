/*
 * Lists the connector kinds. None is 0, which is the value of an unassigned enum field.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Components
{
    public enum ConnectorKind
    {
        None = 0,
        Assembly = 1,
        Delegation = 2
    }
}
