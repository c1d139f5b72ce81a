/*
 * Describes a custom field's type: its kind, target resource types, enumeration name and context,
 * and a Multi flag.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class CustomFieldType
{
    public string Kind { get; set; }
    public string[] TargetResourceTypes { get; set; }
    public string EnumName { get; set; }
    public string EnumContext { get; set; }
    public bool Multi { get; set; }
}
