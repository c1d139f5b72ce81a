/*
 * Wraps custom field attributes in a keyed resource; Attributes stays null until set.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class CustomFieldDefinition : ItemKey
{
    public CustomFieldAttributes Attributes { get; set; }
}
