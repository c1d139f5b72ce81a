/*
 * Gathers model, base and repository package metadata into one ComponentMetadata per package Guid,
 * kept in a dictionary keyed by that Guid. The Add and Set methods all route through GetComponent,
 * which creates an empty entry on first sight, so any lookup by Guid also inserts one. Filter and
 * GetComponentsForIds copy the chosen entries into a new set by replaying them in the order model,
 * base, repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using AlraNex.Packager.Configuration;
using AlraNex.Packager.Metadata;

/// <summary>
/// Stores all metadata individually. It contains multiple <see cref="ComponentMetadata"/>.
/// </summary>
internal class ComponentSet
{
    private Dictionary<string, ComponentMetadata> _items;

    public ComponentSet()
    {
        _items = new Dictionary<string, ComponentMetadata>();
    }

    internal void AddModelPackageMetadata(PackageMetadata modelPackageMetadata)
    {
        if(modelPackageMetadata == null){return;}
        
        var component = GetComponent(modelPackageMetadata);
        component.ModelPackageMetadata = modelPackageMetadata;
    }

    internal void AddBasePackageMetadata(PackageMetadata basePackageMetadata)
    {
        if(basePackageMetadata == null){return;}
        
        var component = GetComponent(basePackageMetadata);
        // Base metadata is kept only if no model metadata is stored yet or both share the same
        // OID; otherwise it is silently dropped. The check depends on call order, because a base
        // added before its model is never compared.
        if (component.ModelPackageMetadata == null || component.ModelPackageMetadata.OID == basePackageMetadata.OID)
        { 
            component.BasePackageMetadata = basePackageMetadata;
        }
    }

    /// <summary> 
    /// Combined component metadata packages from base
    /// </summary>
    internal IEnumerable<PackageMetadata> ListBasePackages()
    {
        // Evaluated lazily over the live dictionary, so adding components while enumerating the
        // result throws.
        return _items.Select(item => item.Value.BasePackageMetadata)
            .Where(basePkg => basePkg != null);
    }

    internal void AddRepositoryPackageMetadata(PackageMetadata repositoryPackageMetadata, RepositoryPath repositoryPath)
    {
        if (repositoryPackageMetadata != null)
        {
            var component = GetComponent(repositoryPackageMetadata);
            component.RepositoryPackageMetadata = repositoryPackageMetadata;
            // Path and metadata are overwritten by each call, while occurrences accumulate. Two
            // repositories holding the same Guid leave the second one's path here and two entries
            // in RepositoryOccurrences.
            component.RepositoryPath = repositoryPath;
            var newRepositoryOccurrence = new ComponentMetadata.RepositoryOccurrence()
            {
                RepositoryPackageMetadata = repositoryPackageMetadata,
                RepositoryPath = repositoryPath
            };

            component.RepositoryOccurrences = component.RepositoryOccurrences.Append(newRepositoryOccurrence);
        }
    }

    internal void SetRepositoryData
        (PackageMetadata repositoryPackageMetadata, RepositoryPath repositoryPath, IEnumerable<ComponentMetadata.RepositoryOccurrence> allOccurrences)
    {
        if (repositoryPackageMetadata != null)
        {
            var component = GetComponent(repositoryPackageMetadata);
            component.RepositoryPackageMetadata = repositoryPackageMetadata;
            component.RepositoryPath = repositoryPath;
            // Replaces the occurrence list instead of appending to it, so copying a component
            // through CreateRegistry does not duplicate its occurrences.
            component.RepositoryOccurrences = allOccurrences;
        }
    }

    /// <summary> 
    /// Combined component metadata packages from repository
    /// </summary>
    internal IEnumerable<PackageMetadata> ListRepositoryPackages()
    {
        // Unreadable repository packages are left out, as well as missing ones.
        return _items.Select(item => item.Value.RepositoryPackageMetadata).Where(repoPkg =>
            repoPkg != null && !(repoPkg.Status.Equals(PackageMetadata.PackageStatus.Unreadable)));
    }

    internal ComponentSet GetComponentsForIds(IEnumerable<string> specifiedPackageGuids)
    {
        return CreateRegistry(SelectByIds(specifiedPackageGuids));
    }

    internal IEnumerable<ComponentMetadata> SelectByIds(IEnumerable<string> specifiedPackageGuids)
    {
        // specifiedPackageGuids is searched once per stored entry, and Guids with no entry are
        // ignored rather than created.
        return _items.Where(entry => specifiedPackageGuids.Contains(entry.Key)).Select(x => x.Value);
    } 
    
    internal ComponentMetadata GetComponent(PackageMetadata packageMetadata)
    {
        return packageMetadata is null ? null : GetComponent(packageMetadata.Guid);
    }

    internal ComponentMetadata GetComponent(string guid)
    {
        // A null guid makes the dictionary throw ArgumentNullException.
        if (!_items.ContainsKey(guid))
        {
           _items[guid] = new ComponentMetadata();
        }

        return _items[guid];
    }

    internal IEnumerable<ComponentMetadata> GetComponents()
    {
        return _items.Values;
    }

    internal ComponentSet Filter(Func<ComponentMetadata, bool> condition)
    {
        var components = _items.Values.Where(condition);
        return CreateRegistry(components);
    }

    private ComponentSet CreateRegistry(IEnumerable<ComponentMetadata> components)
    {
        var filteredCollection = new ComponentSet();
        foreach (var component in components)
        {
            // Model is added before base so that the OID check in AddBasePackageMetadata applies.
            // The new set holds new ComponentMetadata objects that refer to the same
            // PackageMetadata instances.
            filteredCollection.AddModelPackageMetadata(component.ModelPackageMetadata);
            filteredCollection.AddBasePackageMetadata(component.BasePackageMetadata);
            filteredCollection.SetRepositoryData(component.RepositoryPackageMetadata, component.RepositoryPath, component.RepositoryOccurrences);
        }

        return filteredCollection;
    }

    internal bool AnyComponentsStored()
    {
        return _items.Any();
    }

    public string Describe()
    {
        var sb = new StringBuilder();
        sb.AppendLine("Combined Metadata content:");
        foreach (var item in _items.Values)
        {
            sb.AppendLine(item?.FormatLogText());
        }

        return sb.ToString();
    }
}
