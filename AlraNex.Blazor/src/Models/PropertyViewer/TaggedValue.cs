/*
 * A property viewer row for a tagged value whose secondary cells hold notes. Once any notes text
 * is set, the row reports notes, titles its cells Tag and Notes, and treats a secondary value as
 * present on every branch. It also edits the base cell's raw value directly instead of custom
 * values. Without notes, titles and the editable value fall back to the base row.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Models.PropertyViewer {
    public class TaggedValue : PropertyViewerRow {
        private bool _hasNotes;

        public override string GetEditableMergeValue() {
            if (_hasNotes) {
                var refProp = HasSecondaryMergeValueShown
                    ? SecondaryValues[Branch.Base]
                    : PrimaryValues[Branch.Base];
                // A null base cell yields an empty string.
                return refProp == null ? "" : refProp.RawValue;
            }

            return base.GetEditableMergeValue();
        }

        public void SetNotes(Branch branch, string rawValue, string displayValue) {
            SecondaryValues[branch] = new PropertyViewerCell { RawValue = rawValue, DisplayValue = displayValue };
            // The flag can only turn on here, so a later call with blank text leaves the row
            // marked as having notes.
            HasNotes(_hasNotes || !string.IsNullOrWhiteSpace(rawValue) || !string.IsNullOrWhiteSpace(displayValue));
        }

        public void HasNotes(bool value) {
            _hasNotes = value;
        }

        public override bool HasNotes() {
            return _hasNotes;
        }

        public string GetCustomNotesValue() {
            // A custom secondary value takes precedence; otherwise the base notes raw value is
            // used, or an empty string when that cell is null.
            return _customSecondaryValue ?? (SecondaryValues[Branch.Base] == null
                ? ""
                : SecondaryValues[Branch.Base].RawValue);
        }

        public override string GetPrimaryTitle() {
            return _hasNotes ? "Tag" : base.GetPrimaryTitle();
        }

        public override string GetSecondaryTitle() {
            return _hasNotes ? "Notes" : base.GetSecondaryTitle();
        }

        public override bool HasSecondaryValue(Branch branch) {
            return HasNotes();
        }
    }
}
