/*
 * View model for one tagged value in a diff, implementing IPropertyVm. It holds the current and
 * base values and notes side by side, along with identifiers, the diff state, an HTML preview and
 * a flag for whether the value is set.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    public class TaggedValueDiffVm : IPropertyVm
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string BaseValue { get; set; }
        public PropertyIdentifier Id { get; set; }
        public string IdString { get; set; }
        public string CanonicalId { get; set; }
        public string TvNotes { get; set; }
        public string TvBaseNotes { get; set; }
        public DiffState DiffState { get; set; }
        public string HtmlPreviewValue { get; set; }
        public bool IsSet { get; set; }
    }
}
