/// <summary>
/// Holds one key string for location data.
/// </summary>
internal static class OriginalLocationKeys
{
    internal const string LocationDataKey = "OriginalLocationStrategy.LocationData";
}
