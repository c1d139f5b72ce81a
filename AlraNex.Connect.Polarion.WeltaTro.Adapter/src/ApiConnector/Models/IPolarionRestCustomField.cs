/*
 * Custom field contract that also reports the metadata level the field is defined at and its
 * sub-type.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public interface IPolarionRestCustomField : IPolarionCustomField
    {
        MetadataDefinitionLevel DefinitionLevel { get; }
        PolarionFieldSubType FieldSubType { get; }
    }
}
