/*
 * Sub-type of a field: either none or a relationship field.
 */
namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public enum PolarionFieldSubType
    {
        None,
        RelationShip
    }
}
