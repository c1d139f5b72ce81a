/*
 * Helpers for package identity and links. GetStubIdentifiers asks GuidGenerator for two GUIDs,
 * each keyed by 'Stubs' plus either the package's Guid or the repository's spec root element id,
 * and wraps them as identifiers. GetLinkedDependencies turns each value of the package's 'MPMS
 * Linked GUID' tagged values into a dependency with a null second argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Repositories.Model;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

internal static class PackageExtensions
{
    private const string WELTATRO_IDENTIFIERANNOTATION = "MPMS Linked GUID";

    internal static Identifier[] GetStubIdentifiers(PackageMetadata me, ModelRepositoryConfiguration repo)
    {
        var meStubId = GuidGenerator.GetGuid(new[] { "Stubs", me.Guid });
        var repoStubId = GuidGenerator.GetGuid(new[] { "Stubs", repo.PackageSpecRootElement.Id });
        return new[] { Identifier.Create(meStubId), Identifier.Create(repoStubId) };
    }

    internal static IEnumerable<ModelDependency> GetLinkedDependencies(IMyPackage mePackage)
    {
        return mePackage.GetTaggedValueByName(WELTATRO_IDENTIFIERANNOTATION)
            .Select(t => t.Value)
            .Select(id => new ModelDependency((Identifier)id, null));
    }
}
