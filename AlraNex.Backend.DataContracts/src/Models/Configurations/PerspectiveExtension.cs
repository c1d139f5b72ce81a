/*
 * Flips a perspective between Diff and Merge, e.g. Other(Diff) gives Merge and Other(Merge) gives
 * Diff; any other value is returned unchanged.
 */
namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    public static class PerspectiveExtension
    {
        public static PerspectiveEnum Other(this PerspectiveEnum perspective)
        {
            switch (perspective)
            {
                case PerspectiveEnum.Diff:
                    return PerspectiveEnum.Merge;
                case PerspectiveEnum.Merge:
                    return PerspectiveEnum.Diff;
                default:
                    return perspective;
            }
        }
    }
}
