namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Holds the information about a tagged value for a given property or element
    /// </summary>
    public class TaggedValueMergeEntry : PropertyMergeEntryBase
    {
        private string _customNotesValue;

        /// <summary>
        /// Gets or sets the custom notes text that is passed through the merge.
        /// </summary>
        public override string CustomNotesValue
        {
            // This field is not cleared by Reset, so notes survive a reset of the entry.
            get => this._customNotesValue;
            set => this._customNotesValue = value;
        }
    }
}
