/*
 * Wraps enumeration attributes in an identified resource, starting with empty attributes.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class EnumItem : ItemId
{
    public EnumAttributes Attributes { get; set; } = new();
}
