/*
 * Describes one property in a diff view: its name, current and base values, HTML preview, diff
 * state, identifier and whether it is set.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    public class PropertyDiffVm : IPropertyVm
    {
        public string? Name { get; set; }
        public string? Value { get; set; }
        public string? BaseValue { get; set; }
        public string? HtmlPreviewValue { get; set; }
        public DiffState DiffState { get; set; }
        public PropertyIdentifier Id { get; set; }
        public bool IsSet { get; set; }
    }
}
