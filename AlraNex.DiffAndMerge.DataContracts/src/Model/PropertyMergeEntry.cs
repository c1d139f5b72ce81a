/*
 * Property merge entry whose reset also clears the custom value.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Model;

public class PropertyMergeEntry : PropertyMergeEntryBase
{
    public override void Reset(MergeState userOverride)
    {
        base.Reset(userOverride);
        CustomValue = null;
    }
}
