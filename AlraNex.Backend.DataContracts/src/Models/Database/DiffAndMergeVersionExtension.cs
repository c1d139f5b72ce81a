/*
 * Turns a DiffAndMergeVersion into a short display label: Output, A, B or Base.
 */
namespace AlraNex.Backend.DataContracts.Models.Database
{
    public static class DiffAndMergeVersionExtension
    {
        public static string ToReadableVersion(this DiffAndMergeVersion version)
        {
            switch (version)
            {
                case DiffAndMergeVersion.Output:
                    return "Output";
                case DiffAndMergeVersion.BranchB:
                    return "B";
                case DiffAndMergeVersion.BranchA:
                    return "A";
                case DiffAndMergeVersion.Base:
                    return "Base";
                // Any other value yields an empty string instead of throwing, unlike the
                // conversions in DiffAndMergeVersionHelper.
                default:
                    return "";
            }
        }
    }
}
