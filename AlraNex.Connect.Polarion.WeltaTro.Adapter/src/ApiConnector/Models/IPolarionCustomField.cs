/*
 * Field definition contract that adds a custom-field flag and an untyped default value to the
 * shared item contracts.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public interface IPolarionCustomField : IItemField<string>, IItemName<string>, IItemApi<string>
    {
        bool IsCustomField { get; set; }
        object DefaultValue { get; set; }
    }
}
