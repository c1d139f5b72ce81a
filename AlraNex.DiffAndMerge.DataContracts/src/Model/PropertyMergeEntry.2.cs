namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Stores the diff information for a single property
    /// </summary>
    public class PropertyMergeEntry : PropertyMergeEntryBase
    {
        public override void Reset(MergeState userOverride)
        {
            // CustomValue is cleared after the base reset so the chosen override starts without a
            // stale custom value.
            base.Reset(userOverride);
            CustomValue = null;
        }
    }
}
