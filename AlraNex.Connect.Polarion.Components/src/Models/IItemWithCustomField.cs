/*
 * Marks a model that carries an optional array of custom fields.
 */
namespace AlraNex.Connect.Polarion.Components.Models
{
    public interface IItemWithCustomField<T> where T : class
    {
        T[]? customFields { get; set; }
    }
}
