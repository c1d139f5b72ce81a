/*
 * Work item type reference: id and revision plus optional enum attributes.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class WorkItemType : ItemId
{
    public EnumAttributes? Attributes { get; set; }

}
