using MelteBex.WeltaTro.Contracts;

/// <summary>
/// A stub is a placeholder copy of an element that belongs to no exported package: packages carry
/// stubs of what they reference outside, and an import adds them to the model where the real element
/// is missing. Stubs carry the tag below, so exports don't take them as package content.
/// </summary>
internal static class StubExtensions
{
    internal const string StubTag = "MPMS Stub";

    internal static bool HasStub(this IReadOnlyIntermediateObject intermediateObject)
    {
        return intermediateObject.GetTagValue(StubTag) is not null;
    }

    internal static IIntermediateObject AsStub(this IIntermediateObject intermediateObject)
    {
        return intermediateObject.AddOrUpdateTag(StubTag, "true");
    }
}
