/// <summary>
/// Holds one constant, the marker token text "##NOW##".
/// </summary>
internal class NowMarker
{
    internal const string NowToken = "##NOW##";
}
