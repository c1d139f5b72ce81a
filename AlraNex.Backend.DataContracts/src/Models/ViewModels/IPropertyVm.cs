/*
 * One property's view: its identifier, name, current and base values as strings, and a read-only
 * IsSet flag.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    public interface IPropertyVm
    {
        PropertyIdentifier Id { get; }
        string Name { get; set; }
        string Value { get; set; }
        string BaseValue { get; set; }
        bool IsSet { get; }
    }
};
