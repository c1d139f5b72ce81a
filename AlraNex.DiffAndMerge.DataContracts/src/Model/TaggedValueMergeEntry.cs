/*
 * Tagged-value merge entry that, unlike the base, keeps the custom notes value assigned to it.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Model;

public class TaggedValueMergeEntry : PropertyMergeEntryBase
{
    private string customNotesValue;
    public override string CustomNotesValue { get => customNotesValue; set => customNotesValue = value; }
}
