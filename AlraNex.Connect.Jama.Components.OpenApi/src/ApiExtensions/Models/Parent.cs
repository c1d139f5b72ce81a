/*
 * Refers to a parent by its item ID, which ItemData.ParentId reads.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class Parent
{
    public int Item { get; set; }
}
