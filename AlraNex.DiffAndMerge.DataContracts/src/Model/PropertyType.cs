/*
 * Distinguishes plain properties from tagged values.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public enum PropertyType
    {
        Property,
        TaggedValue
    }
}
