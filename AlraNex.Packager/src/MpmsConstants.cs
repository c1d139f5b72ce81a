/// <summary>
/// Holds named string constants with a shared MPMS prefix, plus a field length limit of 254.
/// </summary>
internal static class MpmsConstants
{
    internal const string MpmsSpecName = "MPMS Spec";
    internal const string MpmsSpecMetadataName = "MPMS Spec Metadata";
    internal const string MpmsDependencyName = "MPMS Dependency";
    internal const string MpmsModelDependencyName = "MPMS Model Dependency";
    internal const string MpmsPackageGuidName = "MPMS Package GUID";
    internal const string LastExportedVersionName = "Last Exported Version";

    internal const int FieldLengthLimit = 254;
}
