/*
 * Asks GuidGenerator for a stub GUID keyed by 'Stubs' plus either a repository's spec root element
 * id or a metadata source string. The configuration overload uses the same inputs as the
 * repository identifier in PackageExtensions.GetStubIdentifiers.
 */
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Repositories.Model;
using MelteBex.WeltaTro.Contracts;

internal static class StubGuids
{
    internal static string GetStubGuid(ModelRepositoryConfiguration config)
    {
        var stubId = config.PackageSpecRootElement.Id;

        return GuidGenerator.GetGuid(new[] { "Stubs", stubId });
    }

    internal static string GetStubGuid(string metadataSource)
    {
        return GuidGenerator.GetGuid(new[] { "Stubs", metadataSource });
    }
}
