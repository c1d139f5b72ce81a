/*
 * Groups the custom fields for one resource type and target type; Fields starts empty rather than
 * null.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class CustomFieldAttributes
{
    public PolarionTypes ResourceType { get; set; }
    public string TargetType { get; set; }
    public CustomField[] Fields { get; set; } = [];
}
